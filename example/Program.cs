// Does the player's part: builds the scene as the engine's scene file would hold it, then plays one
// frame of 0.02 s for each line of standard input, and prints the scene at the end.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Makes float.TryParse read "mx=1.5" as 1.5 and makes Format print "1.50" with a dot,
        // whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        BuildScene();
        // Runs one frame per input line until input ends. A blank line still runs a frame, with no
        // keys held and both mouse axes at 0.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // The words name the keys held, and mx=<number> and my=<number> give the mouse axes.
            List<KeyCode> keys = new List<KeyCode>();
            float mouseX = 0, mouseY = 0;
            foreach (string word in line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                // A null separator splits on whitespace. Each word is tried as mx=, then my=, then
                // a key name. Enum.TryParse also accepts numbers and comma lists, so the ToString
                // check keeps only exact names: "3" parses as Equals but is skipped, as is
                // "mx=abc".
                if (word.StartsWith("mx=") && float.TryParse(word.Substring(3), out float x))
                    mouseX = x;
                else if (word.StartsWith("my=") && float.TryParse(word.Substring(3), out float y))
                    mouseY = y;
                else if (Enum.TryParse(word, out KeyCode key) && key.ToString() == word)
                    keys.Add(key);
                else
                    Console.Error.WriteLine("skipped, neither a key nor a mouse axis: " + word);
            }
            // A key named on two lines in a row is held in both frames, but GetKeyDown is true
            // only in the first.
            PlayerLoop.RunFrame(0.02f, keys, mouseX, mouseY);
        }

        foreach (GameObject o in PlayerLoop.Scene)
        {
            // The Sun and the camera have no Renderer, so they print no texture part.
            Texture texture = o.GetComponent<Renderer>()?.material.mainTexture;
            Console.WriteLine(o.name + (o.activeSelf ? ": active" : ": inactive") + ", position " + Format(o.transform.position)
                + ", rotation " + Format(o.transform.eulerAngles) + ", scale " + Format(o.transform.localScale)
                + (texture == null ? "" : ", texture " + texture.name));
        }
    }

    static string Format(Vector3 v) => $"({v.x:0.00}, {v.y:0.00}, {v.z:0.00})";

    // The scene: the Sun, five planets orbiting it, the camera facing Venus, and the meteor prefab.
    public static void BuildScene()
    {
        // Must come first, because it empties the scene and every GameObject constructor adds
        // itself to the scene.
        PlayerLoop.NewScene();
        GameObject sun = new GameObject("Sun");
        GameObject venus = Planet("Venus", 10, 2);
        venus.AddComponent<VenusRotation>().pivotObject = sun;
        venus.AddComponent<radius>();
        Planet("Mars", 16, 1.5f).AddComponent<MarsRotation>().pivotObject = sun;
        Planet("Jupiter", 30, 6).AddComponent<JupiterRotation>().pivotObject = sun;
        Planet("Saturn", 46, 5).AddComponent<SaturnRotation>().pivotObject = sun;
        Planet("Eris", 60, 1).AddComponent<ErisRotation>().pivotObject = sun;

        GameObject camera = new GameObject("Main Camera");
        // The default rotation faces +z, so from (10, 0, -10) the camera looks at Venus at (10, 0,
        // 0), 10 units ahead.
        camera.transform.position = new Vector3(10, 0, -10);
        // Added before CameraFire, and the loop calls scripts in component order, so each frame
        // this Update runs first.
        camera.AddComponent<CameraMovement>();
        CameraFire fire = camera.AddComponent<CameraFire>();
        AudioSource audioSource = camera.AddComponent<AudioSource>();

        GameObject meteor = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        meteor.name = "Meteor";
        // The loop sends OnTriggerEnter only when one side is a trigger and one side has a
        // Rigidbody, so this body is what lets a meteor hit a planet.
        meteor.AddComponent<Rigidbody>();
        meteor.GetComponent<SphereCollider>().isTrigger = true;
        meteor.AddComponent<meteorExplosion>().audioSource = audioSource;
        // The loop skips inactive objects, so the prefab itself neither moves, collides nor runs
        // scripts.
        meteor.SetActive(false);
        fire.meteorPrefab = meteor;
        fire.meteorSpawn = camera.transform;
    }

    static GameObject Planet(string name, float distance, float scale)
    {
        GameObject planet = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        planet.name = name;
        planet.transform.position = new Vector3(distance, 0, 0);
        planet.transform.localScale = new Vector3(scale, scale, scale);
        // Planets have no Rigidbody, so two overlapping planets raise no trigger.
        planet.GetComponent<SphereCollider>().isTrigger = true;
        return planet;
    }
}
