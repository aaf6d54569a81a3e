/*
 * Sweeps the scrollbar's value back and forth between 0 and 1 each frame at a tenth of a unit per
 * second, so one sweep takes about ten seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollbarAnimation : MonoBehaviour
{
    public Scrollbar mScrollbar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        AutoScroll();
    }

    bool bAdd = true;

    void AutoScroll()
    {
        if(mScrollbar)
        {
            float pos = mScrollbar.value;
            if (bAdd)
            {
                float add = pos + Time.deltaTime / 10;
                mScrollbar.value = add;
                // Direction flips once the computed value passes 1; Scrollbar clamps what it
                // stores, so the next frame starts back from 1.
                if(add > 1)
                {
                    bAdd = false;
                }
            }
            else
            {
                float min = pos - Time.deltaTime / 10;
                mScrollbar.value = min;
                if (min < 0)
                {
                    bAdd = true;
                }
            }
        }
    }
}
