/*
 * Drives the dragon's Animator and body: each action method only sets one named trigger on the
 * Animator fetched in Start, and Move steps position and heading by per-second rates scaled with
 * the frame time.
 */
using UnityEngine;

public class KomodoDragonCharacter : MonoBehaviour
{
    public float speed = 1f;
    public float turnSpeed = 90f;
    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    public void Attack()
    {
        animator.SetTrigger("Attack");
    }

    public void Hit()
    {
        animator.SetTrigger("Hit");
    }

    public void Eat()
    {
        animator.SetTrigger("Eat");
    }

    public void Death()
    {
        animator.SetTrigger("Death");
    }

    public void Rebirth()
    {
        animator.SetTrigger("Rebirth");
    }

    // v walks the dragon forward, h turns it.
    public void Move(float v, float h)
    {
        transform.position += transform.forward * (v * speed * Time.deltaTime);
        // Example: h = 1 turns 90 × 0.02 = 1.8 degrees per frame.
        transform.rotation *= Quaternion.AngleAxis(h * turnSpeed * Time.deltaTime, Vector3.up);
    }
}
