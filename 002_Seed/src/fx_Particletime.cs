/*
 * Keeps a particle emitter off for a delay, turns it on, then fades its emission rates to zero.
 */
using System;
using UnityEngine;
[Serializable]
public partial class fx_Particletime : MonoBehaviour {
	public fx_Particletime(){
		// At this value the fade lasts one second.
		rampDownTime = 1;
	}
	
	public virtual void Start (){
		origMinEmission = this.particleEmitter.minEmission;
		origMaxEmission = this.particleEmitter.maxEmission;
		this.particleEmitter.emit = false;
	}
	
	public virtual void Update (){
		// Counts below zero, so delayPlusTime extends full-rate emission; delayTime 2,
		// delayPlusTime 1: on at 2 s, fading from 3 s.
		if(!(delayTime+delayPlusTime<=0)) delayTime-=Time.deltaTime;
		if(!(delayTime>0) && !this.particleEmitter.emit) this.particleEmitter.emit = true;
		if(!(delayTime+delayPlusTime>0)){
			this.particleEmitter.minEmission = origMinEmission*rampDownTime;
			this.particleEmitter.maxEmission = origMaxEmission*rampDownTime;
			rampDownTime-=Time.deltaTime;
			if (!(rampDownTime>=0)) rampDownTime = 0;
		}
	}
	
	public virtual void Main (){}
}
