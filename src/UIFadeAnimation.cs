using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the Image's alpha from fromAlpha to targetAlpha each time the object is enabled; values
/// above 1 are read as 0..255.
/// </summary>
public class UIFadeAnimation : MonoBehaviour
{
    public float fromAlpha = 255;
    public float targetAlpha = 216;
    /// <summary>
    /// 播放时间
    /// </summary>
    public float playDuration = 0.5f;
    /// <summary>
    /// 播放延时
    /// </summary>
    public float delayTime;
    LTDescr _descr;
  
    Image bgImage;

    private void Awake()
    {
        // Needs an Image on the same object; without one, OnEnable throws.
        bgImage = GetComponent<Image>();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        // The running fade is kept, so OnDisable can cancel it.
        if (_descr == null)
        {
            bgImage.color = RGBToColor(bgImage.color.r, bgImage.color.g, bgImage.color.b, fromAlpha);

            _descr = LeanTween.value(fromAlpha, targetAlpha, playDuration)
                .setDelay(delayTime)
                .setOnUpdate((value) =>
            {
                bgImage.color = RGBToColor(bgImage.color.r, bgImage.color.g, bgImage.color.b, value);
            }).setOnComplete(()=> {
                _descr = null;
                Debug.Log("bgcolor on last:" + bgImage.color);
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

    Color RGBToColor(float r, float g, float b, float a)
    {
        // Each channel at or below 1 is taken as 0..1, larger ones are divided by 255; alpha 216
        // gives about 0.85.
        return new Color((r <= 1) ? r : (r / 255f), (g <= 1) ? g : (g / 255f), (b <= 1) ? b : (b / 255f), a <= 1 ? a : (a / 255));
    }
}
