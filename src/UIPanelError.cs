using UnityEngine;

public class UIPanelError : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickContinue()
    {
        gameObject.SetActive(false);
    }

    public void ClickHint()
    {
        // The reward callback is empty, so finishing the video changes no state here.
        ADManager.ShowRewardVideo(ADConst.HINT_CODE_ID, 0, ADConst.HINT_CODE_ID, (i, s) =>
        {
        });
    }
}
