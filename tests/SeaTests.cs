/*
 * Xunit tests for the sea level, run against the simulated engine through helpers inherited from
 * Level. Each test gets a fresh instance, so the constructor rebuilds a startwater level wired to
 * the player and the model, plus a stealthwater component on the level's boat. The tests then
 * advance time with Engine.Step and Engine.Run and feed collisions with Enter and Stay. The four
 * tests cover daggers killing archers until the gate opens, terrain wearing down the boat, arrow
 * hits, and the hull levelling itself.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level 3, the sea.
public class SeaTests : Level
{
    readonly startwater level;
    readonly stealthwater boat;

    public SeaTests()
    {
        // The level is shared by every test, and the boat component is attached to the object the
        // level exposes as its boat.
        level = Add<startwater>("level", s =>
        {
            s.achilies = player.transform;
            s.stealth = model;
        });
        boat = Add<stealthwater>(level.boat);
    }

    [Fact]
    public void DaggersKillNineteenArchersAndTheGateOpens()
    {
        var buttons = Add<attackwater>(level.can, a =>
        {
            a.stealth = model;
            a.dg = Prefab<daggerwater>("dagger").transform;
        });
        // Daggers are expected to spawn exactly at this hand position, which the loop checks for
        // each dagger.
        buttons.hand.position = new Vector3(1, 2, 3);
        var gate = Add<displaywater>("gate");
        var archers = Enumerable.Range(0, 19).Select(n => Add<orchit>("hit")).ToArray();
        Engine.Step();
        Enter(gate, player);
        Assert.True(gate.tscript.gameObject.activeSelf);
        // The gate object shown on first entry is hidden again within five seconds.
        Engine.Run(5);
        Assert.False(gate.tscript.gameObject.activeSelf);
        foreach (var hit in archers)
        {
            buttons.dagger();
            Assert.True(Playing(model, "attack03"));
            // A dagger must not exist 0.55 s after the attack starts but must exist by 0.6 s,
            // which pins its spawn delay between those two times.
            Engine.Run(0.55f);
            Assert.Equal(0, Count("dagger(Clone)"));
            Engine.Run(0.05f);
            var dagger = Engine.Objects("dagger(Clone)").Single();
            Assert.Equal(new Vector3(1, 2, 3), dagger.transform.position);
            Enter(hit, dagger);
            Assert.True(Playing(hit.archer, "die"));
            Engine.Step();
            // After one step both the dagger and the archer's collider are destroyed, so the same
            // hit cannot be counted twice.
            Assert.True(dagger == null && hit.GetComponent<Collider>() == null);
        }
        // The static counter goes up once per archer, giving 19 here.
        Assert.Equal(19, startwater.ono);
        Engine.Run(3);
        Assert.True(archers.All(hit => hit.archer == null));
        Enter(gate, player);
        Engine.Step();
        Assert.True(Playing(level.ld, "s1leftdoor") && Playing(level.rd, "s1doorright"));
        Assert.False(level.map.gameObject.activeSelf || level.can.gameObject.activeSelf || level.touch.gameObject.activeSelf);
        // Beating this level sets the saved lock value to 4.
        Assert.Equal(4, PlayerPrefs.GetInt("lock"));
        Engine.Run(1.9f);
        // Victory appears after 1.9 s but before 2.1 s.
        Assert.False(level.victory.activeSelf);
        Engine.Run(0.2f);
        Assert.True(level.gameover.activeSelf && level.victory.activeSelf);
    }

    [Fact]
    public void TerrainShakesTheCameraAndWearsTheBoatUntilItDrowns()
    {
        var terrain = Body("terrain");
        Engine.Step();
        Enter(boat, terrain);
        Assert.True(Playing(boat.cam, "shake"));
        Assert.Equal(new[] { boat.s1 }, Played(boat));
        Stay(boat, terrain);
        // After the first contact frame the boat's life bar reads 0.998.
        Assert.Equal(0.998f, boat.life.fillAmount, 4);
        // The 1100-step cap only bounds the loop; it ends as soon as the static boatover flag is
        // set.
        for (int n = 0; n < 1100 && !startwater.boatover; n++)
        {
            Stay(boat, terrain);
            Engine.Step();
        }
        Engine.Step();
        Assert.True(Playing(level.boat, "drown"));
        Assert.Equal(level.drown, Played(level).Single());
        Assert.False(level.map.gameObject.activeSelf || level.can.gameObject.activeSelf || player.GetComponent<Collider>().enabled);
        Engine.Run(2.1f);
        Assert.True(level.gameover.activeSelf && level.fallen.activeSelf);
    }

    [Fact]
    public void AnArrowSplashesOnTheWaterThudsOnTheBoatAndGoesAfterSixSeconds()
    {
        var prefab = Prefab<arrow>("arrow", a => a.arrowrender = Body("render", a.transform).transform);
        // The head is placed behind the arrow so it flies toward negative z, and one step carries
        // it past z = -2.
        prefab.head.position = new Vector3(0, 0, -10);
        var shot = Object.Instantiate(prefab, new Vector3(0, 5, 0), Quaternion.identity);
        var other = Object.Instantiate(prefab, new Vector3(0, 5, 0), Quaternion.identity);
        Engine.Step();
        Assert.True(shot.transform.position.z < -2);
        Enter(shot, Body("Nighttime Simple Water"));
        Assert.Equal(1, Count("splash(Clone)"));
        Assert.Equal(new[] { prefab.splashsound }, Played(shot));
        Assert.False(shot.arrowrender.GetComponent<Renderer>().enabled);
        Assert.True(other.arrowrender.GetComponent<Renderer>().enabled);
        var at = shot.transform.position;
        Engine.Step();
        // Once the arrow splashes it stops moving.
        Assert.Equal(at, shot.transform.position);
        Enter(other, Body("boat"));
        Assert.Equal(new[] { prefab.hitsoundboat }, Played(other));
        // Both arrows still exist at 5.8 s and are gone by 6 s.
        Engine.Run(5.8f);
        Assert.Equal(2, Count("arrow(Clone)"));
        Engine.Run(0.2f);
        Assert.Equal(0, Count("arrow(Clone)"));
    }

    [Fact]
    public void UntouchedTheBoatLevelsItself()
    {
        var hull = Add<rotateboat>("hull");
        hull.transform.localRotation = Quaternion.Euler(300, 20, 0);
        // The touch holds the hull still for 100 steps, and the next step must not jump it away
        // from 300.
        Engine.Touch(TouchPhase.Began, 1, 1);
        Engine.Step(100);
        Assert.Equal(300, hull.transform.eulerAngles.x, 2);
        Engine.Step();
        Assert.True(hull.transform.eulerAngles.x > 299);
        Engine.Run(10);
        Vector3 e = hull.transform.eulerAngles;
        Assert.True(e.y < 0.01f || e.y > 359.99f);
        // Within ten seconds the hull settles at x 270 with yaw back near 0.
        Assert.Equal(270, e.x, 0);
    }
}
