using com.ootii.Messages;
using UnityEngine;

public class Gamerate : GameBase
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Click100(GameObject obj)
    {
        UIPanelGame.Instance.PlayOK(obj.transform.position);
        // Either button choice leads to the win; OK only adds a hint first.
        UIMessage.ShowMiddle("提示", "如果您喜欢请到市场给我们一个鼓励吧。", (int i)=> {
            if (i == UIMessage.OK)
            {
                UIHintMessage.Show("正在去往应用市场...", 1f);
            }
            ShowWin(obj, 0.5f, false);
        }, true, 500, "确定", TextAnchor.UpperCenter);
    }

    public void ClickError(GameObject obj)
    {
        ShowError(obj);
    }
}
