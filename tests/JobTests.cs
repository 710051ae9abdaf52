/*
 * Checks the game scripts by feeding lines to Scene.Frame and reading back object state, counts,
 * the frame text and console output. The areas covered are head turning, carrying the gun,
 * destroying food, the spawner's start, points and game over, and the HUD.
 */
using System;
using System.IO;
using System.Numerics;
using UnityEngine;
using Xunit;

// The scene is static, so each test builds a new one. A frame that spawns sleeps 9 seconds.
public class JobTests
{
    readonly Scene scene = new();

    /// <summary>
    /// Vectors count as equal within a distance of 1e-4.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-4);

    [Fact]
    public void MouseTurnsTheHeadAndPitchStopsAt70()
    {
        scene.Frame("30 80");
        // With a yaw of 30 and the pitch capped at 70, forward is (cos70·sin30, sin70,
        // cos70·cos30), which is about (0.171, 0.940, 0.296), so the 80 asked for does not show.
        Near(new Vector3(0.17101f, 0.93969f, 0.29620f), scene.head.transform.forward);
    }

    [Fact]
    public void EOnAGunInReachCarriesItAndEAgainDropsIt()
    {
        // At six units ahead the gun is out of reach, while at three it is in reach.
        scene.gun.transform.position = new Vector3(0, 0, 6);
        scene.Frame("E");
        Assert.Null(scene.gun.transform.parent);
        scene.gun.transform.position = new Vector3(0, 0, 3);
        scene.Frame("E");
        Assert.True(scene.gun.GetComponent<Rigidbody>().isKinematic);
        scene.Frame("90 0");
        // The carried gun turns with the head, so after a 90-degree yaw it sits at (2, 0, 0).
        Near(new Vector3(2, 0, 0), scene.gun.transform.position);
        scene.Frame("E");
        scene.Frame("-90 0");
        // Once the gun is dropped, turning the head back leaves it where it fell.
        Near(new Vector3(2, 0, 0), scene.gun.transform.position);
    }

    [Fact]
    public void FDestroysOneFoodInReachAndCountsIt()
    {
        var objects = GameObject.scene.Count;
        scene.Frame("F");
        Assert.Equal((0, objects), (scene.scan.destroyed, GameObject.scene.Count));
        // Two food objects are put onto the spawner's spot, yet one F destroys only one of them.
        scene.spawner.products[0].transform.position = scene.spawner.products[1].transform.position = scene.spawner.transform.position;
        scene.Frame("F");
        Assert.Equal((1, objects - 1), (scene.scan.destroyed, GameObject.scene.Count));
    }

    [Fact]
    public void ScanningTheBatchScoresAPointAndTheTimerRunningOutEndsTheGame()
    {
        var objects = GameObject.scene.Count;
        Assert.Contains("Press L to start", scene.Frame(""));
        Assert.DoesNotContain("Press L to start", scene.Frame("L"));
        // Pressing L adds exactly three objects to the scene.
        Assert.Equal(objects + 3, GameObject.scene.Count);
        scene.Frame("F");
        scene.Frame("F");
        scene.Frame("F");
        Assert.Equal((1, 7), (scene.spawner.points, scene.spawner.timeLeft));
        // Eight more frames pass without a game over, and the ninth shows it.
        for (int i = 0; i < 8; i++)
            Assert.DoesNotContain("Game over", scene.Frame(""));
        Assert.Contains("Game over", scene.Frame(""));
    }

    [Fact]
    public void TheHudShowsTimerAndPoints()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        scene.Frame("");
        Assert.Equal("Timer: 7 Points: 0", output.ToString().Trim());
    }
}
