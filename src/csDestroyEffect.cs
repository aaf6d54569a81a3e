using UnityEngine;

/// <summary>
/// This script was write for example scene demonstration.
/// 
/// If you want to safe destroy all instantiated effect game object
/// You just destroy the root game object that attach to this script
/// and effect will fade out and destroyed in one piece;
/// </summary>
public class csDestroyEffect : MonoBehaviour {
    void Update() {
        // Any of X, Z or C removes the root, and Destroy takes every child effect with it.
        if (Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.C)) {
            Destroy(gameObject);
        }
    }
}
