/*
 * These tests check the game's behaviours end to end. Each test rebuilds the scene with
 * Example.Build, which clears the engine's static state, then drives frames through Example.Run
 * and asserts on positions, rotations, speeds and logged text. Enemies are placed by instantiating
 * the spawner's first prefab directly, bypassing the spawn timer.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's one scene, run one at a time.
public class JobTests
{
    /// <summary>
    /// The returned text holds only what this call logged, because output goes to a fresh writer
    /// each time.
    /// </summary>
    static string Run(string line)
    {
        var log = new StringWriter();
        System.Console.SetOut(log);
        Example.Run(line);
        return log.ToString();
    }

    static GameObject[] Named(string name) => Engine.live.Where(o => o.name == name).ToArray();

    /// <summary>
    /// The enemy appears at once at (0, y, z), keeping the prefab's turn toward -z.
    /// </summary>
    static GameObject Enemy(float y, float z)
    {
        var prefab = Named("spawner")[0].GetComponent<Enemyspawn>().enemy[0];
        return Object.Instantiate(prefab, new Vector3(0, y, z), prefab.transform.rotation);
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01f);
        Assert.Equal(expected.y, actual.y, 0.01f);
        Assert.Equal(expected.z, actual.z, 0.01f);
    }

    /// <summary>
    /// Rotations are compared by where they send forward and up, since q and -q are the same turn
    /// with every component negated.
    /// </summary>
    static void Near(Quaternion expected, Quaternion actual)
    {
        Near(expected * Vector3.forward, actual * Vector3.forward);
        Near(expected * Vector3.up, actual * Vector3.up);
    }

    [Theory]
    [InlineData("60 W S", 50, 0, 0, "lever")]
    [InlineData("60 S", -50, 0, 0, "lever")]
    [InlineData("60 A", 0, 50, 0, "wingy")]
    [InlineData("60 D", 0, -50, 0, "wingy")]
    [InlineData("60 LeftArrow", 0, 0, 50, "wingz")]
    [InlineData("60 RightArrow", 0, 0, -50, "wingz")]
    public void Steer(string line, float x, float y, float z, string log)
    {
        var plane = Example.Build();
        Assert.Contains(log + " working", Run(line));
        Near(Quaternion.Euler(x, y, z), plane.transform.rotation);
    }

    [Fact]
    public void Engine_ThrustsWhileSpaceIsHeldAndDropsWhenReleased()
    {
        var plane = Example.Build();
        Assert.Contains("engine working", Run("60 Space"));
        Near(new Vector3(0, 0, 10), plane.transform.position);
        // After one second the total spin is 100000 degrees; 100000 % 360 leaves 280, the same
        // turn.
        Near(Quaternion.Euler(0, 0, 100000 % 360), Named("propeller")[0].transform.rotation);
        Run("60");
        Assert.InRange(plane.transform.position.y, -5.5f, -4.5f);
    }

    [Fact]
    public void Speed_ChangesByTenOnEachPressWithShift()
    {
        var player = Example.Build().GetComponent<PlayerControllerX>();
        Run("2 LeftShift Q");
        Assert.Equal(20, player.speed);
        Run("1 LeftShift E");
        Assert.Equal(10, player.speed);
    }

    [Fact]
    public void Speed_IsClampedToZeroAndHundred()
    {
        var player = Example.Build().GetComponent<PlayerControllerX>();
        // An empty frame follows each press so the next one starts released. Ten presses from 10
        // would reach 110, so ending at 100 shows the clamp.
        var log = string.Concat(Enumerable.Range(0, 10).Select(i => Run("1 LeftShift Q") + Run("1")));
        Assert.Equal(100, player.speed);
        Assert.Contains("At Highest Speed", log);
        log = string.Concat(Enumerable.Range(0, 11).Select(i => Run("1 LeftShift E") + Run("1")));
        Assert.Equal(0, player.speed);
        Assert.Contains("At lowest Speed", log);
    }

    [Fact]
    public void Fire_LaunchesAMissileOnFAndABombOnR()
    {
        var plane = Example.Build();
        plane.transform.position = new Vector3(1, 2, 3);
        Assert.Contains("Missile launched", Run("1 F R"));
        var missile = Assert.Single(Named("missile"));
        Assert.Empty(Named("bomb"));
        Near(new Vector3(1, 2, 3), missile.transform.position);
        Near(Quaternion.Euler(90, 0, 0), missile.transform.rotation);
        Run("1");
        Assert.Contains("Bomb launched", Run("1 R"));
        Assert.Single(Named("bomb"));
    }

    [Fact]
    public void MissileHit_DestroysTheMissileAndDropsTheEnemy()
    {
        Example.Build();
        var enemy = Enemy(0, 30);
        Run("1 F");
        // The missile's radius 1 and the enemy's 3 make them touch once their centres are under 4
        // apart.
        Run("30");
        Assert.Empty(Named("missile"));
        Assert.True(enemy.GetComponent<Rigidbody>().useGravity);
        Run("120");
        Assert.DoesNotContain(enemy, Engine.live);
    }

    [Fact]
    public void BombHit_DestroysBothOnLeavingTheEnemy()
    {
        Example.Build();
        var enemy = Enemy(0, 30);
        Run("1 R");
        // After 17 frames the bomb is inside the enemy's sphere, yet both remain. They are removed
        // only once it leaves, through OnTriggerExit.
        Run("17");
        Assert.Contains(enemy, Engine.live);
        Assert.Single(Named("bomb"));
        Run("5");
        Assert.DoesNotContain(enemy, Engine.live);
        Assert.Empty(Named("bomb"));
    }

    [Fact]
    public void Projectiles_LeaveAnObjectNotTaggedEnemyAlone()
    {
        Example.Build();
        var other = Enemy(0, 30);
        other.tag = "Untagged";
        Run("1 F");
        Run("1 R");
        Run("40");
        Assert.Contains(other, Engine.live);
        Assert.False(other.GetComponent<Rigidbody>().useGravity);
        Assert.Single(Named("missile"));
        Assert.Single(Named("bomb"));
    }

    [Fact]
    public void Spawn_SendsOneEnemyPrefabAfterOneSecondThenEveryTen()
    {
        Example.Build();
        // After 59 frames the time is about 0.983 s, before the first spawn at 1 s. Three more
        // frames bring it to about 1.033 s.
        Run("59");
        Assert.DoesNotContain(Engine.live, o => o.tag == "Enemy");
        Run("3");
        var first = Assert.Single(Engine.live, o => o.tag == "Enemy");
        var position = first.transform.position;
        Assert.InRange(position.x, -30, 30);
        Assert.Equal(position.x, System.MathF.Round(position.x));
        Assert.InRange(position.y, 0.3f, 6);
        Assert.InRange(position.z, 399.5f, 400);
        // After 600 more frames the time is about 11.03 s, past the repeat at 11 s. The copy keeps
        // the prefab's name, so both enemies share it.
        Run("600");
        Assert.Equal(new[] { first.name, first.name }, Engine.live.Where(o => o.tag == "Enemy").Select(o => o.name));
    }

    [Fact]
    public void EnemyFlight_MovesAlongItsForward()
    {
        Example.Build();
        var enemy = Enemy(0, 100);
        Run("60");
        Near(new Vector3(0, 0, 90), enemy.transform.position);
    }

    [Theory]
    [InlineData(0, 451, false)]
    [InlineData(-11, 0, false)]
    [InlineData(0, -121, true)]
    public void Bounds_RemoveWhatLeavesThem(float y, float z, bool reached)
    {
        Example.Build();
        var enemy = Enemy(y, z);
        Assert.Equal(reached, Run("1").Contains("Enemy Reached"));
        Assert.DoesNotContain(enemy, Engine.live);
    }

    [Fact]
    public void Camera_StandsAboveAndBehindThePlane()
    {
        var plane = Example.Build();
        Run("60 Space A");
        // Holding A turns the plane, yet the offset stays (0, 7, -17) in world axes.
        Near(plane.transform.position + new Vector3(0, 7, -17), Named("camera")[0].transform.position);
    }

    [Fact]
    public void Spinner_TurnsAboutItsForwardAt10000DegreesPerSecond()
    {
        Example.Build();
        var enemy = Enemy(0, 100);
        Run("1");
        // One frame adds 10000/60 ≈ 166.7 degrees about the enemy's own forward, on top of its
        // 180-degree y turn.
        Near(Quaternion.Euler(0, 180, 10000 / 60f), enemy.transform.rotation);
    }

    [Fact]
    public void Blade_TurnsWithTheVerticalAxis()
    {
        Example.Build();
        var flap = Named("flap")[0];
        Run("60 W");
        // Holding W for 60 frames gives 70 degrees. Thirty frames of S take off 35, so the flap
        // turns at 70 degrees a second rather than jumping to the axis value.
        Near(Quaternion.Euler(70, 0, 0), flap.transform.rotation);
        Run("30 S");
        Near(Quaternion.Euler(35, 0, 0), flap.transform.rotation);
    }
}
