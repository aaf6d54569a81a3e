using UnityEngine;
using UnityEngine.UI;

public class UIPanelAddress : MonoBehaviour
{
    public InputField inputName;
    public InputField inputPhone;
    public InputField inputAddress;

    private void OnEnable()
    {
        inputName.text = UserData.GetName();
        inputPhone.text = UserData.GetPhone();
        inputAddress.text = UserData.GetAddress();
    }

    public void ClickSave()
    {
        UserData.SetName(inputName.text);
        UserData.SetPhone(inputPhone.text);
        UserData.SetAddress(inputAddress.text);
        UIManager.CloseUI(gameObject);
    }
}
