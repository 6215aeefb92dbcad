using UnityEngine;

public class PlayerAnimationC : MonoBehaviour
{
    // Seconds counted while the player's control runs; the den holds it at 0.
    public static float sec;

    void Update()
    {
        sec += Time.deltaTime;
    }
}
