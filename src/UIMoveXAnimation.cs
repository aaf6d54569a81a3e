/*
 * Slides the object along x from srcX to the x it holds when enabled, and Close slides it back to
 * srcX and runs a callback, in local or world space per bLocal. _descr holds the running tween so
 * OnDisable and Close can cancel it and OnEnable does not start a second slide over it.
 */
using UnityEngine;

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

    /// <summary>
    /// Start of the slide-in and end of Close, in local or world units per bLocal.
    /// </summary>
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
                Vector3 pos = transform.localPosition;
                // The current x is the destination: placed at 0 with srcX -800, the object jumps
                // to -800 and eases back to 0, overshooting slightly because of easeOutBack.
                float targetX = pos.x;
                transform.localPosition = new Vector3(srcX, pos.y, pos.z);
                _descr = LeanTween.moveLocalX(gameObject, targetX, playDuration)
                   .setDelay(delayTime).setEase(LeanTweenType.easeOutBack).setOnComplete(()=>{
                       _descr = null;
                   });
            }
            else
            {
                // The same in world space.
                Vector3 pos = transform.position;
                float targetX = pos.x;
                transform.position = new Vector3(srcX, pos.y, pos.z);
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
            // A cancelled tween stays where it stopped and its onComplete does not run, so a Close
            // callback is dropped if the object is disabled mid-close.
            LeanTween.cancel(_descr.id);
            _descr = null;
        }
    }

    /// <summary>
    /// A slide-in still running is cancelled first, so only this tween moves the object.
    /// </summary>
    public void Close(System.Action actionEnd)
    {
        if (_descr != null)
        {
            LeanTween.cancel(_descr.id);
        }
        if(bLocal)
        {
            Vector3 startPos = transform.localPosition;
            _descr = LeanTween.moveLocalX(gameObject, srcX, playDuration)
               .setDelay(delayTime).setEase(LeanTweenType.easeOutBack).setOnComplete(() => {
                   _descr = null;
                   if(actionEnd !=null)
                   {
                       // The callback sees the object still at srcX; the reset after it puts the
                       // object at zero, which the next OnEnable then slides toward.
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
