using System;
using UnityEngine;

// Does Unity's part and starts the game: the scene's Canvas and GameManager, the prefabs the boot
// opens, then a few seconds of frames; prints which panels are open.
EngineHost.Reset();
Scene.BootPrefabs();
Scene.Load();
EngineHost.Run(3f);
foreach (Transform panel in GameObject.Find("Canvas").transform)
{
    Console.WriteLine(panel.name + (panel.gameObject.activeSelf ? ": open" : ": closed"));
}
