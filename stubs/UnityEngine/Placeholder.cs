// Stand-in for the Unity engine (UnityEngine.dll): placeholder until the stand-in is written.
