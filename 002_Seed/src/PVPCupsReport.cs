/*
 * Animates a three-cup progress display after a PVP match. PVPCupItem switches one cup between
 * earned and gray sprites, with an optional pop. PVPCupsReport treats progress as a value from 0
 * to 2: bar 0 covers 0 to 1 between cups 0 and 1, and bar 1 covers 1 to 2 between cups 1 and 2.
 * SetTotalProcess sets the starting state and starts one bar animating. Update then moves that bar
 * each frame, and FinishProcess lights or grays the cup it reached and chains onto the other bar
 * when the goal lies beyond it.
 */
using UnityEngine;

public class PVPCupItem:MonoBehaviour{

    public UILabel name;
    public UISprite icon;          //按钮图标
	public UILabel num;			  //数目num
    public UISprite dot;
    public GameObject actionObject;   //动画对象

    public string iconGetupSprite = "competition_medal1";
    public string iconUnGetupSprite = "competition_medal1_gray";


    public void GetUp(bool isgetup,bool playanimation = false){
        string _dot = string.Empty;
        // Empty sprite names are only logged; the sprites are still assigned.
        if (string.IsNullOrEmpty(iconGetupSprite) || string.IsNullOrEmpty(iconUnGetupSprite))
            Debug.Log("icon sprite is null");

        if (isgetup)
        {
            icon.spriteName = iconGetupSprite;
            dot.spriteName = "greenlight_icon";
            _dot = "star2";
        }
        else
        {
            icon.spriteName = iconUnGetupSprite;
            dot.spriteName = "graylight_icon";
            _dot = "star_gray";
        }

        // Only earning a cup can pop: it scales to 1.3 over 0.12 s, then a second tween delayed by
        // 0.12 s returns it to 1.
        if (playanimation && isgetup)
        {
            iTween.ScaleTo(actionObject,iTween.Hash(
                "scale",new Vector3(1.3f,1.3f,1f),
                "time",0.12f,
                "islocal",true,
                "delay",0f
                ));
            iTween.ScaleTo(actionObject, iTween.Hash(
                "scale", new Vector3(1f, 1f, 1f),
                "time", 0.1f,
                "islocal", true,
                "delay", 0.12f
                ));
        }

    }
}

public class PVPCupsReport : MonoBehaviour {
	public PVPCupItem[] Cups = new PVPCupItem[3];
	public UISprite[] Process = new UISprite[2];

	public UILabel RewardCoin;
	public UILabel RewardReputation;
    public UILabel RewardHonour;
	public UILabel TotalCups;
    public Transform Title_Win;
    public Transform Title_Lose;

//  公会元素
    public Transform Sign;
    public UILabel SignLabel; 

    //	期间进度数据
    private float processGoalValue = 0;
	private float processValue = 0;
    private float processTotalValue = 0;
	private int processId = -1;


    public static PVPCupsReport Instance = null;

	void Awake(){
		Instance = this;
	}

	void Start () {
	
	}

    void Update()
    {
        if (processId >=0){
            // Fill moves by processValue times deltaTime, and processValue is the whole distance,
            // so each segment takes about one second however far it goes. Overshoot is clamped to
            // the goal before FinishProcess runs. When current equals goal the rate is zero, and
            // that segment never finishes.
            if (processValue > 0 && Process[processId].fillAmount < processGoalValue ||
                processValue < 0 && Process[processId].fillAmount > processGoalValue ){
                Process[processId].fillAmount += processValue * Time.deltaTime;

                if (processValue > 0 && Process[processId].fillAmount >= processGoalValue ||
                    processValue < 0 && Process[processId].fillAmount <= processGoalValue ){
                    Process[processId].fillAmount = processGoalValue;
                    FinishProcess(processId);
                }
            }
        }
    }

    private void SetProcess(int processId, float currentValue, float goalValue)
    {
        Process[processId].fillAmount = currentValue;
        this.processId = processId;
        processGoalValue = goalValue;
        // Signed: a positive value fills the bar and a negative value drains it.
        processValue = goalValue - currentValue;
    }

    private void FinishProcess(int processId)
    {
		// Cleared first so that a chained SetProcess below can start a new bar without being
		// undone.
		this.processId = -1;

        if ( processValue > 0 ){
            // Rising onto a full bar earns the next cup: bar 0 lights cup 1 and bar 1 lights cup
            // 2.
            if (Process[processId].fillAmount == 1){
                Cups[processId + 1].GetUp(true,true);
            }

            // Example: SetTotalProcess(0.4, 1.6) fills bar 0 to 1, lights cup 1, then fills bar 1
            // from 0 to 0.6.
            if (processId == 0 && processTotalValue > 1){
                SetProcess(1,0,processTotalValue - 1);
            }
        }else{
            // Draining a bar to empty grays the cup at its start: bar 1 grays cup 1 and bar 0
            // grays cup 0.
            if (Process[processId].fillAmount <= 0){
                Cups[processId].GetUp(false,true);
            }

            // Example: SetTotalProcess(1.5, 0.3) drains bar 1 from 0.5 to 0, grays cup 1, then
            // drains bar 0 from 1 to 0.3.
            if (processId == 1 && processTotalValue < 1){
                SetProcess(0,1,processTotalValue);
            }
        }
	}

    public void SetTotalProcess(float currentValue, float goalValue)
    {
        // Resets the display to cup 0 earned and both bars empty before placing the starting
        // value.
        Cups[0].GetUp(true);
        Cups[1].GetUp(false);
        Cups[2].GetUp(false);
        Process[0].fillAmount = 0;
        Process[1].fillAmount = 0;

        if (goalValue >= currentValue){
            // Rising: from below 1, the first segment fills bar 0 and stops at 1 if the goal is
            // higher. From 1 upward, bar 0 is shown full, cup 1 is lit, and bar 1 animates in its
            // own 0 to 1 range.
            if (currentValue < 1){
                SetProcess(0, currentValue, goalValue > 1 ? 1 : goalValue);
            }else{
                Process[0].fillAmount = 1;
                Cups[1].GetUp(true);
                SetProcess(1, currentValue - 1, goalValue - 1);
            }
        }else{
            // Falling: from above 1, bar 1 drains toward the goal and is floored at 0 when the
            // goal is at or below 1; otherwise bar 0 drains directly.
            if (currentValue > 1){
                Process[0].fillAmount = 1;
                Cups[1].GetUp(true);
                SetProcess(1, currentValue - 1, goalValue > 1 ? goalValue - 1 : 0);
            }else{
                SetProcess(0, currentValue, goalValue);
            }
        }
        // Stored after SetProcess; FinishProcess reads it later, from Update, to decide whether to
        // continue on the other bar.
        processTotalValue = goalValue;
    }
}
