// Does the Unity editor's part: lays out the level as the inspector would, and plays it a frame a line.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Level
{
    public static GameObject orb, cam, pin, goal, player;

    public static void Load()
    {
        // Must come before any object is built, because LoadScene empties the engine's object list
        // and anything made earlier would never get Start, FixedUpdate or Update.
        SceneManager.LoadScene("Level");
        orb = new GameObject();
        orb.AddComponent<Rigidbody>();
        var move = orb.AddComponent<moveOrb>();
        move.buttonLeft = new GameObject().AddComponent<Button>();
        move.buttonRight = new GameObject().AddComponent<Button>();
        cam = new GameObject();
        var follow = cam.AddComponent<moveCam>();
        follow.myBall = orb.transform;
        follow.myPos = new Vector3(0, 3, -6);
        pin = new GameObject { tag = "lethal" };
        pin.AddComponent<pinScript>();
        goal = new GameObject { tag = "victory" };
        player = new GameObject();
        player.AddComponent<Rigidbody>();
        player.AddComponent<PlayerController>().thrust = 5;
        // This first frame runs Start on every script just added, so it happens before Play feeds
        // any input.
        Engine.Frame();
    }

    public static string Play(string line)
    {
        var move = orb.GetComponent<moveOrb>();
        // Words of one line all land in the same frame: left and right click the buttons, pin and
        // goal call OnCollisionEnter on the orb's components, name=value sets an axis that stays
        // set for later lines, and any other word must parse as a KeyCode or Enum.Parse throws;
        // such a key is held for this frame only, since Frame clears Input.keys.
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            if (word == "left") move.buttonLeft.onClick.Invoke();
            else if (word == "right") move.buttonRight.onClick.Invoke();
            else if (word is "pin" or "goal") orb.Hit(word == "pin" ? pin : goal);
            else if (word.Split('=') is [var axis, var value]) Input.axes[axis] = float.Parse(value);
            else Input.keys.Add(Enum.Parse<KeyCode>(word));
        // Exactly one frame per line, so an empty line still advances time by one step.
        Engine.Frame();
        return $"orb {orb.transform.position} lane {move.laneNum} scale {orb.transform.localScale.x:F2} camera {cam.transform.position} player {player.transform.position}";
    }

    public static void Main()
    {
        Load();
        // Stops at end of input or as soon as a script loads another scene, such as after a pin or
        // goal hit.
        for (string line; SceneManager.name == "Level" && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Play(line));
        Console.WriteLine("scene: " + SceneManager.name);
    }
}
