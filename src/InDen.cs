/*
 * Runs the den: each frame it reads the static den-entrance flag and the saved "Level" value, then
 * either enables the puppies' AI on level 5 or shows pati on other levels, and hides pati once the
 * flag is off. Three public toggles, sleep, stayinDen and SitinDen, each flip their own bool, play
 * StartRest or EndRest on the anim list and switch the mateChild AI off or back on. Because each
 * toggle keeps its own flag, a second call to the same method undoes the first, whatever the other
 * two have done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class InDen : MonoBehaviour
{
    bool sleepplayer;
    bool stayFamily;
    public Animation[] anim;
    public AIfriendC[] mateChild;
    public PlayerAnimationC player;
    public GameObject pati;
    public GameObject cfpp1;
    bool Sit;
    public AIsetC[] puppies;



    // Use this for initialization
    void Start()
    {
        pati.SetActive(false);
        for (int i = 0; i < anim.Length; i++)
        {
            anim[i].GetComponent<Animation>();
        }
        // A static field keeps its value across scene loads, so it is cleared here and the den
        // counts as unentered until the flag is set again.
        enterINDen.denEntrance = false;

    }

    // Update is called once per frame
    void Update()
    {

       
        #region CODE ON ENTERING THE DEN
        // PlayerPrefs is read every frame, and the matching branch runs again each frame while
        // inside. On level 5 only the puppies react and pati is left alone.
        if (enterINDen.denEntrance && PlayerPrefs.GetInt("Level") == 5)
        {
         
            PlayerAnimationC.sec = 0;
            

            for (int i = 0; i < puppies.Length; i++)
            {
                puppies[i].GetComponent<AIsetC>().enabled = true;

            }
        }
        // Any level other than 5 shows pati instead of waking the puppies.
        if (enterINDen.denEntrance && PlayerPrefs.GetInt("Level") != 5)
        {
            PlayerAnimationC.sec = 0;
            pati.SetActive(true);
        }

        if (!enterINDen.denEntrance)
        {
            pati.SetActive(false);
        }

       
        #endregion


    }

    public void sleep()
    {
        // The first call puts everyone to rest and the next call wakes them.
        sleepplayer = !sleepplayer;

        if (sleepplayer)
        {
            // cfpp1 stays hidden for as long as the rest lasts and is shown again on wake.
            cfpp1.SetActive(false);
            for (int i = 0; i < anim.Length; i++)
            {
                anim[i].GetComponent<Animation>().Play("StartRest");
            }

            for (int i = 0; i < mateChild.Length; i++)
            {
                mateChild[i].GetComponent<AIfriendC>().enabled = false;
            }
            // Sleep starts 1.5 s after StartRest. The coroutine is stopped when sleep is
            // toggled off.
            StartCoroutine(startsleep());
            

            // With this component disabled, its Update stops, so the player is held still until
            // the wake branch turns it back on.
            player.GetComponent<PlayerAnimationC>().enabled = false;


        }
        if (!sleepplayer)
        {
            // If the player wakes within 1.5 s, this keeps the pending Sleep clip from replacing
            // EndRest.
            StopAllCoroutines();
            cfpp1.SetActive(true);
            for (int i = 0; i < anim.Length; i++)
            {
                anim[i].GetComponent<Animation>().Play("EndRest");
            }
            for (int i = 0; i < mateChild.Length; i++)
            {
                mateChild[i].GetComponent<AIfriendC>().enabled = true;
            }
            player.GetComponent<PlayerAnimationC>().enabled = true;
        }
    }

    public void stayinDen()
    {
        // Unlike sleep, this leaves the player and cfpp1 untouched and never plays the Sleep clip.
        stayFamily = !stayFamily;

        if (stayFamily)
        {
            for (int i = 0; i < anim.Length; i++)
            {
                // Element 0 is left out. With three anim entries, only anim[1] and anim[2] play
                // StartRest or EndRest.
                if (i != 0)
                {
                    anim[i].GetComponent<Animation>().Play("StartRest");
                }
            }
            for (int i = 0; i < mateChild.Length; i++)
            {
                mateChild[i].GetComponent<AIfriendC>().enabled = false;
            }
        }
        if (!stayFamily)
        {
            for (int i = 0; i < anim.Length; i++)
            {
                if (i != 0)
                {
                    anim[i].GetComponent<Animation>().Play("EndRest");
                }
            }
            for (int i = 0; i < mateChild.Length; i++)
            {
                mateChild[i].GetComponent<AIfriendC>().enabled = true;
            }
        }
    }

    public void SitinDen()
    {
        // Same rest and wake as sleep, but with no Sleep clip, no player lock and no cfpp1 change.
        Sit = !Sit;
        if (Sit)
        {
            for (int i = 0; i < anim.Length; i++)
            {
                anim[i].GetComponent<Animation>().Play("StartRest");
            }
            for (int i = 0; i < mateChild.Length; i++)
            {
                mateChild[i].GetComponent<AIfriendC>().enabled = false;
            }
        }
        if (!Sit)
        {
            for (int i = 0; i < anim.Length; i++)
            {
                anim[i].GetComponent<Animation>().Play("EndRest");
            }
            for (int i = 0; i < mateChild.Length; i++)
            {
                mateChild[i].GetComponent<AIfriendC>().enabled = true;
            }
        }
    }

    IEnumerator startsleep()
    {
        // WaitForSeconds counts scaled time, so a time scale of 0 holds the Sleep clip back
        // indefinitely.
        yield return new WaitForSeconds(1.5f);
        print("");

        for (int i = 0; i < anim.Length; i++)
        {
            anim[i].GetComponent<Animation>().Play("Sleep");
        }
    }
}
