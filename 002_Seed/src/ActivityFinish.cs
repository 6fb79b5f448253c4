using UnityEngine;

public class ActivityFinish : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake, so it is only valid once the banner object has woken.
	/// </summary>
	public static ActivityFinish instance;
	
	public UILabel time;
	public UISprite bar;
	
	// Use this for initialization
	void Awake(){
		instance = this;
		
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
