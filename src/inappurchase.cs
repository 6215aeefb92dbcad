using UnityEngine;

public class inappurchase : MonoBehaviour
{
    // Buys skin n; only a paid purchase saves it.
    public void textures(int n)
    {
        if (Billing.Purchase("skin" + n))
        {
            PlayerPrefs.SetInt("Texture", n);
        }
    }
}
