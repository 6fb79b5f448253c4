/*
 * Remembers the authored scale, snaps to begin, and then elastically tweens back to the authored
 * scale. This takes 1.5 s by default, after the given delay.
 */
using UnityEngine;

public class ScaleToHere : MonoBehaviour
{
	public const float timeB = 1.5f;
	public const float delayB = 0f;
	public Vector3 begin = new Vector3(0,0,0);
	public float time;
	public float delay;

	private Vector3 distance;
	private float _time,_delay;

	// Use this for initialization
	void Start ()
	{
		distance = this.transform.localScale ;
		this.transform.localScale = begin;
		_time = time;
		_delay = delay;
		if(time <= 0f)
			_time = timeB;
		if(delay <= 0f)
			_delay = delayB;
		ScaleTo();
	}
	
	// Update is called once per frame
	void Update ()
	{}

	void ScaleTo()
	{
		iTween.ScaleTo(this.gameObject,iTween.Hash(
			"scale",distance,
			"time",_time,
			"islocal",true,
			"easetype",iTween.EaseType.easeInOutElastic,
			"delay",_delay));
	}
}
