using UnityEngine;

/// <summary>
/// Pops the object from fromScale up to targetScale with an overshoot each time it is enabled.
/// </summary>
public class UIScaleAnimatoion : MonoBehaviour
{
    /// <summary>
    /// 自身UI的放大初始尺寸
    /// </summary>
    public float fromScale = 0.1f;
    /// <summary>
    /// 目标UI的放大尺寸
    /// </summary>
    public float targetScale = 1.0f;
    /// <summary>
    /// 播放时间
    /// </summary>
    public float playDuration = 0.5f;
    /// <summary>
    /// 播放延时
    /// </summary>
    public float delayTime;
    LTDescr _descr;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        if (_descr == null)
        {
            // This Vector3 constructor sets z to 0 for the starting scale.
            transform.localScale = new Vector3(fromScale, fromScale);
            _descr = LeanTween.scale(transform as RectTransform, new Vector3(targetScale, targetScale, 1f), playDuration)
                .setDelay(delayTime).setEase(LeanTweenType.easeOutBack)
                .setOnComplete(()=> {
                    _descr = null;
                    //使用最终的尺寸
                    transform.localScale = new Vector3(targetScale, targetScale, 1f);
                });
        }

    }

    private void OnDisable()
    {
        if (_descr != null)
        {
            LeanTween.cancel(_descr.id);
            _descr = null;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
