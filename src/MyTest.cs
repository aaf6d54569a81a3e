/*
 * A test harness whose methods are wired to buttons. ClickTest prints the index runs that
 * MyUtility.GetPosStartArray returns for the inspector values. The other three spawn a coin
 * animation prefab under the scene object named Canvas, aim it at a named button and log a message
 * when the animation's callback fires. They rely on objects named Canvas, Canvas/Button and
 * Canvas/Button1 being in the scene, since GameObject.Find returns null otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyTest : MonoBehaviour {

    public int targetIndex;
    public int arrayLength;
    public int constLength;

    public GameObject prefabGoldAddAni1;
    public GameObject prefabGoldAddAni2;
    public GameObject prefabGoldAddAni2Min;
    public Transform transStart;

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ClickTest()
    {
        // Each entry is the first index of a run of constLength consecutive indexes; e.g.
        // constLength 3 and starts [2, 5] print [2-3-4###5-6-7###].
        List<int> arr = MyUtility.GetPosStartArray(targetIndex, arrayLength, constLength);
        string desc = "[";
        for(int i=0;i<arr.Count;i++)
        {
            int start = arr[i];
            for(int j=0;j<constLength;j++)
            {
                if (j != constLength - 1)
                {
                    desc += (start + j) + "-";
                }
                else
                {
                    desc += (start + j);
                }
            }
            desc += "###";
        }
        desc += "]";
        Debug.Log(desc);
    }

    public void ClickTest1()
    {
        GameObject canvas = GameObject.Find("Canvas");
        GameObject obj = GameObject.Instantiate(prefabGoldAddAni1, canvas.transform);
        GoldAddAni1 goldAdd = obj.GetComponent<GoldAddAni1>();
        goldAdd.transTarget = GameObject.Find("Canvas/Button").transform;
        goldAdd.action = () => 
        {
            Debug.Log("播放完毕");
        };
    }
    public void ClickTest2()
    {
        GameObject canvas = GameObject.Find("Canvas");
        GameObject obj = GameObject.Instantiate(prefabGoldAddAni2, canvas.transform);
        GoldAddAni2 goldAdd = obj.GetComponent<GoldAddAni2>();
        goldAdd.transStart = transStart;
        goldAdd.transTarget = GameObject.Find("Canvas/Button1").transform;
        goldAdd.action = () =>
        {
            Debug.Log("播放完毕");
        };
    }
    public void ClickTest3()
    {
        GameObject canvas = GameObject.Find("Canvas");
        // Same component and setup as ClickTest2, only with the smaller prefab.
        GameObject obj = GameObject.Instantiate(prefabGoldAddAni2Min, canvas.transform);
        GoldAddAni2 goldAdd = obj.GetComponent<GoldAddAni2>();
        goldAdd.transStart = transStart;
        goldAdd.transTarget = GameObject.Find("Canvas/Button1").transform;
        goldAdd.action = () =>
        {
            Debug.Log("播放完毕");
        };
    }
}
