using UnityEngine;

/// <summary>
/// Slides in on the x axis from srcX to where it was placed, and Close slides it back to srcX.
/// </summary>
public class UIMoveXAnimation : MonoBehaviour
{
    /// <summary>
    /// 播放时间
    /// </summary>
    public float playDuration = 0.5f;
    /// <summary>
    /// 播放延时
    /// </summary>
    public float delayTime;
    
    LTDescr _descr;

    public float srcX;
    public bool bLocal = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        if (_descr == null)
        {
            if(bLocal)
            {
                // The current local x is kept as the target before jumping to srcX, so the layout
                // position sets where it ends.
                Vector3 pos = transform.localPosition;
                float targetX = pos.x;
                transform.localPosition = new Vector3(srcX, pos.y, pos.z);
                _descr = LeanTween.moveLocalX(gameObject, targetX, playDuration)
                   .setDelay(delayTime).setEase(LeanTweenType.easeOutBack).setOnComplete(()=>{
                       _descr = null;
                   });
            }
            else
            {
                // In world mode there is no jump to srcX, so this tweens to the current x and
                // nothing visibly moves.
                float targetX = transform.position.x;
                _descr = LeanTween.moveX(gameObject, targetX, playDuration)
                   .setDelay(delayTime).setEase(LeanTweenType.easeOutBack).setOnComplete(() => {
                       _descr = null;
                   });
            }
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

    /// <summary>
    /// Overwrites _descr without cancelling, so a slide-in still running will compete with this
    /// tween.
    /// </summary>
    public void Close(System.Action actionEnd)
    {
        if(bLocal)
        {
            Vector3 startPos = transform.localPosition;
            _descr = LeanTween.moveLocalX(gameObject, srcX, playDuration)
               .setDelay(delayTime).setEase(LeanTweenType.easeOutBack).setOnComplete(() => {
                   _descr = null;
                   if(actionEnd !=null)
                   {
                       actionEnd();
                   }
                   //重置坐标
                   transform.localPosition = Vector3.zero;
               });
        }
        else
        {
            _descr = LeanTween.moveX(gameObject, srcX, playDuration)
               .setDelay(delayTime).setEase(LeanTweenType.easeOutBack).setOnComplete(() => {
                   _descr = null;
                   if (actionEnd != null)
                   {
                       actionEnd();
                   }
                   //重置坐标
                   transform.position = Vector3.zero;
               });
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
