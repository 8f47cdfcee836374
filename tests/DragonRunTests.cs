/*
 * Tests the dragon run on a player named "player": the constructor lays one track segment and an
 * inactive end piece, then adds dmult and dkillplayer to the player. Facts start the run with
 * level.tapf and move it with Engine steps or Level.Ride, which sends each next, deleteob(Clone)
 * or walk marker the player passes into dmult's trigger, once. Hits and enemies are driven through
 * Enter. dstart.pos reads 1 while running, 2 once the runner has died in these facts, and 3 at the
 * walk that ends the track.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level 9, the run through dragon land.
public class DragonRunTests : Level
{
    readonly dstart level;
    readonly dmult track;
    readonly dkillplayer hits;
    readonly GameObject pelvis;

    public DragonRunTests() : base("player")
    {
        pelvis = Body("Bip01 Pelvis", model);
        level = Add<dstart>("level", s =>
        {
            s.assassin = model;
            s.player = player.transform;
        });
        var segment = Body("track");
        // The next marker sits 40 units into the segment and walk 20 into the end piece; Ride
        // sends each one in once the player's z reaches it.
        Body("next", segment.transform).transform.localPosition = new Vector3(0, 0, 40);
        var end = Body("end");
        end.active = false;
        Body("walk", end.transform).transform.localPosition = new Vector3(0, 0, 20);
        track = Add<dmult>(player, m =>
        {
            m.player = player.transform;
            m.t = segment.transform;
            m.tend = end.transform;
            m.hicon = level.hicon.gameObject;
        });
        hits = Add<dkillplayer>(player, k => k.assassin = model);
    }

    /// <summary>
    /// GetField finds only a public field named player, and SetValue throws if T has none or it
    /// cannot hold the model's Transform. The enemy stands 50 units ahead, turned 180 degrees to
    /// face the runner.
    /// </summary>
    T Enemy<T>(string name) where T : MonoBehaviour
    {
        var enemy = Add<T>(name);
        typeof(T).GetField("player").SetValue(enemy, model);
        enemy.transform.position = new Vector3(0, 0, 50);
        enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
        return enemy;
    }

    [Fact]
    public void TheRunGoesFromTheTapToTheKingsWalk()
    {
        var ob = Prefab<destroy>("ob", d => d.player = player.transform).transform;
        Add<dobstacle>("spawner", o =>
        {
            // Every slot set here shares one prefab, so each spawn from them is an ob(Clone) with
            // its player set.
            o.o1 = o.o2 = o.o3 = o.o4 = o.o5 = o.o6 = o.o7 = o.o8 = o.o10 = o.o11 = o.o12 = o.o13 = o.o14 = ob;
            o.oo = Prefab<dobsestroy>("deleteob").transform;
        });
        Engine.Step();
        Assert.True(level.tap.activeSelf && Playing(model, "idle"));
        level.tapf();
        Assert.True(level.bigh.gameObject.activeSelf && !level.tap.activeSelf && Playing(model, "run"));
        Ride(1, track, "next", "deleteob(Clone)", "walk");
        Assert.Equal(15, player.transform.position.z, 0);
        Assert.Equal(3, Count("deleteob(Clone)"));
        Ride(4, track, "next", "deleteob(Clone)", "walk");
        Assert.Equal(16, dstart.speed);
        // The icon moves 5.5 for each whole 16 units of z, starting from -250; at z 80,
        // (int)(80/16) = 5 and x = -250 + 27.5 = -222.5.
        Assert.Equal(-250 + 5.5f * (int)(player.transform.position.z / 16), level.hicon.localPosition.x, 3);
        Assert.Equal(new[] { 80f, 160 }, Engine.Objects("track(Clone)").Select(t => t.transform.position.z));
        Assert.True(Engine.Objects("ob(Clone)").All(o => o.transform.position.z > player.transform.position.z - 11));
        Ride(73, track, "next", "deleteob(Clone)", "walk");
        Assert.Equal(20, dstart.speed);
        Assert.InRange(dobstacle.ono, 97, 100);
        Assert.Equal(1600, Engine.Objects("end(Clone)")[0].transform.position.z);
        // Rides in 1/60 s slices until pos leaves 1, capped at 600 slices, which is 10 seconds.
        for (int n = 0; n < 600 && dstart.pos == 1; n++) Ride(1 / 60f, track, "next", "deleteob(Clone)", "walk");
        Assert.Equal(3, dstart.pos);
        float z = player.transform.position.z;
        Assert.True(Playing(track.king, "walk"));
        // The player holds still once the walk starts, and lock goes from 0 to 9 between 2.9 and
        // 3.1 s.
        Engine.Run(2.9f);
        Assert.Equal(z, player.transform.position.z);
        Assert.Equal(0, PlayerPrefs.GetInt("lock"));
        Engine.Run(0.2f);
        Assert.Equal(9, PlayerPrefs.GetInt("lock"));
        Engine.Run(2);
        Assert.True(track.gameover.activeSelf && track.victory.activeSelf && !level.hicon.gameObject.activeSelf);
    }

    [Fact]
    public void SwipesChangeLaneWithinTheOuterOnesJumpAndAttack()
    {
        var swipes = Add<dgesture>("swipes", g =>
        {
            g.eric = model;
            g.player = player.transform;
            g.minSwipeDistance = 50;
        });
        Engine.Step();
        level.tapf();
        // Lanes are 3 apart, with -3 and 3 as the outer ones, so the second left swipe and the
        // third right swipe change nothing.
        Swipe(-200, 0);
        Swipe(-200, 0);
        Assert.Equal(-3, player.transform.position.x, 3);
        Swipe(200, 0);
        Swipe(200, 0);
        Swipe(200, 0);
        Assert.Equal(3, player.transform.position.x, 3);
        Swipe(0, 200);
        Assert.True(Playing(model, "jump"));
        Engine.Run(1);
        Swipe(0, -200);
        Assert.True(Playing(model, "attack 4"));
        Assert.Equal(new[] { swipes.j, swipes.s }, Played(swipes));
    }

    [Fact]
    public void ObstaclesCostATenthAndARollUntilTheRunnerFallsAndTheEnemiesStop()
    {
        var orc = Enemy<dorc>("orc");
        Engine.Step();
        level.tapf();
        Engine.Step();
        Assert.True(Playing(orc, "move"));
        var first = Body("ob");
        // Each ob costs 0.1 of the bar and loses its collider, so it cannot count twice; the loop
        // below keeps adding new ones until pos leaves 1.
        Enter(hits, first);
        Assert.Equal(0.9f, hits.life.fillAmount, 4);
        Assert.True(Playing(model, "roll ready") && Playing(hits.g, "sjump") && !first.GetComponent<Collider>().enabled);
        while (dstart.pos == 1) Enter(hits, Body("ob"));
        Assert.True(Playing(model, "death"));
        Engine.Run(1.05f);
        Assert.Equal(3, dstart.npos);
        Assert.True(Playing(orc, "idle"));
        Engine.Run(2);
        Assert.True(level.gameover.activeSelf && level.fallen.activeSelf && !level.bigh.gameObject.activeSelf);
    }

    [Fact]
    public void AnEnemyDiesToAnAttackingRunnerAndKillsOneThatIsNot()
    {
        var exe = Enemy<dexe>("exe");
        var spartan = Enemy<dsparta>("spartan");
        Engine.Step();
        level.tapf();
        // While attack 4 plays, att is destroyed and one blood copy appears; once run is playing,
        // a second att ends the run with pos 2.
        model.GetComponent<Animation>().Play("attack 4");
        var att = Body("att");
        Enter(exe, pelvis);
        Enter(hits, att);
        Engine.Step();
        Assert.True(att == null && Playing(exe, "run"));
        Assert.Equal(1, Count("blood(Clone)"));
        model.GetComponent<Animation>().Play("run");
        Enter(spartan, pelvis);
        Assert.True(spartan.me && Playing(spartan, "attack"));
        Enter(hits, Body("att"));
        Assert.Equal(2, dstart.pos);
        Engine.Run(1.05f);
        Assert.True(Playing(exe, "idle") && Playing(spartan, "idle"));
        Assert.Equal(0, spartan.speed);
    }

    [Fact]
    public void AMovingObstacleKillsTheRunnerAndPiecesAreCleared()
    {
        var ob = Prefab<destroy>("ob", d => d.player = player.transform).transform;
        Engine.Step();
        level.tapf();
        var near = Object.Instantiate(ob, new Vector3(0, 0, 20), Quaternion.identity);
        var far = Object.Instantiate(ob, new Vector3(0, 0, 90), Quaternion.identity);
        var marker = Object.Instantiate(Prefab<dobsestroy>("deleteob"), Vector3.zero, Quaternion.identity);
        Engine.Run(2.1f);
        Assert.True(near == null && far != null && marker != null);
        Enter(hits, Body("move"));
        Assert.Equal(2, dstart.pos);
        Assert.True(Playing(model, "death"));
        // Setting pos to 0 by hand, then two steps, removes the far obstacle and the marker that
        // outlived the run.
        dstart.pos = 0;
        Engine.Step();
        Engine.Step();
        Assert.True(far == null && marker == null);
    }
}
