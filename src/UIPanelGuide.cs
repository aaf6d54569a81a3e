/*
 * Pages through guide tips. The child at curIndex under the question root and the answer root is
 * shown, the matching dot is tinted with the active color, and the rest are hidden. Closing the
 * panel stores a PlayerPrefs flag, so CheckShowGuide returns false from then on.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelGuide : MonoBehaviour
{
    public Transform rootQuestionTips;
    public Transform rootAnswerTips;
    public Transform rootDot;
    const string GUIDE_SHOW = "GUIDE_SHOW";
    public int curIndex;

    // Start is called before the first frame update
    void Start()
    {
    }

	private void OnEnable()
	{
        curIndex = 0;
        ShowTips(0);
	}

	// Update is called once per frame
	void Update()
    {
        
    }

    /// <summary>
    /// Indexes the answer and dot roots by the question root's child count, so all three roots need
    /// at least that many children, in the same order.
    /// </summary>
    void ShowTips(int index)
    {
        for(int i = 0; i < rootQuestionTips.childCount; i++)
        {
            rootQuestionTips.GetChild(i).gameObject.SetActive(i == index);
            rootAnswerTips.GetChild(i).gameObject.SetActive(i == index);

            Color c;
            if(index == i)
            {
                c = ColorUtil.HexToColor("F8A77BFF");
            }
            else{
                c = ColorUtil.HexToColor("D9D9D9FF");
            }
            rootDot.GetChild(i).GetComponent<Image>().color = c;
        }
    }

    void PlayAnimator(int index)
    {
        var animator = rootQuestionTips.GetChild(index).GetComponent<Animator>();
    }

    public void ClickLeft()
    {
        curIndex--;
        // Wraps from 0 to 3 and from 3 to 0, so paging covers four pages whatever the roots' child
        // counts.
        if (curIndex < 0)
            curIndex = 3;
        ShowTips(curIndex);
    }

    public void ClickRight()
    {
        curIndex++;
        if (curIndex > 3)
            curIndex = 0;
        ShowTips(curIndex);
    }

    public void ClickClose()
    {
        this.gameObject.SetActive(false);
        PlayerPrefs.SetInt(GUIDE_SHOW, 1);
    }

    public static bool CheckShowGuide()
    {
        if (!UIManager.HasUIPanel("PanelGuide"))
            return false;
        int isShowed = PlayerPrefs.GetInt(GUIDE_SHOW, 0);
        if(isShowed == 1)
        {
            return false;
        }
        return true;
    }

}
