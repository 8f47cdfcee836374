using UnityEngine;

// The start: the engine's share of a first run, from the level map to the level that opens.
var map = Scenes.Map();
Engine.Run(1);
map.start();
map.newgame();
Engine.Step();
Scenes.Touch(TouchPhase.Began, map.levels[2].transform);
Scenes.Touch(TouchPhase.Ended, map.levels[2].transform);
Engine.RunUntil(() => Application.loadedLevelName != null, 1);
Debug.Log("asked for scene " + Application.loadedLevelName);
if (Application.loadedLevelName == "0loading")
{
    var boat = Scenes.Loading();
    Engine.Run(1);
    Debug.Log("boat at " + boat.transform.position);
}
Debug.Log("the level that opens: " + Application.loadedLevelName);
