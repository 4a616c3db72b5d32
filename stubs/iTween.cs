// Stand-in for the iTween animation library: MoveTo and MoveBy move the object in a straight line
// over the given time, frame by frame, as a component that removes itself when done.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    static float Number(Hashtable args, string key) => args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0;

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, (Vector3)args["position"], Number(args, "time"));

    // Amounts are along the object's own axes.
    public static void MoveBy(GameObject target, Hashtable args)
    {
        var by = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));
        Launch(target, target.transform.position + target.transform.rotation * by, Number(args, "time"));
    }

    static void Launch(GameObject target, Vector3 to, float time)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = to;
        tween.duration = time;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        transform.position = Vector3.Lerp(from, to, duration <= 0 ? 1 : elapsed / duration);
        if (elapsed >= duration) Destroy(this);
    }
}
