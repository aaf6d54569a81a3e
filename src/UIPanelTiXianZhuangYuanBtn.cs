/*
 * One withdrawal amount button: it shows its entry's cash amount, passes clicks to the owning
 * panel's callback and switches between selected and unselected sprites when told.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class UIPanelTiXianZhuangYuanBtn : MonoBehaviour
{
    public WithDrawEntity _WithDrawEntity;
    public System.Action<UIPanelTiXianZhuangYuanBtn> action;
    public bool bQuickWithDraw;

    public Sprite spriteSelect;
    public Sprite spriteUnSelect;

    public Text textMoney;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClickBtn()
    {
        if (action != null)
        {
            action(this);
        }
    }

    public void ClickUnSelect()
    {
        // The state sprite is set as the Image's sprite and as the override on both the Image and
        // the Button's image, so base and override always match.
        transform.GetComponent<Image>().sprite = spriteUnSelect;
        transform.GetComponent<Image>().overrideSprite = spriteUnSelect;
        transform.GetComponent<Button>().image.overrideSprite = spriteUnSelect;
    }

    public void ClickSelected()
    {
        transform.GetComponent<Image>().sprite = spriteSelect;
        transform.GetComponent<Image>().overrideSprite = spriteSelect;
        transform.GetComponent<Button>().image.overrideSprite = spriteSelect;
    }

    public void Init()
    {
        // _WithDrawEntity must be assigned before Init, and every button starts unselected.
        textMoney.text = MyUtility.getMoneyString(_WithDrawEntity.cashAmount);

        ClickUnSelect();
    }

}
