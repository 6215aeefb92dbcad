using UnityEngine;

// The family's AI; the den turns it off and on.
public class AIfriendC : MonoBehaviour
{
}
