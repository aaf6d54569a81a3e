using UnityEngine;

public class UIPanelLevelSelect : UIPanelBase
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Closes through the UIPanelBase behaviour.
    /// </summary>
    public void ClickClose()
    {
        this.Close();
    }

    public void ClickStateExtra()
    {
        UIHintMessage.Show("敬请期待", 1f);
    }
}
