// Replacement for the iTween event component (not iTween's code): a named tween that moves its
// object to a position over a time, ending exactly there.
using System.Collections;
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
    public string tweenName;
    public Vector3 position;
    public float time = 1f;
    IEnumerator running;

    public static iTweenEvent GetEvent(GameObject obj, string name)
    {
        foreach (Component c in obj.components)
            if (c is iTweenEvent e && e.tweenName == name) return e;
        return null;
    }

    public void Play()
    {
        running = Move();
        StartCoroutine(running);
    }

    IEnumerator Move()
    {
        IEnumerator self = running;
        Vector3 from = transform.position;
        for (float t = Time.deltaTime; t < time && running == self; t += Time.deltaTime)
        {
            transform.position = from + (position - from) * (t / time);
            yield return null;
        }
        if (running == self) transform.position = position;
    }
}
