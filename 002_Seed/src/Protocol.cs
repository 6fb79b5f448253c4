/*
 * Lets the agree button be clicked only while both the game and the player agreements are ticked.
 * Each toggle flips its flag, shows or hides its tick sprite, then calls ChangeAgreeButton, which
 * passes the combined state to the button's NGUIButtonEvent.
 */
using UnityEngine;

public class Protocol : MonoBehaviour
{
	//Game Check
	public UISprite GameCheck;
	//Player Check
	public UISprite PlayerCheck;
	private bool isGameCheck;
	private bool isPlayerCheck;
	public GameObject AgreeButton;
	
	#region Singleton
	public static Protocol Instance = null;
	void Awake(){Instance = this;}
	#endregion Singleton
	
	// Use this for initialization
	void Start ()
	{
		// Both boxes start unticked, so the agree button starts disabled.
		isGameCheck = false;
		isPlayerCheck = false;
		GameCheck.gameObject.SetActive(isGameCheck);
		PlayerCheck.gameObject.SetActive(isPlayerCheck);
		ChangeAgreeButton();
	}
	
	/// False is can't be clicked and gray color
	/// true is can be clicked
	public void SetAgreeButtonActive(bool canbeclick)
	{
		if(null == AgreeButton)
		{
			return;
		}
		// Assumes the button carries an NGUIButtonEvent.
		NGUIButtonEvent btnEvent = AgreeButton.GetComponent<NGUIButtonEvent>();
		btnEvent.ButtonEnable = canbeclick;
	}
	
	public void ChangeGameCheck()
	{
		if(null != GameCheck)
		{
			// The flag flips only when the sprite exists, but the button state is checked again
			// below either way.
			isGameCheck = !isGameCheck;
			GameCheck.gameObject.SetActive(isGameCheck);
		}
		ChangeAgreeButton();
	}
	public void ChangePlayerCheck()
	{
		if(null != PlayerCheck)
		{
			isPlayerCheck = !isPlayerCheck;
			PlayerCheck.gameObject.SetActive(isPlayerCheck);
		}
		ChangeAgreeButton();
	}
	public void ChangeAgreeButton()
	{
		if(isGameCheck && isPlayerCheck)
		{
			SetAgreeButtonActive(true);
		}
		else
		{
			SetAgreeButtonActive(false);
		}
	}
}
