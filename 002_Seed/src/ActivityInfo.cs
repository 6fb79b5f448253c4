/*
 * Holds four UILabel references; its Start and Update bodies are empty.
 */
using UnityEngine;

public class ActivityInfo : MonoBehaviour
{
    public UILabel peoplecount;
    public UILabel count;
    public UILabel time;
    public UILabel value;

    void Start()
    {
    }

    void Update()
    {}
}
