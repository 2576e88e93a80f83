/*
 * Base class for clickable objects. Interact returns true only when the given transform is
 * strictly closer than interactRadius, and subclasses run their action after that check. The other
 * hooks do nothing by default.
 */
using UnityEngine;

public class Interactible : MonoBehaviour
{
    public float interactRadius = 2f;

    public virtual bool Interact(Transform playerTransform)
    {
        float dist = Vector3.Distance(playerTransform.position, transform.position);
        if(dist < interactRadius)
        {
            return true;
        }

        return false;
    }

    public virtual void StopInteraction() {
        
    }

    public virtual void OnAlternate()
    {

    }

    public virtual void StopAlternate()
    {

    }
}
