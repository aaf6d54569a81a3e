using System;
using UnityEngine;

// Does Unity's part and starts the game: the scene (Canvas, GameManager, effect layer, SDK objects),
// the prefabs the boot opens, then a few seconds of frames; prints which panels are open after
// GameManager.Awake and after the frames (GameManager.Start and the panels' own Start), then the
// calls the game made to Java.
EngineHost.Reset();
Scene.BootPrefabs();
Scene.Load();
PrintPanels("after GameManager.Awake");
EngineHost.Run(3f);
PrintPanels("after 3 s of frames");
Console.WriteLine("Calls to Java:");
foreach (AndroidCall call in EngineHost.AndroidCalls)
{
    Console.WriteLine("  " + call.ClassName + "." + call.Method + "(" + string.Join(", ", call.Args) + ")");
}

static void PrintPanels(string when)
{
    Console.WriteLine("Panels " + when + ":");
    foreach (Transform panel in GameObject.Find("Canvas").transform)
    {
        Console.WriteLine("  " + panel.name + (panel.gameObject.activeSelf ? ": open" : ": closed"));
    }
}
