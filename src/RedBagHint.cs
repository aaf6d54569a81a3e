using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each frame, shows progress toward the next ten-level mark: level 23 gives 3, drawn as "3/10"
/// with a fill of 0.3, and multiples of ten show 0/10.
/// </summary>
public class RedBagHint : MonoBehaviour {

    public Image imageCycle;
    public Text hintText;

    void Start()
    {

    }

    void Update()
    {
        var totalCount = 10;
        var level = UserData.GetCurrentLevel() % totalCount;
        if (hintText!=null) {
            hintText.text = string.Format("<color=yellow>现金</color> {0}/{1}", level, totalCount);
        }

        if (imageCycle!=null) {
            imageCycle.fillAmount = (float)level / totalCount;
        }
    }
}
