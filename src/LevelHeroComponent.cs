/*
 * Shows the current level grade's picture and title, and redraws both whenever a level-changed
 * message arrives.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;

public class LevelHeroComponent : MonoBehaviour
{
    public Image imageHero;
    public Text textTitle;
    // Start is called before the first frame update
    void Start()
    {
        this.RefreshUI();
        MessageDispatcher.AddListener(Events.LEVEL_CHANGED, OnEventLevelChange);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.LEVEL_CHANGED, OnEventLevelChange);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnEventLevelChange(IMessage message)
    {
        this.RefreshUI();
    }

    private void RefreshUI()
    {
        LevelGrade lg = DataManager.Instance.GetCurrentLevelGrade();
        // The grade's own image is loaded from Resources, falling back to the default path when
        // that load gives no Texture2D; a sprite covering the whole texture with a centred pivot
        // is then built from it.
        Texture2D tex = Resources.Load(lg.GetSpriteLevelPath()) as Texture2D;
        if (tex == null)
            tex = Resources.Load(lg.GetSpriteLevelPathDefault()) as Texture2D;
        Sprite spt = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        this.imageHero.sprite = spt;
        this.imageHero.overrideSprite = spt;
        // For grade 3 the title reads "Lv.3 " followed by the grade's name.
        this.textTitle.text = string.Format("Lv.{0} {1}", lg.Grade, lg.Name);
    }

    public void ClickPanelLevelInfo()
    {
        UIManager.OpenUI("PanelGrade", false);
    }
}
