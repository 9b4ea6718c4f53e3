/*
 * Checks the example scene by driving frames and asserting on positions, rotations, scene contents
 * and console output. xUnit makes a new instance per test, so the constructor rebuilds the scene
 * each time. The scene, Input and Cursor are static, so parallel runs are turned off to keep tests
 * from interleaving.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test per job, on the scene that the example builds, run by the stand-in's frame loop.
public class SceneTests
{
    static readonly KeyCode[] NoKeys = new KeyCode[0];

    public SceneTests() => Program.BuildScene();

    /// <summary>
    /// First throws when no object has the name, so a missing object fails the test right there.
    /// </summary>
    static GameObject Find(string name) => PlayerLoop.Scene.First(o => o.name == name);

    static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
            PlayerLoop.RunFrame(0.02f, keys, 0, 0);
    }

    static GameObject[] Pieces(string texture) =>
        PlayerLoop.Scene.Where(o => o.GetComponent<Renderer>()?.material.mainTexture?.name == texture).ToArray();

    static StringWriter CaptureOutput()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        return output;
    }

    static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

    static void AssertNear(Vector3 expected, Vector3 actual) => Assert.True(Distance(expected, actual) < 0.01f, $"expected near ({expected.x}, {expected.y}, {expected.z}), was ({actual.x}, {actual.y}, {actual.z})");

    [Fact]
    public void CameraFliesAlongItsFacingTurnsWithTheMouseAndKeepsItsPitchWithinNinetyDegrees()
    {
        Transform camera = Find("Main Camera").transform;
        // Fifty frames of 0.02 s make 1 s, so going from z = -10 to z = 20 means 30 units per
        // second along +z.
        Frames(50, KeyCode.W);
        AssertNear(new Vector3(10, 0, 20), camera.position);
        Assert.False(Cursor.visible);

        // A mouse X of 60 for one frame should turn the heading by 30 degrees. The next second of
        // W then covers 30 units at that angle, ending at (25.00, 0, 45.98).
        PlayerLoop.RunFrame(0.02f, NoKeys, 60, 0);
        Frames(50, KeyCode.W);
        AssertNear(new Vector3(10 + 30 * MathF.Sin(MathF.PI / 6), 0, 20 + 30 * MathF.Cos(MathF.PI / 6)), camera.position);

        // A huge downward move must stop at straight down (forward.y = -1, pitch 90), so one more
        // mouse Y of 2 gives a pitch of 89.
        PlayerLoop.RunFrame(0.02f, NoKeys, 0, -1000);
        Assert.Equal(-1, camera.forward.y, 3);
        PlayerLoop.RunFrame(0.02f, NoKeys, 0, 2);
        Assert.Equal(89, camera.eulerAngles.x, 2);
    }

    [Fact]
    public void SpaceFiresOneMeteorAlongTheCameraThatIsGoneAfterItsLifeTime()
    {
        GameObject camera = Find("Main Camera");
        // The clone copies the prefab's field values, so it has mass 2 as well.
        Find("Meteor").GetComponent<Rigidbody>().mass = 2;
        StringWriter output = CaptureOutput();
        // CameraMovement updates before CameraFire, so the meteor already takes the new yaw of -30
        // degrees, reported as 330.
        PlayerLoop.RunFrame(0.02f, new[] { KeyCode.Space }, -60, 10);

        Transform meteor = Find("Meteor(Clone)").transform;
        float scale = meteor.localScale.x;
        Assert.True(scale >= 1 && scale < 5 && meteor.localScale.y == scale && meteor.localScale.z == scale);
        Assert.Contains("to radius einai: " + scale, output.ToString().Split(Environment.NewLine));
        AssertNear(camera.transform.position, meteor.position);
        Assert.Equal(330, meteor.eulerAngles.y, 2);
        AssertNear(camera.transform.forward * 25, meteor.GetComponent<Rigidbody>().velocity);

        int lifeFrames = (int)(camera.GetComponent<CameraFire>().lifeTime / 0.02f);
        // Space counts as pressed only in the first frame it is held, so these frames fire nothing
        // and exactly one clone remains.
        Frames(5, KeyCode.Space);
        // With a lifeTime of 2 s, lifeFrames is 100: the clone must still exist after 96 frames
        // and be gone after 106.
        Frames(lifeFrames - 10);
        Assert.Single(PlayerLoop.Scene, o => o.name == "Meteor(Clone)");
        Frames(10);
        Assert.DoesNotContain(PlayerLoop.Scene, o => o.name == "Meteor(Clone)");
    }

    [Fact]
    public void EachPlanetSpinsAndOrbitsTheSunAtItsOwnRate()
    {
        (string name, float rate)[] planets = { ("Venus", 68), ("Mars", 45), ("Jupiter", 20), ("Saturn", 25), ("Eris", 57) };
        float[] distances = planets.Select(p => Find(p.name).transform.position.x).ToArray();
        // After one second each planet should have orbited by its rate in degrees, from +x toward
        // -z, and reached a yaw of twice the rate. For example, Jupiter should be at (28.19, 0,
        // -10.26) with a yaw of 40.
        Frames(50);
        for (int i = 0; i < planets.Length; i++)
        {
            Transform planet = Find(planets[i].name).transform;
            float angle = planets[i].rate * MathF.PI / 180;
            AssertNear(new Vector3(distances[i] * MathF.Cos(angle), 0, -distances[i] * MathF.Sin(angle)), planet.position);
            Assert.Equal(2 * planets[i].rate, planet.eulerAngles.y, 2);
        }
    }

    [Fact]
    public void MeteorMeetingAPlanetShattersBothIntoTexturedPiecesMovingApartWithTheExplosionSound()
    {
        GameObject venus = Find("Venus");
        StringWriter output = CaptureOutput();
        // Fired straight ahead, the meteor starts 10 units short of Venus. The loop stops once
        // Venus goes inactive, allowing at most 25 more frames.
        PlayerLoop.RunFrame(0.02f, new[] { KeyCode.Space }, 0, 0);
        for (int i = 0; i < 25 && venus.activeSelf; i++)
            Frames(1);

        Assert.False(venus.activeSelf);
        Assert.False(Find("Meteor(Clone)").activeSelf);
        Assert.Contains("PlayOneShot: ES_Explosion Large Deep 1 - SFX Producer", output.ToString());
        GameObject[] venusPieces = Pieces("8k_venus_surface");
        VenusRotation rotation = venus.GetComponent<VenusRotation>();
        // Each body breaks into smallSpheres cubed pieces: a smallSpheres of 3 gives 27 Venus
        // pieces and 27 meteor pieces.
        int pieces = (int)Math.Pow(rotation.smallSpheres, 3);
        Assert.Equal(pieces, venusPieces.Length);
        Assert.Equal(pieces, Pieces("meteor").Length);

        // Each Venus piece must move away from a blast point explosionUpward below the centre of
        // Venus, which means a positive dot product of its offset and its velocity.
        Vector3 blast = venus.transform.position - new Vector3(0, rotation.explosionUpward, 0);
        foreach (GameObject piece in venusPieces)
        {
            Vector3 away = piece.transform.position - blast, velocity = piece.GetComponent<Rigidbody>().velocity;
            Assert.True(away.x * velocity.x + away.y * velocity.y + away.z * velocity.z > 0);
        }
    }

    [Fact]
    public void RadiusLogsItsSphereColliderRadiusOnceAtStart()
    {
        // Start runs once per script, so two frames must log the radius exactly once, with nothing
        // else written to the console.
        Find("Venus").GetComponent<SphereCollider>().radius = 0.75f;
        StringWriter output = CaptureOutput();
        Frames(2);
        Assert.Equal("0.75", output.ToString().Trim());
    }
}
