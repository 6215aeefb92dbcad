using UnityEngine;

/// <summary>
/// Both callbacks are empty, so this component holds no data or behaviour.
/// </summary>
public class KeepData : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
