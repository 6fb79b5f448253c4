using UnityEngine;

public class SamsaraTowerTips : MonoBehaviour
{
    public static SamsaraTowerTips Instance;

    public UILabel desc1;
    public UILabel desc2;
    public UILabel desc3;

    void Awake()
    {
        // The most recently awakened instance is the one reachable through Instance.
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

}
