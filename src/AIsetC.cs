using UnityEngine;

// The puppies' AI; the den turns it on at level 5.
public class AIsetC : MonoBehaviour
{
}
