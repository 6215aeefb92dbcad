using UnityEngine;

public class StatusC : MonoBehaviour
{
    public int level = 1;
    public int exp = 0;
    public int maxExp = 100;

    public void gainEXP(int gain)
    {
        exp += gain;
        // The exp past maxExp is kept for the next level.
        if (exp >= maxExp)
        {
            exp -= maxExp;
            level++;
            gameplay.lvlup = true;
        }
    }
}
