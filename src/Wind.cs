using UnityEngine;
using System.Collections.Generic;

public class Wind : MonoBehaviour
{
    #region fields

    //the force applied by the wind
    public Vector2 Force = Vector2.zero;

    //the objects that are affected by the wind
    private List<Collider2D> objects = new List<Collider2D>();
    #endregion

    #region methods
    private void FixedUpdate()
    {
        //apply wind force to each object on the list
        for (var index = 0; index < objects.Count; index++)
        {
            var rigidbody = objects[index].attachedRigidbody;
            // The force is applied every physics step, so a collider feels a steady push for as
            // long as it stays inside the trigger.
            rigidbody.AddForce(Force);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // A collider is tracked from entering the trigger until it exits.
        objects.Add(other);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        objects.Remove(other);
    }
    #endregion
}
