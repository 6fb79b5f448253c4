// Stand-in for NGUI: UIButtonMessage, a button that on a click sends the message functionName, with the button as
// its argument, to the target object (the button itself when none is set). In a view file: target=<object name>.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        GameObject to = target != null ? target : gameObject;
        to.SendMessage(functionName, gameObject);
    }
}
