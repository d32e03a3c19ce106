// The start: does the host's part for one small scene built in code, taps at the screen points
// given as arguments (X Y pairs), runs frames and prints what happens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Reset empties the scene, sets an 800 by 480 screen and names the current level Example before
// anything is built.
Engine.Reset("Example");

var cam = new GameObject("Main Camera") { tag = "MainCamera" };
cam.transform.position = new Vector3(0, 0, -10);
// On the 800 by 480 screen a size of 1.75 shows 3.5 units of height and about 5.83 of width. So,
// with the camera at x 0, a tap at screen x 700 lands at world x (0.875 - 0.5) × 5.83 ≈ 2.19,
// inside SecretSpot's 1-unit box around 2.2.
cam.AddComponent<Camera>().orthographicSize = 1.75f;
var player = new GameObject("Player");
player.AddComponent<Animator>();
player.AddComponent<PointGo2>().MainCamera = cam;
player.AddComponent<PlayerFoot>();
var follow = cam.AddComponent<CameraFollow>();
follow.target = player.transform;
cam.AddComponent<TouchPauseMenu>();
cam.AddComponent<Inventory>();
cam.AddComponent<Type>().TextToShow = "Find the secret picture";

var picture = new GameObject("SecretPicture");
picture.SetActive(false);
var secret = new GameObject("SecretSpot");
secret.transform.position = new Vector3(2.2f, 0, 0);
secret.AddComponent<BoxCollider2D>();
var show = secret.AddComponent<IfTouchShow>();
show.Player = player;
show.ObjToShow = picture;

// A non-numeric argument makes float.Parse throw, and an odd last number is never used because the
// loop below takes whole pairs.
float[] numbers = args.Select(a => float.Parse(a, CultureInfo.InvariantCulture)).ToArray();
if (numbers.Length < 2) numbers = new[] { 700f, 240f };
var active = new Dictionary<GameObject, bool>();
string level = Application.loadedLevelName;
bool soundReported = false;

for (int i = 0; i + 1 < numbers.Length; i += 2)
{
    Console.WriteLine($"tap at screen ({numbers[i]}, {numbers[i + 1]})");
    // The button is held for exactly one frame and released before the timed runs, so each pair is
    // a single tap.
    Engine.Press(numbers[i], numbers[i + 1]);
    Engine.Step();
    Engine.Release();
    for (int half = 1; half <= 8; half++)
    {
        // Each run is 25 frames of 0.02 s, so every tap is followed by 4 seconds of play.
        Engine.Run(0.5f);
        // FacingRight is set when the target x is smaller than the player's x, that is while he
        // walks left, so true prints as left.
        Console.WriteLine($"t={Time.time:F1}s player x={player.transform.position.x:F2} facing {(player.GetComponent<PointGo2>().FacingRight ? "left" : "right")} camera size {cam.GetComponent<Camera>().orthographicSize:F2}");
        foreach (var g in new[] { picture, secret, player })
        {
            // The first sighting of an object only records its state; changes are printed after
            // that, and destroyed objects test false and are skipped.
            if (g && active.TryGetValue(g, out bool was) && was != g.activeSelf)
                Console.WriteLine($"  {g.name} turned {(g.activeSelf ? "active" : "inactive")}");
            if (g) active[g] = g.activeSelf;
        }
        // AudioController names each item's object AudioController/ plus the item, so this finds
        // the sound only after it has been played; soundReported limits the message to one print.
        var sound = Engine.Find("AudioController/secretpic");
        if (!soundReported && sound && sound.GetComponent<AudioSource>().isPlaying)
        {
            Console.WriteLine("  audio secretpic playing");
            soundReported = true;
        }
        // The assignment inside the string moves level to the new name, so each load is printed
        // once.
        if (Application.loadedLevelName != level) Console.WriteLine($"  level {level = Application.loadedLevelName} loaded");
    }
}
Console.WriteLine(Engine.Logs.Count == 0 ? "nothing logged" : string.Join(Environment.NewLine, Engine.Logs));
