using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens panels from the prefabs at Resources "UI/&lt;name&gt;" under the scene's Canvas.
/// </summary>
public static class UIManager
{
    static Dictionary<string, GameObject> panels = new Dictionary<string, GameObject>();
    // non-full-screen panels in opening order, for the back key
    static List<GameObject> popups = new List<GameObject>();

    public static GameObject OpenUI(string name, bool fullScreen = false)
    {
        GameObject panel;
        panels.TryGetValue(name, out panel);
        if (panel == null)
        {
            panel = CreatePanel(name);
            if (panel == null)
                return null;
            panels[name] = panel;
        }
        if (fullScreen)
        {
            foreach (GameObject other in new List<GameObject>(panels.Values))
            {
                if (other != null && other != panel)
                    other.SetActive(false);
            }
        }
        ShowPanel(panel, fullScreen);
        return panel;
    }

    public static GameObject OpenUIPrefab(string name, bool fullScreen)
    {
        GameObject panel = CreatePanel(name);
        if (panel != null)
            ShowPanel(panel, fullScreen);
        return panel;
    }

    public static void CloseUI(GameObject panel)
    {
        panel.SetActive(false);
    }

    public static GameObject CheckPressBack()
    {
        popups.RemoveAll(p => p == null);
        for (int i = popups.Count - 1; i >= 0; i--)
        {
            GameObject panel = popups[i];
            if (panel.activeSelf)
            {
                popups.RemoveAt(i);
                CloseUI(panel);
                return panel;
            }
        }
        return null;
    }

    public static bool HasUIPanel(string name)
    {
        return Resources.Load<GameObject>("UI/" + name) != null;
    }

    static GameObject CreatePanel(string name)
    {
        GameObject prefab = Resources.Load<GameObject>("UI/" + name);
        if (prefab == null)
        {
            Debug.LogError("UIManager: no panel UI/" + name);
            return null;
        }
        GameObject panel = Object.Instantiate(prefab, GameObject.Find("Canvas").transform);
        panel.name = name;
        return panel;
    }

    static void ShowPanel(GameObject panel, bool fullScreen)
    {
        popups.Remove(panel);
        if (!fullScreen)
            popups.Add(panel);
        panel.SetActive(true);
        panel.transform.SetAsLastSibling();
    }
}
