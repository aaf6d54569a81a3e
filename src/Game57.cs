using UnityEngine;

/// <summary>
/// Level script with no behaviour of its own.
/// </summary>
public class Game57 : MonoBehaviour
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
