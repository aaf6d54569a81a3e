/*
 * Rebuilds the grade list each time the panel is enabled. Old rows are destroyed, then one row is
 * cloned from the template for each grade DataManager returns and filled by
 * LevelGradeGridItem.SetLevelGrade. The banner ad is shown while the panel is enabled and hidden
 * when it is disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Experimental.UIElements;
using UnityEngine.UI;

public class UIPanelGrade : MonoBehaviour
{
    public GameObject objGridItem;
    public Transform rootTransContent;
    public Scrollbar scrollBar;
    public ScrollView scrollView;

    private List<GameObject> allGrids = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        Init();
        ADManager.ShowBanner();
    }

    private void OnDisable()
    {
        ADManager.HideBanner();
    }

    public void ClickClose()
    {
        this.gameObject.SetActive(false);
    }

    public void Init()
    {
        for(int i = 0; i < allGrids.Count; i++)
        {
            Destroy(allGrids[i]);
        }

        List<LevelGrade> listGrade = DataManager.Instance.GetAllGrades();
        for(int i = 0; i < listGrade.Count; i++)
        {
            var gridItem = GameObject.Instantiate(this.objGridItem, this.rootTransContent);
            var gradeGridItem = gridItem.GetComponent<LevelGradeGridItem>();
            gradeGridItem.SetLevelGrade(listGrade[i]);

            this.allGrids.Add(gridItem);
            // Each clone is activated only after SetLevelGrade runs, so it first appears with its
            // final lock state.
            gridItem.SetActive(true);
        }

        scrollBar.value = 0;
    }
}
