using UnityEngine;

/// <summary>
/// The settings and state of fx_Particletime: emission starts after delayTime, and delayPlusTime
/// later it ramps down, rampDownTime running from 1 to 0 as the emission scale.
/// </summary>
public partial class fx_Particletime : MonoBehaviour {
	public float delayTime = 0f;
	public float delayPlusTime = 0f;
	public float rampDownTime;

	// The emitter's own emission, read at Start, that the ramp scales down.
	private float origMinEmission;
	private float origMaxEmission;
}
