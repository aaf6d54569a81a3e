/*
 * Pulses the object's scale between its current size and targetScale in an endless ping-pong while
 * enabled. When stopped or disabled, it puts back the size saved in Start.
 */
using UnityEngine;

public class ScaleAnimatoion : MonoBehaviour
{
    /// <summary>
    /// 目标尺寸
    /// </summary>
    public float targetScale = 1.2f;
    /// <summary>
    /// 播放时间
    /// </summary>
    public float playDuration = 0.5f;
    /// <summary>
    /// 播放延时
    /// </summary>
    public float delayTime;
    /// <summary>
    /// 自动开始播放
    /// </summary>
    public bool autoPlay = true;
    LTDescr _descr;
    Vector3 scaleOld;
    // Start is called before the first frame update
    void Start()
    {   
        scaleOld = transform.localScale;
    }

    private void OnEnable()
    {
        if (autoPlay)
        {
            StartAnimation();
        }
    }

    public void StartAnimation()
    {
        // The stored tween keeps repeated calls from stacking a second loop.
        if (_descr == null)
        {
            // Only x and y go to targetScale, e.g. 1.2; z is set to 1.
            _descr = LeanTween.scale(transform as RectTransform, new Vector3(targetScale, targetScale, 1f), playDuration)
                .setLoopPingPong().setDelay(delayTime);
        }

    }

    public void StopAnimation()
    {
        if (_descr !=null)
        {
            LeanTween.cancel(_descr.id);
            _descr = null;
            transform.localScale = scaleOld;
        }
    }

    private void OnDisable()
    {
        StopAnimation();
    }

    void Update()
    {

    }
}
