/*
 * Pulses the scale back and forth forever between the starting scale and that scale plus end. With
 * scale (1,1,1) and end (0.2,0.2,0) it swings to (1.2,1.2,1) and back every time seconds, 1 by
 * default.
 */
using UnityEngine;

public class ScaleInCircle : MonoBehaviour
{
	public const float timeB = 1f;
	public const float delayB = 0f;
	public Vector3 end = new Vector3(0f,0f,0f);
	public float time;
	public float delay;

	private Vector3 distance;
	private float _time,_delay;
	private bool isStart;


	// Use this for initialization
	void Start ()
	{
		distance = this.transform.localScale + end;
		isStart = true;
		_time = time;
		_delay = delay;
		if( time <= 0f)
			_time = timeB;
		if( delay <= 0f)
			_delay = delayB;
		init();
	}

	void init()
	{
		// OnEnable runs before Start on first enable; this guard skips the tween until Start has
		// set the values, and later re-enables restart it.
		if( !isStart )
			return;
		iTween.ScaleTo(this.gameObject,iTween.Hash(
			"scale",distance,
			"time",_time,
			"islocal",true,
			"delay",_delay,
			"easetype",iTween.EaseType.linear,
			"looptype",iTween.LoopType.pingPong));
	}

	void OnEnable()
	{
		init();
	}
}
