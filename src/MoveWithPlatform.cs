/*
 * Makes anything touching this object's 2D collider its child, so it moves along, and clears that
 * parent on leaving.
 */
using UnityEngine;

public class MoveWithPlatform : MonoBehaviour
{
    public MoveWithPlatform()
    {

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        col.transform.parent = gameObject.transform;
    }

    void OnCollisionExit2D(Collision2D col)
    {
        // The parent is set to null, not back to whatever it was before.
        col.transform.parent = null;
    }
}
