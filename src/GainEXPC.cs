using UnityEngine;

public class GainEXPC : MonoBehaviour {
    GameObject player;
    public int expGain = 20;
    // Start is called before the first frame update
    void Start() {
        if(!player){
            player = GameObject.FindWithTag("Player");
        }
        // FindWithTag returns null when no object is tagged Player.
        if(player != null){
            player.GetComponent<StatusC>().gainEXP(expGain);
        }
    }
}
