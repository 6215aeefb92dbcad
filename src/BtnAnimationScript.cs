/*
 * Sets the Animator trigger "trigger" when an Animator exists and the object is active.
 */
using UnityEngine;

public class BtnAnimationScript : MonoBehaviour
{
    public void animationTrigger()
    {
        if (GetComponent<Animator>() && gameObject.activeSelf)
        {
            GetComponent<Animator>().SetTrigger("trigger");
        }
    }
}
