/*
 * Checks the arena hazards by building the arena with Host.Arena, advancing it with Host.Run and
 * then looking up live objects through All. Several tests change a setting with Host.Menu and call
 * Host.Arena again, so their second half runs against the changed setting. Positions and scales
 * are compared within tolerances, not exactly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The arena's hazards, built and run by the example's arena step.
/// </summary>
public class ArenaTests : GameTest
{
    /// <summary>
    /// Returns every active object of type T in the loaded scene; an empty array means none is
    /// present.
    /// </summary>
    static T[] All<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>();

    /// <summary>
    /// Crusher depth is the top cube's local scale along its travel axis: z when axis is 1, x for
    /// any other value.
    /// </summary>
    static float Depth(crusherScript crusher) => crusher.axis == 1 ? crusher.topCube.transform.localScale.z : crusher.topCube.transform.localScale.x;

    [Fact]
    public void CrushersComeEveryTimerCloseOpenAndGo()
    {
        Host.Arena(5.1f);
        crusherScript crusher = Assert.Single(All<crusherScript>());
        // Each Run adds to the time before it, so the checks see depth near 20, then near 1, then
        // no crusher, then a new one.
        Host.Run(2.8f);
        Assert.Equal(20, Depth(crusher), 0.2f);
        Host.Run(1);
        Assert.Equal(1, Depth(crusher), 0.2f);
        Host.Run(0.3f);
        Assert.Empty(All<crusherScript>());
        Host.Run(1);
        Assert.Single(All<crusherScript>());

        // With enableCrusher turned off, a rebuilt arena must produce no crusher at all.
        Host.Menu("enableCrusher false");
        Host.Arena(6);
        Assert.Empty(All<crusherScript>());
    }

    [Fact]
    public void WallsEnterCrossTheArenaAndLeave()
    {
        Host.Arena(1);
        // Sorting by mode makes the array index equal the mode, so walls[mode] lines up with
        // after4Units[mode].
        holeObstacleScript[] walls = All<holeObstacleScript>().OrderBy(w => w.mode).ToArray();
        // Only x and z of these points are asserted; the 0.9 height is not checked.
        Vector3[] after4Units = { new Vector3(0, 0.9f, -6), new Vector3(-6, 0.9f, 0), new Vector3(0, 0.9f, 6), new Vector3(6, 0.9f, 0) };
        Assert.Equal(4, walls.Length);
        for (int mode = 0; mode < 4; mode++)
        {
            Assert.Equal(after4Units[mode].x, walls[mode].transform.position.x, 0.1f);
            Assert.Equal(after4Units[mode].z, walls[mode].transform.position.z, 0.1f);
            // the slab grows while within one width of the edge, up to one frame's move short
            Assert.Equal(1, walls[mode].obstacle.transform.localScale.z, 0.07f);
        }
        Host.Run(4.5f);
        Assert.Empty(All<holeObstacleScript>());
    }

    [Fact]
    public void GrowBombFlattensRisesAndEndsTheRoundWhenItReachesThePlayer()
    {
        Host.Arena(3);
        growBombScript bomb = Assert.Single(All<growBombScript>());
        Assert.Equal(1, bomb.mode);
        Assert.Null(bomb.GetComponent<Rigidbody>());
        // Height over width near 0.3 confirms the bomb starts flattened.
        Assert.Equal(0.3f, bomb.transform.localScale.y / bomb.transform.localScale.x, 0.05f);
        Host.Run(4);
        Assert.True(bomb.transform.position.y > 5 && bomb.transform.localScale.y > 3);
        Host.Run(1);
        Assert.Empty(All<growBombScript>());
        Assert.Equal("sss", SceneManager.GetActiveScene().name);

        // A larger growBombMaxSize leaves the game on the menu scene after the same kind of run,
        // unlike the sss scene above.
        Host.Menu("growBombMaxSize 12");
        Host.Arena(6);
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ScoreAreaStaysInScoreModeThreeAndIsActiveWhileThePlayerIsOnIt()
    {
        Host.Arena(0.1f);
        Assert.Empty(All<scoreAreaScript>());

        Host.Menu("scoreMode 3; worldSize 40");
        Host.Arena(0.1f);
        scoreAreaScript area = Assert.Single(All<scoreAreaScript>());
        Assert.Equal(2, area.transform.localScale.x);
        Assert.True(area.active);
        // Moving the player to x 15 takes it off the area, which must turn active false after the
        // next run.
        GameObject.Find("/Player").transform.position = new Vector3(15, 0.5f, 0);
        Host.Run(0.1f);
        Assert.False(area.active);
    }

    [Fact]
    public void ProjectileIsTripledInMassBeforeItsPushAndRises()
    {
        Host.Arena(1);
        Rigidbody projectile = GameObject.Find("/Projectile").GetComponent<Rigidbody>();
        Assert.Equal(3, projectile.mass);
        // Expected height: 0.5 + 100 × 0.02 / 3 = 0.5 + 0.667 ≈ 1.167, the rise with mass 3 being
        // a third of what mass 1 would give.
        Assert.Equal(0.5f + 100 * 0.02f / 3, projectile.transform.position.y, 0.01f);
    }
}
