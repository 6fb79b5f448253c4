/*
 * Registers the instance as the static PayConfirm.Instance when it wakes.
 */
using UnityEngine;
public class PayConfirm: MonoBehaviour
{
    public static PayConfirm Instance = null;
    void Awake()
    {
       Instance=this;
    }
    void Start()
    {
    }
    void Update()
    {
    }
}
