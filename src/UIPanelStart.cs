using UnityEngine;

/// <summary>
/// Empty start panel with no logic of its own.
/// </summary>
public class UIPanelStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
