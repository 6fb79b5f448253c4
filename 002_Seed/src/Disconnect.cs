using UnityEngine;

/// <summary>
/// Disconnect panel exposed through a static instance so other code can set its text.
/// </summary>
public class Disconnect : MonoBehaviour
{
    public static Disconnect instance = null;

    public UILabel contents;
    // Use this for initialization
    void Awake()
    {
        // The most recent instance to wake wins.
        instance = this;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
