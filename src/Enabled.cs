/*
 * Destroys this object once gameplay.lvlup is set, clearing the flag every frame.
 */
using UnityEngine;
public class Enabled : MonoBehaviour {
	public Enabled () {
	}
	void Start () {
	}
	void Update () {
		if (gameplay.lvlup == true) {
			print (gameplay.lvlup);
			Destroy (gameObject);
		}
		// Destroy is deferred, so this line still runs after it.
		gameplay.lvlup = false;
	}
}
