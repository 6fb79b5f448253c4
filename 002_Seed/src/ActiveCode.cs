/*
 * Stores one UIInput and publishes the most recently awakened instance statically.
 */
using UnityEngine;

public class ActiveCode : MonoBehaviour {
    public UIInput input;

    public static ActiveCode Instance=null;
    void Awake()
    {
        Instance=this;
    }
}
