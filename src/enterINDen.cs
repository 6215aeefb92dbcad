/*
 * Tracks in one shared flag whether the Player-tagged collider is inside this trigger; entering
 * sets it, leaving clears it.
 */
using UnityEngine;

public class enterINDen : MonoBehaviour
{
    public static bool denEntrance;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            denEntrance = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            denEntrance = false;
        }
    }
}
