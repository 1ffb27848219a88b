// The host: does the editor's and the engine's part for the scripts. It builds the scene
// scene1test and plays a frame of the engine for each line of input.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Set by Scene1Test on every build, so after a reload they point at the new scene's objects.
    /// </summary>
    static GameObject player, crate;
    /// <summary>
    /// Holds the objects that are within 2 units of the player as of the last Play. OnTriggerEnter
    /// and OnTriggerExit therefore fire once per crossing, not once per frame.
    /// </summary>
    static HashSet<GameObject> contacts = new HashSet<GameObject>();

    public static void Main()
    {
        Application.levels["scene1test"] = Scene1Test;
        // LoadLevel only records the name. The scene is built at the start of the first
        // Application.Frame, which the first Play runs.
        Application.LoadLevel("scene1test");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Play(line);
            Console.WriteLine("player " + player.transform.position + " velocity " + player.GetComponent<Rigidbody>().velocity
                + " camera " + Camera.main.transform.eulerAngles + " crate " + crate.GetComponent<Rigidbody>().velocity
                + " objects " + GameObject.all.Count);
        }
    }

    public static void Scene1Test()
    {
        // Drops contacts left over from the previous scene's objects. After a reload, the new
        // objects then get OnTriggerEnter again.
        contacts.Clear();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        player = Place(new GameObject("Player") { tag = "Player" }, 0, 1, 0);
        player.AddComponent<Collider>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<PhysicsCharacter>();
        player.AddComponent<MeasureVelocity>();
        player.AddComponent<PlayerPush>().player = player.transform;
        crate = Place(new GameObject("Crate"), 0, 1, 6);
        crate.AddComponent<Collider>();
        crate.AddComponent<Rigidbody>();
        GameObject cube = new GameObject("Cube");
        cube.AddComponent<Rotate>();
        GameObject manager = new GameObject("Manager");
        manager.AddComponent<ManagerGameStart>().cube = cube;
        manager.AddComponent<Restart>();
        // Both zones start 6 units from the player along x, outside the 2-unit contact range, so
        // neither fires until the player walks over.
        Place(new GameObject("Zone1"), 6, 0, 0).AddComponent<trigger1>().prefab = cube;
        Place(new GameObject("Zone2"), -6, 0, 0).AddComponent<trigger2>().prefab = cube;
    }

    static GameObject Place(GameObject o, float x, float y, float z)
    {
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// The line holds comma-separated entries: "name=value" sets an axis and a bare name is a
    /// press. For example, "Horizontal=1, Jump" gives the axis Horizontal=1 and the press Jump,
    /// while an empty line sets nothing.
    /// </summary>
    public static void Play(string line)
    {
        // Input is cleared on every line, so a press lasts exactly one frame and an unnamed axis
        // reads 0.
        Input.axes.Clear();
        Input.pressed.Clear();
        foreach (string part in line.Split(','))
        {
            string[] pair = part.Trim().Split('=');
            if (pair.Length == 2)
            {
                Input.axes[pair[0].Trim()] = float.Parse(pair[1], CultureInfo.InvariantCulture);
            }
            else if (pair[0] != "")
            {
                Input.pressed.Add(pair[0]);
            }
        }
        // The frame runs first, so contacts are judged on positions after this frame's movement.
        Application.Frame();
        Collider collider = player.GetComponent<Collider>();
        // Copied because trigger handlers may spawn objects while the loop runs.
        foreach (GameObject o in GameObject.all.ToArray())
        {
            // With the player at z 4 and the crate at z 6, the distance is 2, which counts as a
            // contact.
            bool near = o != player && (o.transform.position - player.transform.position).magnitude <= 2;
            if (near && contacts.Add(o))
            {
                o.SendMessage("OnTriggerEnter", collider);
                // Only bodies with a Rigidbody also send the player a hit. Its moveDirection is
                // the player's current velocity direction.
                if (o.GetComponent<Rigidbody>())
                {
                    player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = o.GetComponent<Collider>(), moveDirection = player.GetComponent<Rigidbody>().velocity.normalized });
                }
            }
            else if (!near && contacts.Remove(o))
            {
                o.SendMessage("OnTriggerExit", collider);
            }
        }
    }
}
