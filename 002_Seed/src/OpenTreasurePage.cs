/*
 * Carries a page's index and a flag that stays true while the page is sliding; iTween completion
 * callbacks clear the flag, and the outgoing page also deactivates itself.
 */
using UnityEngine;

public class OpenTreasurePage : MonoBehaviour {
	
	private bool isDrag = false;
	private int pageID = -1;
	
	public int PageID
	{
		set {
			pageID = value;
		}
		get {
			return pageID;
		}
	}
	
	public bool IsDrag
	{
		set {
			isDrag = value;
		}
		get {
			return isDrag;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMoveComplete() {
		IsDrag = false;
	}

	public void OnMoveCompleteHide() {
		IsDrag = false;
		gameObject.SetActive(false);
	}
}
