/*
 * Spawns a coin burst prefab under the Canvas and passes it the start and bag transforms. It
 * pulses the bag as each coin lands and calls actionCompelete once the burst ends.
 */
using UnityEngine;

public class CoinToBagAnimation : MonoBehaviour
{
    public GameObject prefabCoins;
    public Transform transStart;
    public Transform transTargetBag;
    public System.Action actionCompelete;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartAnimation()
    {
        // Needs an active object named Canvas; without one Find returns null and the next line
        // throws.
        GameObject canvas = GameObject.Find("Canvas");
        GameObject goCoins = Instantiate(prefabCoins, canvas.transform);
        GoldAddAni2 goldScrpt = goCoins.GetComponent<GoldAddAni2>();
        goldScrpt.transStart = this.transStart;
        goldScrpt.transTarget = this.transTargetBag;
        goldScrpt.actionOneGoldCompelete = this.ActionBagHandle;
        goldScrpt.action = ()=>{
            Debug.Log("播放完毕");
            if(actionCompelete != null)
            {
                actionCompelete();
            }
        };
    }

    public void ActionBagHandle()
    {
        // Shrinks the bag to 0.8 in 0.1 s, then snaps it back to one.
        LeanTween.scale((RectTransform)this.transTargetBag, Vector3.one * 0.8f, 0.1f).setOnComplete(()=>{
            transTargetBag.transform.localScale = Vector3.one;
        });
    }
}
