/*
 * Represents one level in the level grid and shows it as locked, ready or passed by comparing its
 * level number with the player's current level. The state is recomputed on enable and on every
 * level-changed message. A tap opens the game panel on this level unless the lock marker is
 * showing.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelLevelSelectGridItem : MonoBehaviour
{
    public int level;
    public Text textLevel;
    public Image imageBG;
    public GameObject objStateLock;
    public GameObject objStateReady;
    public GameObject objStatePassed;

    public Sprite spriteStateDone;
    public Sprite spriteStateUndo;
    // Start is called before the first frame update
    void Start()
    {
        MessageDispatcher.AddListener(Events.LEVEL_CHANGED, OnLevelChanged);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.LEVEL_CHANGED, OnLevelChanged);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        this.textLevel.text = this.level.ToString();
        this.CheckLevelState();
    }

    public void ClickPlay()
    {
        // The lock marker's visibility is the gate, so it relies on CheckLevelState having run
        // first.
        if (this.objStateLock.activeSelf == true)
        {
            UIMessage.ShowMiddle("提示", "您还未解锁前面关卡", null, false, 500, "确定", TextAnchor.UpperCenter);
            return;
        }
        GameObject objPanel = UIManager.OpenUI("PanelGame", false);
        objPanel.GetComponent<UIPanelGame>().StartLevel(this.level);
    }

    public void CheckLevelState()
    {
      
        // All three markers are cleared first so that exactly one ends up active.
        objStateReady.SetActive(false);
        objStatePassed.SetActive(false);
        objStateLock.SetActive(false);
        // With current level 5, item 5 is ready, items 6 and up are locked, and items below 5 are
        // passed.
        int max = UserData.GetCurrentLevel();
        if (max == this.level)
        {
            objStateReady.SetActive(true);
            // Background sprite and text colour change only when a background image is set; the
            // markers change regardless.
            if (this.imageBG != null)
            {
                this.imageBG.sprite = spriteStateUndo;
                this.textLevel.color = ColorUtil.HexToColor("FFD600FF");
            }
        }
        else if (max < this.level)
        {
            this.objStateLock.SetActive(true);
            if (this.imageBG != null)
            {
                this.imageBG.sprite = spriteStateUndo;
                this.textLevel.color = Color.gray;
            }
        }
        else
        {
            objStatePassed.SetActive(true);
            if (this.imageBG != null)
            {
                this.imageBG.sprite = spriteStateDone;
                this.textLevel.color = ColorUtil.HexToColor("4CBF75FF");
            }
        }
    }

    public void OnLevelChanged(IMessage message)
    {
        this.CheckLevelState();
    }
}
