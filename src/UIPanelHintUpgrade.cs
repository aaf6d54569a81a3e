using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start button that shows PanelEnergyEmpty when energy is zero or less, and otherwise opens
/// PanelGame and starts play later.
/// </summary>
public class UIPanelHintUpgrade : MonoBehaviour {

    public Text textHeroTitle;
    public Text textNextHeroHint;
    public Text textRemainLevel;
    public Text textTiXianHint;

    public WithDrawEntity _WithDrawEntity;

    void Start()
    {

    }

    void Update()
    {
    }

    public void Refresh()
    {

    }

	public void RefreshHeroName(){
		
	}

    public void ClickStartGame()
    {
        if (UserData.GetEnergy() <= 0) {
            UIManager.OpenUI("PanelEnergyEmpty", false);
            return;
        }


        UIManager.OpenUI("PanelGame", true);
        // The start runs half a second after OpenUI returns and relies on UIPanelMain.Instance
        // being set by then.
        LeanTween.delayedCall(0.5f, () =>
        {
            UIPanelMain.Instance.ClickStartGame();
        });
    }

    public void ClickClose()
    {
		this.gameObject.SetActive(false);
    }
}
