using UnityEngine;
using ControlFreak2;
public class KomodoDragonUserController : MonoBehaviour
{
    private KomodoDragonCharacter komodoDragonCharacter;

    // Start is called before the first frame update
    private void Start()
    {
        // KomodoDragonCharacter must be on this same GameObject.
        komodoDragonCharacter = GetComponent<KomodoDragonCharacter>();
    }

    // Update is called once per frame
    private void Update()
    {
        // Presses are read in Update because a key-down reads true for only one frame, and
        // FixedUpdate can skip that frame.
        if (CF2Input.GetButtonDown("Fire1"))
        {
            komodoDragonCharacter.Attack();
        }
        if (CF2Input.GetKeyDown(KeyCode.H))
        {
            komodoDragonCharacter.Hit();
        }
        if (CF2Input.GetKeyDown(KeyCode.E))
        {
            komodoDragonCharacter.Eat();
        }
        if (CF2Input.GetKeyDown(KeyCode.K))
        {
            komodoDragonCharacter.Death();
        }
        if (CF2Input.GetKeyDown(KeyCode.R))
        {
            komodoDragonCharacter.Rebirth();
        }
    }

    private void FixedUpdate()
    {
        // Move the character based on the input of horizontal and vertical axes
        float aHoriz = CF2Input.GetAxis("Horizontal");
        float aVert = CF2Input.GetAxis("Vertical");
        // Move takes vertical before horizontal.
        komodoDragonCharacter.Move(aVert, aHoriz);
    }
}
