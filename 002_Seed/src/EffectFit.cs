/*
 * On Awake, multiplies the minimum and maximum size of every legacy particle emitter below this
 * object, inactive ones included, by the GUI manager's camera size.
 */
using UnityEngine;


public class EffectFit : MonoBehaviour
{
	void Awake()
	{
		ParticleEmitter[] parts =  transform.GetComponentsInChildren<ParticleEmitter>(true);
		foreach(ParticleEmitter part in parts)
		{
			part.minSize *= Seed.App.game.guiMgr.CameraSize;
			part.maxSize *= Seed.App.game.guiMgr.CameraSize;
		}
	}
}
