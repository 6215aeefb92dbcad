/*
 * Destroys this object a fixed time after it starts and, each frame, turns the shared
 * eatgameplay.popshow flag into one experience popup at its position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class RespawnMonsterC : MonoBehaviour
{

    public GameObject enemy;
    public Transform popup;
    public string pointName = "AngrySpawnPoint";
    public string pointName1 = "InnocentSpawnPoint";
    public float delay = 3f;
    public float randomPoint = 8f;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(Delay());
    }

    // Update is called once per frame
    void Update()
    {
        if (eatgameplay.popshow)
        {
            if (popup)
            {
                Transform o =
                     Instantiate(popup, transform.position, transform.rotation);
                o.GetComponent<DamagePopupC>().damage = "Exp " + 10;
            }
            // The first instance to see the flag clears it, so instances updating later this frame
            // spawn nothing.
            eatgameplay.popshow = false;
        }

    }

    IEnumerator Delay()
    {
        // The default delay of 3 means destruction 8 seconds after Start.
        Destroy(this.gameObject, delay + 5f);
        yield return new WaitForSeconds(0);
    }
    public void popshow()
    {
    }
}
