using UnityEngine;

public class UIPanelBase : MonoBehaviour
{
    public void Close()
    {
        UIManager.CloseUI(gameObject);
    }

    public void CheckState()
    {
        if (UIPanelGuide.CheckShowGuide())
        {
            UIManager.OpenUI("PanelGuide");
        }
    }
}
