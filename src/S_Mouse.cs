using UnityEngine;

/// <summary>
/// A mouse the cat can grab: entering the cat's trigger makes it the cat's target, leaving it
/// lets the cat drop it.
/// </summary>
public class S_Mouse : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        S_CatGrabBehavior cat = other.GetComponent<S_CatGrabBehavior>();
        if (cat != null)
        {
            cat.SetTargetMouse(this);
        }
    }

    void OnTriggerExit(Collider other)
    {
        S_CatGrabBehavior cat = other.GetComponent<S_CatGrabBehavior>();
        if (cat != null)
        {
            cat.RemoveTargetMouse(this);
        }
    }
}
