/*
 * Runs a level solved by copying an elephant. The copy button starts hidden until ShowCopyButton
 * is called. StartCopy clones the elephant under the same parent, then moves the clone to the
 * right marker and the original to the left marker over 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game81 : GameBase
{
    public GameObject objElephent;
    public GameObject objElephentLeft;
    public GameObject objElephentRight;
    public GameObject objBtnCopy;

    // Start is called before the first frame update
    void Start()
    {
        objBtnCopy.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickWatchVideo()
    {
        ADManager.ShowRewardVideo("", 0, "", (int i,string s)=> {
            UIHintMessage.Show("看视频，我依旧孤单..",2f);
        });
    }

    public void ShowCopyButton()
    {
        this.objBtnCopy.SetActive(true);
    }

    public void StartCopy()
    {
        GameObject obj = GameObject.Instantiate(objElephent, this.objElephent.transform.parent);
        LeanTween.move(obj,objElephentRight.transform.position,0.3f);
        LeanTween.move(objElephent, objElephentLeft.transform.position, 0.3f).setOnComplete(() => { 
            // The win is shown once the original's move completes.
            ShowWin(this.gameObject,0.8f,true);
        });
    }
}
