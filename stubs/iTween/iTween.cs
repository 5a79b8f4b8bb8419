// Stand-in for the iTween tweening library: MoveTo/ScaleTo driven by the frame loop, with the
// "oncomplete" message sent to the tweened object at the end.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One iTween component per tweened object; it runs at most one move and one scale at a time
/// (a new tween of the same kind replaces the running one).
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeOutQuad,
        easeOutExpo,
        linear
    }

    private enum Kind
    {
        Move,
        Scale
    }

    private class Tween
    {
        public Kind kind;
        public Hashtable args;
        public float time;
        public float delay;
        public EaseType easeType;
        public string onComplete;
        public float elapsed;
        public bool started;
        public Vector3 from;
        public Vector3 to;
    }

    private Tween _move;
    private Tween _scale;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);

        // A trailing key with no value is dropped silently here, where iTween's Hash logs an error
        // for an odd number of arguments.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }

        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Move, args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Scale, args);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Launch(target, Kind.Scale, Hash("scale", scale, "time", time));
    }

    private static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        Tween tween = new Tween();
        tween.kind = kind;
        tween.args = args;
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.easeType = EaseType.easeOutExpo;

        if (args.ContainsKey("easetype"))
        {
            object ease = args["easetype"];
            tween.easeType = ease is EaseType ? (EaseType)ease : (EaseType)Enum.Parse(typeof(EaseType), ease.ToString());
        }

        tween.onComplete = args.ContainsKey("oncomplete") ? (string)args["oncomplete"] : null;

        iTween driver = target.GetComponent<iTween>();

        if (driver == null)
        {
            driver = target.AddComponent<iTween>();
        }

        if (kind == Kind.Move)
        {
            driver._move = tween;
        }
        else
        {
            driver._scale = tween;
        }
    }

    private void Update()
    {
        if (_move != null)
        {
            Step(_move);
        }

        if (_scale != null)
        {
            Step(_scale);
        }
    }

    private void Step(Tween tween)
    {
        tween.elapsed += Time.deltaTime;

        if (tween.elapsed < tween.delay)
        {
            return;
        }

        if (!tween.started)
        {
            // start and end values are taken when the tween starts, after its delay
            tween.started = true;
            tween.from = tween.kind == Kind.Move ? transform.position : transform.localScale;
            tween.to = tween.kind == Kind.Move ? MoveTarget(tween.args, tween.from) : (Vector3)tween.args["scale"];
        }

        float t = tween.time > 0f ? (tween.elapsed - tween.delay) / tween.time : 1f;

        if (t > 1f)
        {
            t = 1f;
        }

        Vector3 value = tween.from + (tween.to - tween.from) * Ease(tween.easeType, t);

        if (tween.kind == Kind.Move)
        {
            transform.position = value;
        }
        else
        {
            transform.localScale = value;
        }

        if (t < 1f)
        {
            return;
        }

        // the slot is freed first, so a tween started by the oncomplete method is kept
        if (tween.kind == Kind.Move)
        {
            _move = null;
        }
        else
        {
            _scale = null;
        }

        if (tween.onComplete != null)
        {
            gameObject.SendMessage(tween.onComplete, SendMessageOptions.DontRequireReceiver);
        }
    }

    private static Vector3 MoveTarget(Hashtable args, Vector3 from)
    {
        if (args.ContainsKey("position"))
        {
            return (Vector3)args["position"];
        }

        // Only "position" and "y" are read; iTween's MoveTo also takes "x" and "z", which this
        // stub ignores, so those axes stay where they start.
        Vector3 to = from;

        if (args.ContainsKey("y"))
        {
            to.y = Convert.ToSingle(args["y"]);
        }

        return to;
    }

    private static float Ease(EaseType easeType, float t)
    {
        switch (easeType)
        {
            case EaseType.easeOutQuad:
                return -t * (t - 2f);
            case EaseType.easeOutExpo:
                return t >= 1f ? 1f : 1f - (float)Math.Pow(2.0, -10.0 * t);
            default:
                return t;
        }
    }
}
