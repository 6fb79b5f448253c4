/*
 * Lays out the ranking tab buttons in a row starting at x -255, 177 apart, and widens the
 * background to the screen.
 */
using UnityEngine;

public class RankingUI : MonoBehaviour {
	#region Singleton
	public static RankingUI Instance = null;
	#endregion Singleton

	public UIRoot root;
	public UISprite RankBg;
	public UITapGroup uiTapGroup;
    public Transform[] RankButtons = new Transform[6];


	#region DefaultUnity
	void Awake()
	{
		Instance = this;

		// Screen width in UIRoot units: 1920 by 1080 with an activeHeight of 640 gives about 1138,
		// so the background width is 1138 - 250 + 200, cut down to 1087.
		float parenWidth = Screen.width * ((float)root.activeHeight / (float)Screen.height);
		float parenHeight = root.activeHeight;
		parenWidth = parenWidth - 250;
        
        float startX = -255;
        float intervalX = 177;

        for (int i = 0, max = RankButtons.Length; i < max; i++)
        {
            RankButtons[i].localPosition = new Vector3(startX + (intervalX * i), 0);
        }

		RankBg.width = (int)(parenWidth + 200);
	}
	#endregion DefaultUnity
}
