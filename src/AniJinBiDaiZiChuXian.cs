using UnityEngine;

/// <summary>
/// Restarts both animators whenever the object is enabled.
/// </summary>
public class AniJinBiDaiZiChuXian : MonoBehaviour
{

    public Animator animatorDaizi;
    public Animator animatorShanGuang;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        // Either animator may be left unassigned; a missing one is skipped.
        if (this.animatorDaizi != null)
            this.animatorDaizi.enabled = true;
        if (this.animatorShanGuang != null)
            this.animatorShanGuang.enabled = true;
    }
}
