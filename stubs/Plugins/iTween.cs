// Stand-in for iTween: tweens added as a component to the moved object. Each frame the tween advances by
// Time.deltaTime over "time" seconds (after "delay"), eased by "easetype"; at the end it sets the end value exactly,
// sends "oncomplete" (with "oncompleteparams" if given) to "oncompletetarget" (default: the moved object) and
// removes itself. "looptype" pingPong goes back and forth for ever. Keys are matched without regard to case.
// Defaults: time 1 s, delay 0, easeOutExpo, world position for MoveTo unless "islocal" is true; ScaleTo sets localScale.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutExpo,
        easeInOutCirc,
        easeInOutElastic,
        linear,
    }

    public enum LoopType
    {
        pingPong,
    }

    string kind;
    Hashtable args;
    Vector3 from, to, amount;
    bool local, pingPong, begun, finished;
    float duration = 1f, delayLeft, elapsed;
    Func<float, float> ease = EaseOutExpo;

    /// <summary>A Hashtable from key, value, key, value, ...</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0) Debug.LogError("iTween.Hash: an odd number of arguments; the last is ignored");
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Moves to "position" (world, or local with "islocal" true).</summary>
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

    /// <summary>Scales (localScale) to "scale".</summary>
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Launch(target, "scale", Hash("scale", scale, "time", time));
    }

    /// <summary>Shakes localScale randomly by up to amount, fading out over time, and ends at the scale it began with.</summary>
    public static void ShakeScale(GameObject target, Vector3 amount, float time)
    {
        Launch(target, "shake", Hash("amount", amount, "time", time));
    }

    static void Launch(GameObject target, string kind, Hashtable given)
    {
        if (target == null)
        {
            Debug.LogError("iTween: the target GameObject is null");
            return;
        }
        var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry e in given) table[e.Key.ToString()] = e.Value;
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = table;
        if (table.Contains("time")) tween.duration = Convert.ToSingle(table["time"]);
        if (table.Contains("delay")) tween.delayLeft = Convert.ToSingle(table["delay"]);
        if (table.Contains("islocal")) tween.local = Convert.ToBoolean(table["islocal"]);
        if (table.Contains("easetype")) tween.ease = Easing((EaseType)Enum.Parse(typeof(EaseType), table["easetype"].ToString(), true));
        if (table.Contains("looptype")) tween.pingPong = table["looptype"].ToString().Equals("pingPong", StringComparison.OrdinalIgnoreCase);
    }

    void Update()
    {
        if (finished) return;
        if (!begun)
        {
            if (delayLeft > 0f)
            {
                delayLeft -= Time.deltaTime;
                if (delayLeft > 0f) return;
            }
            Begin();
        }
        elapsed += Time.deltaTime;
        float p = duration <= 0f ? 1f : Math.Min(elapsed / duration, 1f);
        Apply(p);
        if (p < 1f) return;
        if (pingPong)
        {
            Vector3 swap = from;
            from = to;
            to = swap;
            elapsed = 0f;
            return;
        }
        finished = true;
        Destroy(this);
        Complete();
    }

    /// <summary>Takes the start value now, and stops any older tween of the same kind still running on this object.</summary>
    void Begin()
    {
        begun = true;
        foreach (iTween other in GetComponents())
        {
            if (other != this && other.gameObject == gameObject && other.begun && !other.finished && other.kind == kind)
            {
                other.finished = true;
                Destroy(other);
            }
        }
        switch (kind)
        {
            case "move":
                from = local ? transform.localPosition : transform.position;
                to = args.Contains("position") ? ToVector(args["position"], local) : from;
                break;
            case "scale":
                from = transform.localScale;
                to = args.Contains("scale") ? ToVector(args["scale"], true) : from;
                break;
            default:
                from = to = transform.localScale;
                amount = args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero;
                break;
        }
    }

    /// <summary>The tweens on this object (and below it; callers keep this object's own).</summary>
    iTween[] GetComponents() { return gameObject.GetComponentsInChildren<iTween>(true); }

    static Vector3 ToVector(object value, bool local)
    {
        var t = value as Transform;
        if (t != null) return local ? t.localPosition : t.position;
        return (Vector3)value;
    }

    void Apply(float p)
    {
        switch (kind)
        {
            case "move":
                Vector3 position = p >= 1f ? to : from + (to - from) * ease(p);
                if (local) transform.localPosition = position;
                else transform.position = position;
                break;
            case "scale":
                transform.localScale = p >= 1f ? to : from + (to - from) * ease(p);
                break;
            default:
                float fade = 1f - p;
                transform.localScale = p >= 1f ? from : from + new Vector3(
                    UnityEngine.Random.Range(-amount.x, amount.x) * fade,
                    UnityEngine.Random.Range(-amount.y, amount.y) * fade,
                    UnityEngine.Random.Range(-amount.z, amount.z) * fade);
                break;
        }
    }

    void Complete()
    {
        if (!args.Contains("oncomplete")) return;
        var target = args["oncompletetarget"] as GameObject;
        if (target == null) target = gameObject;
        string method = args["oncomplete"].ToString();
        if (args.Contains("oncompleteparams")) target.SendMessage(method, args["oncompleteparams"]);
        else target.SendMessage(method);
    }

    static Func<float, float> Easing(EaseType type)
    {
        switch (type)
        {
            case EaseType.easeInQuad: return p => p * p;
            case EaseType.easeOutQuad: return p => p * (2f - p);
            case EaseType.easeInOutExpo:
                return p => p <= 0f ? 0f : p >= 1f ? 1f
                    : p < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * p - 10) : 1f - 0.5f * (float)Math.Pow(2, 10 - 20 * p);
            case EaseType.easeInOutCirc:
                return p => p < 0.5f ? (1f - (float)Math.Sqrt(1 - 4 * p * p)) / 2f
                    : ((float)Math.Sqrt(1 - Math.Pow(2 - 2 * p, 2)) + 1f) / 2f;
            case EaseType.easeInOutElastic:
                return p =>
                {
                    if (p <= 0f || p >= 1f) return p <= 0f ? 0f : 1f;
                    double wave = Math.Sin((20 * p - 11.125) * (2 * Math.PI / 4.5));
                    return p < 0.5f ? (float)(-Math.Pow(2, 20 * p - 10) * wave / 2) : (float)(Math.Pow(2, 10 - 20 * p) * wave / 2 + 1);
                };
            default: return p => p;
        }
    }

    static float EaseOutExpo(float p) { return p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p); }
}
