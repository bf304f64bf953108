// Stands in for iTween: MoveTo along a path over its time (at even speed, whatever the ease type), then its oncomplete message.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>The tween of one GameObject, kept as a component of it and run by its Update.</summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    private Vector3[] points;
    private float time;
    private float elapsed;
    private string oncomplete;

    /// <summary>Hashtable from alternating keys and values.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length - 1; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves the target from where it is through the "path" nodes' positions in "time" seconds.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.GetComponent<iTween>();
        if (tween == null)
            tween = target.AddComponent<iTween>();
        tween.points = new[] { target.transform.position }.Concat(((Transform[])args["path"]).Select(n => n.position)).ToArray();
        tween.time = Convert.ToSingle(args["time"]);
        tween.oncomplete = (string)args["oncomplete"];
        tween.elapsed = 0f;
        tween.enabled = true;
    }

    public static void Stop(GameObject target)
    {
        var tween = target.GetComponent<iTween>();
        if (tween != null)
            tween.enabled = false;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < time)
        {
            transform.position = PointAt(elapsed / time);
            return;
        }
        transform.position = points[points.Length - 1];
        enabled = false;
        if (oncomplete != null)
            SendToTarget(oncomplete);
    }

    /// <summary>The point at that fraction of the path's length.</summary>
    private Vector3 PointAt(float _fraction)
    {
        float left = _fraction * Enumerable.Range(1, points.Length - 1).Sum(i => Vector3.Distance(points[i - 1], points[i]));
        for (int i = 1; i < points.Length; i++)
        {
            float length = Vector3.Distance(points[i - 1], points[i]);
            if (left <= length && length > 0f)
                return Vector3.Lerp(points[i - 1], points[i], left / length);
            left -= length;
        }
        return points[points.Length - 1];
    }

    /// <summary>The message to each script of this GameObject that has the method (any access), as SendMessage does.</summary>
    private void SendToTarget(string _method)
    {
        foreach (var script in GetComponents<MonoBehaviour>())
            Host.Send(script, _method, null);
    }
}
