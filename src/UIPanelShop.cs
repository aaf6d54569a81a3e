using UnityEngine;
using UnityEngine.UI;

public class UIPanelShop : MonoBehaviour
{
    public Text textAmount;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Shows the reward amount, e.g. "+ 3" when the default hint count is 3.
    /// </summary>
    private void OnEnable()
    {
        if (this.textAmount != null)
        {
            textAmount.text = "+ " + SettingsData.GetDefaultCountHint();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickClose()
    {
        this.gameObject.SetActive(false);
    }

    public void ClickWatchVideo()
    {
        // The panel closes and energy is added in the video callback, whatever values it passes.
        ADManager.ShowRewardVideo("", 0, "", (int i, string s) => {
            this.ClickClose();
            UserData.AddEnergy(SettingsData.GetDefaultCountHint());
        });
    }

}
