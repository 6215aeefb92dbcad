using UnityEngine;

public class gameplay : MonoBehaviour
{
    // Set by StatusC when the player levels up; Enabled reads and clears it.
    public static bool lvlup;
}
