/*
 * Drives the level map through Host.Map with space-separated key names, then checks the printed
 * lines, the active scene, settings, point materials, the info panel's placement and the saved
 * world file. Output captures what a call writes to the console so the tests can search that text.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The level map, built and walked by the example's map step.
/// </summary>
public class MapTests : GameTest
{
    /// <summary>
    /// Swaps Console.Out for a StringWriter, runs the action and restores the previous writer in
    /// finally, so a throwing action still leaves the console as it was; the captured text is
    /// returned only when the action completes.
    /// </summary>
    static string Output(Action run)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    [Fact]
    public void WalksThePathsAndStartsLevels()
    {
        // Each key is echoed as its name followed by the point reached, so the lines after d and
        // space both name Crossroads.
        string walked = Output(() => Host.Map("a d space"));
        Assert.Contains("a: Menu - ", walked);
        Assert.Contains("d: Crossroads - ", walked);
        Assert.Contains("space: Crossroads - ", walked);
        Assert.Equal("map", SceneManager.GetActiveScene().name);

        // Walking d then w and pressing space loads the sss scene with scoreMode set to 3.
        Assert.Contains("scene: sss", Output(() => Host.Map("d w space")));
        Assert.Equal(3f, SettingsScript.Instance.Vars["scoreMode"]);

        Assert.Contains("scene: menu", Output(() => Host.Map("space")));
        Assert.Equal(0f, SettingsScript.Instance.Vars["scoreMode"]);
    }

    [Fact]
    public void PointsShowTheirTypeAndThePanelFollowsTheCamera()
    {
        Host.Map("d");
        mapPointScript[] points = UnityEngine.Object.FindObjectsOfType<mapPointScript>();
        Assert.Equal(4, points.Length);
        // Every point's material name must equal its type string.
        Assert.All(points, p => Assert.Equal(p.pointInfo.type, p.GetComponent<MeshRenderer>().sharedMaterial.name));
        Assert.Contains(points, p => p.pointInfo.type == "point");

        Vector3 camera = Camera.main.transform.position;
        Vector3 panel = UnityEngine.Object.FindObjectsOfType<levelSelectInfoScreen>().Single().transform.position;
        // The camera's x near 30 matches location.x of world.items[1] in the saved map.
        Assert.Equal(30, camera.x, 0.5f);
        Assert.Equal(camera.x, panel.x, 0.01f);
        Assert.Equal(camera.y, panel.y, 0.01f);
        // The panel shares the camera's x and y and sits 55 units further along z.
        Assert.Equal(camera.z + 55, panel.z, 0.01f);
    }

    [Fact]
    public void SaveWritesTheWorld()
    {
        string saved = Path.Combine(Application.persistentDataPath, "player.txt");
        // Deleting first means the file read below can only be the one this Save wrote.
        File.Delete(saved);
        Host.Map("");
        UnityEngine.Object.FindObjectsOfType<dataManager>().Single().Save();

        WorldClass world = new WorldClass();
        JsonUtility.FromJsonOverwrite(File.ReadAllText(saved), world);
        Assert.Equal("Arena Map", world.worldName);
        Assert.Equal(new[] { 2, 0, 3, -1 }, world.items[1].paths);
        Assert.Equal(30, world.items[1].location.x);
    }
}
