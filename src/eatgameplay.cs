using UnityEngine;

public class eatgameplay : MonoBehaviour
{
    // Set when the player eats; RespawnMonsterC shows the EXP popup and clears it.
    public static bool popshow;

    public void eat()
    {
        popshow = true;
    }
}
