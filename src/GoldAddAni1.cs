/*
 * Flies each child of this object to transTarget in turn; once the last child arrives, it calls
 * action and destroys the whole object.
 */
using UnityEngine;

public class GoldAddAni1 : MonoBehaviour
{
    public Transform transTarget;
    public System.Action action;
    public System.Action actionStart;
    public System.Action actionOneGoldCompelete;
    // Start is called before the first frame update
    void Start()
    {
        Play();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public virtual void Play()
    {
        #region 动作1 中间位置隐藏 延迟播放

        float runTime = 0.3f;
        float delayTime = 0.1f;
        // Child i waits i × 0.1 s and flies 0.3 s, so with five children the last leaves at 0.4 s
        // and lands at 0.7 s. With no children nothing runs, action never fires and the object
        // stays.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform transChild = transform.GetChild(i);
            // Hidden until its own tween starts, so waiting coins are not shown.
            transChild.gameObject.SetActive(false);
            // The last child carries the completion because all flights last equally long and
            // start in child order, so it lands last.
            if (i == transform.childCount - 1)
            {
                //播放结束回调
                LeanTween.move(transChild.gameObject, transTarget.position, runTime).setDelay(i * delayTime).setOnComplete(
                    () =>
                    {
                        if (action != null)
                        {
                            action();
                        }
                        Destroy(gameObject);
                    }).setOnStart(() =>
                    {
                        transChild.gameObject.SetActive(true);
                    });
            }
            else
            {
                LeanTween.move(transChild.gameObject, transTarget.position, runTime).setDelay(i * delayTime).setOnStart(() => { transChild.gameObject.SetActive(true); });
            }

        }
        #endregion
    }
}
