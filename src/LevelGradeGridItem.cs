/*
 * Fills one row of the grade list from a LevelGrade. It compares that grade with DataManager's
 * current grade and shows either the unlocked view or the locked view, each with the grade's
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelGradeGridItem : MonoBehaviour
{
    LevelGrade _levelGrade;

    public GameObject objUnlock;
    public Image imageHeroUnlock;
    public Text textLevel;
    public Text textTitle;
    public Text textLevelMin;

    public GameObject objCurrentPosition;

    public GameObject objLock;
    public Image imageHeroLock;
    public Text textLevelMinLock;
    public GameObject objLockAni;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Picks the view by grade order. For example, with current grade 3, grades 1 to 3 show
    /// unlocked and grade 4 and above show locked. Each branch turns on one root object and turns
    /// off the other.
    /// </summary>
    public void SetLevelGrade(LevelGrade levelGrade)
    {
        this._levelGrade = levelGrade;
        LevelGrade curLevelGrade = DataManager.Instance.GetCurrentLevelGrade();

        if(_levelGrade.GetGrade() <= curLevelGrade.GetGrade())
        {
            this.objLock.SetActive(false);
            this.objUnlock.SetActive(true);
            this.imageHeroUnlock.sprite = this._levelGrade.LoadSprite();

            this.textLevel.text = "Lv." + this._levelGrade.Grade;
            this.textTitle.text = this._levelGrade.Name;

            // Only the current grade gets the position marker and empty requirement text. Earlier
            // grades show the level number from LevelMin.
            if (_levelGrade.GetGrade() == curLevelGrade.GetGrade())
            {
                this.textLevelMin.text = "";
                this.objCurrentPosition.SetActive(true);
            }
            else
            {
                this.textLevelMin.text = string.Format("完成<b>No.{0}</b>", _levelGrade.LevelMin);
                this.objCurrentPosition.SetActive(false);
            }
        }
        else
        {
            this.objLock.SetActive(true);
            this.objUnlock.SetActive(false);
            this.imageHeroLock.sprite = this._levelGrade.LoadSprite();
            // Locked rows show the level to finish to unlock, also taken from LevelMin.
            this.textLevelMinLock.text = string.Format("完成<b>NO.{0}</b>解锁", _levelGrade.LevelMin);

            this.objLockAni.SetActive(true);
        }
    }
}
