/*
 * Withdrawal panel that shows the user's total cash and highlights one amount button and one
 * payment method at a time. It explains the withdrawal rules in a message box, and pressing
 * withdraw only shows a hint.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;

public class UIPanelTiXian : MonoBehaviour
{
    private QueryWithDrawEntity _queryWithDrawEntity;
    public Text textMoney;
    public GameObject prefabButton;
    public GameObject rootQuickWithDrawNew;
    public GameObject rootNewWithDrawNew;
    public GameObject rootNormalWithDrawNew;
    public Text textHintQuickWithDraw;
    public Image imageAliPay;
    public Image imageWeChat;
    public Image imageAliPayIcon;
    public Image imageWeChatIcon;
    public Text textAliPay;
    public Text textWeChatPay;
    public Sprite spriteSelected;
    public Sprite spriteUnSelected;
    public Image[] imageMoneyArray;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The balance text is rewritten every frame from UserData, so it follows changes made
        // elsewhere without needing an event.
        textMoney.text = MyUtility.getMoneyString(UserData.GetTotalCash());
    }

    private void Refresh()
    {
        if (_queryWithDrawEntity != null)
        {
            if (_queryWithDrawEntity.isNewUser)
            {
            }
        }
    }

    void OnEnable()
    {
        // The first amount is selected again each time the panel is shown.
        ClickMoney(0);
    }

    public void ClickBack()
    {
        gameObject.SetActive(false);
    }

    public void ClickTiXianShuoMing()
    {
        string tiXianStr = "1.小额提现实时到账。\n2.大额提现系统将会在3～5个工作日内审核您的提现申请，审核通过后提现金额将直接到帐。\n3.可在提现进度里查看。\n4.如果您连续30日未登陆本APP，那么此前发送的奖励将过期，系统会在奖励到期前发送提现提醒，预期未提现则视为用户自愿放弃提现的权利，账户余额将被清零。";
        UIMessage.Show("提现说明", tiXianStr, null,false);
    }

    public void ClickAliPay()
    {
        // The unselected method gets a grey icon and black text at alpha 160/255, about 0.63.
        float val = 160F;
       
        imageAliPayIcon.color = Color.white;
        textAliPay.color = Color.black;

        imageWeChatIcon.color = new Color(0.4F, 0.4F, 0.4F, 1);
        textWeChatPay.color = new Color(0F, 0F, 0F, val / 255F);
    }

    public void ClickWeChat()
    {
        float val = 160F;
        imageAliPayIcon.color = new Color(0.4F, 0.4F, 0.4F, 1);
        textAliPay.color = new Color(0F, 0F, 0F, val / 255F);

        imageWeChatIcon.color = Color.white;
        textWeChatPay.color = Color.black;
    }

    public void ClickMoney(int index)
    {
        // Only the button at index gets the selected sprite; an index outside the array leaves
        // every button unselected.
        for (int i = 0; i < imageMoneyArray.Length; i++)
        {
            if (index == i)
            {
                imageMoneyArray[i].sprite = spriteSelected;
            }
            else
            {
                imageMoneyArray[i].sprite = spriteUnSelected;
            }
        }
    }

    public void ClickTiXianMoney()
    {
        // The withdraw button submits nothing here; it only shows a one-second hint.
        UIHintMessage.Show("赶快去答题赚现金", 1f);
    }
}
