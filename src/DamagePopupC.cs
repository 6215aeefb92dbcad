using UnityEngine;

public class DamagePopupC : MonoBehaviour
{
    // The text the popup shows.
    public string damage;
}
