/*
 * Shows the kick, check and add buttons of a room member panel for one of three viewer situations.
 * Awake hides all three buttons. SetState only enlarges buttons and repositions some of them, so a
 * later call adds to what an earlier call showed.
 */
using UnityEngine;

public class RoomMemberInfo : MonoBehaviour 
{
    public enum  State
    {
        MarsterAndSameServer,
        MarsterAndDifferentServer,
        NonMasterAndSameServer
    }

    public Transform Button_Kick;
    public Transform Button_Check;
    public Transform Button_Add;
    public static RoomMemberInfo Instance = null;

    // Use this for initialization
    void Awake()
    {
        Instance = this;
        Button_Kick.localScale = Vector3.zero;
        Button_Check.localScale = Vector3.zero;
        Button_Add.localScale = Vector3.zero;
    } 

    public void SetState(State state)
    {
        switch (state)
        {
            // In this case all three buttons appear at their authored positions.
            case State.MarsterAndSameServer:
                {
                    Button_Kick.localScale = new Vector3(1, 1, 1);
                    Button_Check.localScale = new Vector3(1, 1, 1);
                    Button_Add.localScale = new Vector3(1, 1, 1);
                }
                break;

            case State.MarsterAndDifferentServer:
                {
                    Button_Kick.localScale = new Vector3(1, 1, 1);
                    // Here only the kick button is shown, and it is moved to the centre.
                    Button_Kick.localPosition = Vector3.zero;
                }
                break;

            case State.NonMasterAndSameServer:
                {
                    Button_Check.localScale = new Vector3(1, 1, 1);
                    Button_Add.localScale = new Vector3(1, 1, 1);
                    // Here check and add are shown side by side at ±130 from the centre.
                    Button_Check.localPosition = new Vector3(-130 , 0, 0);
                    Button_Add.localPosition = new Vector3(130, 0, 0);
                }
                break;
        }
       
    }
}
