using UnityEngine;
using UnityEngine.UI;

public class ButtonCom : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Meant to be hooked to a Button's onClick in the inspector.
    /// </summary>
    public void PlayClickSound()
    {
        SoundBase.Instance.PlaySoundClick();
    }
}
