/*
 * Builds the objects of the level map and the loading scene and feeds taps onto the map. Map
 * empties the scene and makes a camera looking down, the map script with its screens, clips and
 * camera animation, and ten tappable level markers. Touch turns a marker's world position into a
 * screen point through ScreenPoint and spends one frame on that input. Loading empties the scene
 * again and makes only the loader and the boat.
 */
using UnityEngine;

// The engine's part for the level map and the loading scene: their objects, as Unity would load them.
public static class Scenes
{
    public static mapclicks Map()
    {
        Engine.NewScene();
        var cam = new GameObject("Main Camera");
        cam.AddComponent<Camera>().orthographicSize = 3.6f;
        // A 90 degree turn about x points the camera's forward down -y, so screen x follows world
        // x and screen y follows world z.
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        var map = new GameObject("map").AddComponent<mapclicks>();
        map.cam = cam.transform;
        map.camanim = cam.AddComponent<Animation>();
        map.ssword = new AudioClip { name = "sword" };
        map.slevel = new AudioClip { name = "level" };
        map.stap = new AudioClip { name = "tap" };
        map.startScreen = new GameObject("start screen");
        map.homeScreen = new GameObject("home screen");
        map.creditScreen = new GameObject("credit screen");
        map.creditScreen.SetActive(false);
        map.cont = new GameObject("continue");
        map.ads = new GameObject("ads");
        // Eleven slots let marker n sit at index n; slot 0 stays null.
        map.levels = new GameObject[11];
        for (int n = 1; n <= 10; n++)
        {
            var marker = new GameObject("L" + n);
            marker.AddComponent<BoxCollider>();
            // Markers stand one unit apart, from L1 at x -4.5 to L10 at x 4.5.
            marker.transform.position = new Vector3(n - 5.5f, 0, 0);
            new GameObject("spot light").transform.parent = marker.transform;
            map.levels[n] = marker;
        }
        map.homeScreen.AddComponent<hback>();
        return map;
    }

    // Where a point of the map stands on the screen, under the main camera looking down.
    public static Vector2 ScreenPoint(Transform t)
    {
        Camera c = Camera.main;
        // World units per pixel: with size 3.6 on a 720-pixel-high screen, 7.2 / 720 = 0.01, so L2
        // at x -3.5 lands at 640 - 350 = 290 pixels across.
        float unit = 2 * c.orthographicSize / Screen.height;
        Vector3 d = t.position - c.transform.position;
        return new Vector2(Screen.width / 2f + d.x / unit, Screen.height / 2f + d.z / unit);
    }

    public static void Touch(TouchPhase phase, Transform t)
    {
        Vector2 p = ScreenPoint(t);
        Engine.Touch(phase, p.x, p.y);
        // Engine.Touch input lasts one frame, so a frame is stepped here for the scripts to see
        // it.
        Engine.Step();
    }

    public static moveboat Loading()
    {
        Engine.NewScene();
        new GameObject("loader").AddComponent<load>();
        return new GameObject("boat").AddComponent<moveboat>();
    }
}
