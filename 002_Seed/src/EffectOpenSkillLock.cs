/*
 * Plays an unlock effect on a skill icon. Play shows the icon's "_cool" sprite and the lock
 * animation. Near the end of the clip, Update destroys the lock object and switches to the real
 * icon. Two seconds later it stops and invokes destoryEffectOpen. SetIcon must come before Play,
 * because Play builds the cool sprite name from the stored icon.
 */
using UnityEngine;
public class EffectOpenSkillLock : MonoBehaviour
{
    public delegate void DestoryEffectOpen();
    public DestoryEffectOpen destoryEffectOpen;
    public UnityEngine.Animation LockAin;
    public GameObject openLockEffect;
    public UISprite icon;
    private string iconStr;
    public float endLockTime = 2f;
    public float destoryTime = 4f;
    bool isPlay = false;
    float startLockTime = 0f;
    bool isPlayOpen = false;
    public static EffectOpenSkillLock Instance = null;
	private void Awake()
    {
        Instance = this;
    }

	void Start()
    {
        // The lock ends 0.2 s before the clip does, and the whole effect ends 2 s after that. For
        // example, a 1.0 s clip gives 0.8 and 2.8, which overrides the inspector values.
        endLockTime = LockAin.clip.length - 0.2f;        
        destoryTime = endLockTime + 2f;
    }
    void Update()
    {
        if (isPlay)
        {
            
            startLockTime += Time.deltaTime;

            if ((isPlayOpen == false) && startLockTime > endLockTime)
            {                
                Destroy(LockAin.gameObject);
                isPlayOpen = true;
            }

            if (isPlayOpen)
            {
                icon.spriteName = iconStr;
            }
            if (startLockTime > destoryTime)
            {
                isPlay = false;
                // The callback has to be assigned by the time the effect reaches destoryTime,
                // because it is invoked with no null check.
                destoryEffectOpen();
            }
        }
    }

    public void SetIcon(string icon)
    {
        iconStr = icon;
    }
    public void Play()
    {
        isPlay = true;
        icon.spriteName = iconStr + "_cool";
        startLockTime = 0;
        LockAin.Play();
        openLockEffect.transform.localScale = Vector3.one;
        openLockEffect.SetActive(true);

    }
}
