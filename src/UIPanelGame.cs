/*
 * Host panel for a playable level. StartLevel clears the content root, loads the level info and a
 * prefab named through DataManager, instantiates the prefab under the game content and hands the
 * info to its GameBase. Reset reloads the same level. Hint spends one energy to show the level's
 * hint, or opens the shop when energy is zero or below. PlayOK and PlayError move a marker to a
 * position, play a sound and hide both markers after a delay. The static Instance is set in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;

public class UIPanelGame : UIPanelBase
{
    public static UIPanelGame Instance;
    public GameObject objOK;
    public GameObject objError;
    public Transform transGameContent;
    public Text textLevel;
    LevelInfo curLevelInfo;
    int curLevel;
    GameBase _gameBase;

    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        CheckState();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnEnable()
    {
        SoundBG.Instance.PlaySound(SoundBG.Instance.bgGame);
        objOK.SetActive(false);
        objError.SetActive(false);
    }

    private void OnDisable()
    {
        objOK.SetActive(false);
        objError.SetActive(false);
    }

    public void ClickClose()
    {
        Close();
    }

    public void ClickReset()
    {
        StartLevel(curLevel);
    }

    public void ClickSkip()
    {
        UIHintMessage.Show("敬请期待", 1f);
    }

    public void ClickHint()
    {
        // Energy is checked before it is removed: with 1 energy the hint is shown and one energy
        // is removed, while with 0 nothing is removed and the shop opens.
        if (UserData.GetEnergy() <= 0)
        {
            UIManager.OpenUI("PanelShop",false);
            return;
        }
        UserData.RemoveEnergy(1);
        UIMessage.ShowMiddle("提示", curLevelInfo.getHintMessage(), null, false, 500, "确定", TextAnchor.UpperCenter);
    }

    public void StartLevel(int level)
    {
        // ClearLevel resets curLevel to 1, so the assignment below must come after it.
        ClearLevel();
        curLevel = level;
        curLevelInfo = DataManager.Instance.GetLevel(level);
        textLevel.text = "No."+ curLevel;
        string prefabName = DataManager.Instance.GetLevelPrefabName(level);
        var levelPrefab = Resources.Load("Level/Game" + prefabName);
        // When no prefab exists, the panel closes itself instead of showing an empty level.
        if (levelPrefab == null)
        {
            UIHintMessage.Show("正在拼命开发中...", 1);
            ClickClose();
            return;
        }
        var obj = Instantiate(levelPrefab as GameObject, Vector3.zero, Quaternion.identity, transGameContent);
        // Both world and local position are zeroed after instantiation, so the level sits at the
        // parent's origin.
        obj.transform.position = Vector3.zero;
        obj.transform.localPosition = Vector3.zero;
        _gameBase = obj.GetComponentInChildren<GameBase>();
        if (_gameBase != null)
        {
            _gameBase.SetLevelInfo(curLevelInfo, curLevel);
        }
    }

    void ClearLevel()
    {
        curLevel = 1;
        curLevelInfo = null;
        textLevel.text = "No.";
        MyUtility.ClearChild(transGameContent);
    }

    public void RefreshUI()
    {

    }

    public void PlayOK(Vector3 pos)
    {
        SoundBase.Instance.PlaySound(SoundBase.Instance.right);
        objOK.transform.position = pos;
        objOK.SetActive(true);
        objError.SetActive(false);
        LeanTween.delayedCall(0.7f, () =>
        {
            objOK.SetActive(false);
            objError.SetActive(false);
        });
    }

    public void PlayError(Vector3 pos)
    {
        SoundBase.Instance.PlaySound(SoundBase.Instance.error);
        objError.transform.position = pos;
        objOK.SetActive(false);
        objError.SetActive(true);
        LeanTween.delayedCall(1f, () =>
        {
            objOK.SetActive(false);
            objError.SetActive(false);
        });
    }
}
