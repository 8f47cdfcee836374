/*
 * Tests the horse ride on a player named "player" that carries a horse body; the rider model's
 * pelvis is the collider that wood and arrows meet. The constructor lays one track segment and an
 * inactive last piece holding walk and down markers, then adds mult to the player. Ride feeds mult
 * those markers and the deleteob copies as the player passes them, and Spawner fills an obstacle
 * script with ob, archers and deleteob prefabs. starthorse.pos reads 1 while riding, 2 after a
 * fall and 3 once the walk to the gate starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level 5, the horse ride.
public class HorseTests : Level
{
    readonly starthorse level;
    readonly mult track;
    readonly Transform horse, pelvis;

    public HorseTests() : base("player")
    {
        horse = Body("horse", player.transform).transform;
        pelvis = Body("Bip01 Pelvis", model).transform;
        level = Add<starthorse>("level", s =>
        {
            s.player = player.transform;
            s.assassin = model;
            s.horse = horse;
        });
        var segment = Body("track");
        segment.transform.position = new Vector3(-250, 0, 0);
        // Local (250, 0, 250) under a segment at x -250 puts the next marker at world (0, 0, 250),
        // on the player's line.
        Body("next", segment.transform).transform.localPosition = new Vector3(250, 0, 250);
        var last = Body("last");
        last.active = false;
        Body("walk", last.transform).transform.localPosition = new Vector3(250, 0, 300);
        Body("down", last.transform).transform.localPosition = new Vector3(250, 0, 320);
        track = Add<mult>(player, m =>
        {
            m.player = player.transform;
            m.assassin = model;
            m.horse = horse;
            m.t = segment.transform;
            m.lt = last.transform;
        });
    }

    obstacle Spawner()
    {
        var ob = Prefab<obdestroy>("ob", o => o.player = player.transform).transform;
        return Add<obstacle>("spawner", s =>
        {
            // Every spawn is then an ob, archers or deleteob copy, and the facts count them by
            // name.
            s.o1 = s.o2 = s.o3 = s.o4 = s.o5 = s.o6 = s.o8 = ob;
            s.o7 = Prefab<orcdestroyer>("archers", o => o.player = player.transform).transform;
            s.oo = Prefab<killerain>("deleteob").transform;
        });
    }

    /// <summary>
    /// The markers include down, so mult also meets the last piece's down marker.
    /// </summary>
    void Ride(float seconds) => Ride(seconds, track, "next", "deleteob(Clone)", "walk", "down");

    [Fact]
    public void TheRideGoesFromTheTapToTheGate()
    {
        Spawner();
        Engine.Step();
        Assert.True(level.tap.activeSelf);
        level.tapf();
        Assert.False(level.tap.activeSelf);
        Assert.True(Playing(horse, "horse_galloping") && Playing(model, "H_Warlock_Riding_Galloping_Horse"));
        // One second reaches z 30 with three deleteob copies placed; at 5 s three copies are still
        // ahead of the player.
        Ride(1);
        Assert.Equal(30, player.transform.position.z, 0);
        Assert.Equal(3, Count("deleteob(Clone)"));
        Ride(4);
        Assert.True(Engine.Objects("deleteob(Clone)").Count(d => d.transform.position.z > player.transform.position.z) == 3);
        Assert.True(Engine.Objects("ob(Clone)").All(o => o.transform.position.z > player.transform.position.z - 11));
        Assert.Equal(new[] { 500f }, Engine.Objects("track(Clone)").Select(t => t.transform.position.z));
        // By 10 s the first segment is hidden and copies stand at 500 and 1000; by 60 s the last
        // piece shows at z 1500.
        Ride(5);
        Assert.False(track.t.gameObject.activeSelf);
        Assert.Equal(new[] { 500f, 1000 }, Engine.Objects("track(Clone)").Select(t => t.transform.position.z));
        Ride(50);
        Assert.True(track.lt.gameObject.activeSelf);
        Assert.Equal(1500, track.lt.position.z);
        // At 61 s pos turns 3 and rider and horse both walk; 5 s later speed is 0, the dismount
        // and door play, and lock is stored as 6.
        Ride(1);
        Assert.Equal(3, starthorse.pos);
        Assert.True(Playing(model, "H_Warlock_Riding_Walkig_Horse") && Playing(horse, "horse_walk"));
        Ride(5);
        Assert.Equal(0, starthorse.speed);
        Assert.True(Playing(model, "H_Warlock_Dismounting") && Playing(track.d1, "leftdoor") && track.spartan.gameObject.activeSelf);
        Assert.Equal(6, PlayerPrefs.GetInt("lock"));
        Engine.Run(5);
        Assert.True(track.gameover.activeSelf && track.victory.activeSelf);
    }

    [Fact]
    public void SwipesChangeLaneWithinTheOuterOnesJumpAndDuck()
    {
        var swipes = Add<gesturedetection2>("swipes", g =>
        {
            g.eric = model;
            g.horse = horse;
            g.player = player.transform;
            g.minSwipeDistance = 50;
        });
        Engine.Step();
        level.tapf();
        Swipe(-200, 0);
        // Lanes are 6 apart, with -6 and 6 as the outer ones, so a swipe past an edge leaves x
        // unchanged.
        Assert.Equal(-6, player.transform.position.x, 3);
        Swipe(-200, 0);
        Assert.Equal(-6, player.transform.position.x, 3);
        Swipe(200, 0);
        Swipe(200, 0);
        Swipe(200, 0);
        Assert.Equal(6, player.transform.position.x, 3);
        Assert.Equal(1, gesturedetection2.p);
        // Seeding Random before the up swipe makes any random choice the jump makes the same on
        // every run.
        Random.InitState(0);
        Swipe(0, 200);
        Assert.True(Playing(horse, "horse_jump") && Playing(swipes.horseouter, "jump") && Playing(model, "H_Warlock_Jumping_on_Horse"));
        Assert.Equal(1, Time.timeScale);
        Engine.Run(1);
        // The down swipe plays H_Warlock_death_with_Horse, the clip the wood and arrow facts treat
        // as ducking, and galloping resumes within 1 s.
        Swipe(0, -200);
        Assert.True(Playing(model, "H_Warlock_death_with_Horse"));
        Engine.Run(1);
        Assert.True(Playing(model, "H_Warlock_Riding_Galloping_Horse"));
    }

    [Fact]
    public void TheHorseRunningIntoAnObstacleEndsTheRide()
    {
        var legs = Add<killhorse>(horse, k => { k.assassin = model; k.horse = horse; });
        Engine.Step();
        level.tapf();
        Ride(1);
        Enter(legs, Body("ob"));
        Assert.Equal(2, starthorse.pos);
        Assert.True(Playing(horse, "horse_running_death") && Playing(model, "H_Warlock_death_with_Horse"));
        float z = player.transform.position.z;
        // The player stays at that z through 1.9 s, and fallen shows by 2.1 s.
        Engine.Run(1.9f);
        Assert.Equal(z, player.transform.position.z);
        Assert.False(level.fallen.activeSelf);
        Engine.Run(0.2f);
        Assert.True(level.gameover.activeSelf && level.fallen.activeSelf);
    }

    [Fact]
    public void WoodFellsTheRiderUnlessHeDucks()
    {
        var rider = Add<killassassinhorse>(pelvis, k => { k.assassin = model; k.horse = horse; });
        Engine.Step();
        level.tapf();
        // While the ducking clip plays, the wood passes with pos still 1; while galloping, a
        // second wood ends the ride, slows time to 0.2 and loses its collider.
        model.GetComponent<Animation>().Play("H_Warlock_death_with_Horse");
        Enter(rider, Body("obwood"));
        Assert.Equal(1, starthorse.pos);
        model.GetComponent<Animation>().Play("H_Warlock_Riding_Galloping_Horse");
        var wood = Body("obwood");
        Enter(rider, wood);
        Assert.Equal(2, starthorse.pos);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.False(wood.GetComponent<Collider>().enabled);
        Assert.True(Playing(model, "H_Warlock_Getting_Hit") && Playing(rider.cam, "roundhorse") && Playing(horse, "horse_Idle"));
        Engine.Run(5);
        Assert.True(Playing(model, "H_Warlock_Death"));
        Engine.Run(5.1f);
        Assert.True(level.gameover.activeSelf && level.fallen.activeSelf);
    }

    [Fact]
    public void TheArchersShootThreeArrowsThatFellARiderNotDucking()
    {
        var arrow = Add<elven>("arrow", e => { e.assassin = pelvis; e.assassinman = model; e.player = player.transform; e.horse = horse; });
        arrow.gameObject.active = false;
        arrow.transform.position = new Vector3(0, 0, 100);
        var archer = Add<archerhorse>("archer", a => { a.aa = 1; a.arrow = arrow.transform; });
        Engine.Step();
        level.tapf();
        Engine.Run(1.1f);
        Assert.True(Playing(archer, "attack"));
        // The first arrow appears between 2.45 and 2.55 s after the tap, and by 7.65 s three are
        // out with three sounds recorded.
        Engine.Run(1.35f);
        Assert.Equal(0, Count("arrow(Clone)"));
        Engine.Run(0.1f);
        Assert.Equal(1, Count("arrow(Clone)"));
        Engine.Run(5.1f);
        Assert.Equal(3, Count("arrow(Clone)"));
        Assert.Equal(3, Played(archer).Count);
        var shots = Engine.Objects("arrow(Clone)");
        Assert.True(shots.All(s => s.transform.parent == player.transform));
        model.GetComponent<Animation>().Play("H_Warlock_death_with_Horse");
        // An arrow meeting the pelvis during the ducking clip leaves pos at 1; one meeting it
        // while galloping sets pos to 2 and is reparented to the pelvis.
        Enter(shots[0].transform, pelvis.gameObject);
        Assert.Equal(1, starthorse.pos);
        model.GetComponent<Animation>().Play("H_Warlock_Riding_Galloping_Horse");
        Enter(shots[1].transform, pelvis.gameObject);
        Assert.Equal(2, starthorse.pos);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(shots[1].transform.parent == pelvis && Playing(model, "H_Warlock_Getting_Hit"));
    }

    [Fact]
    public void PiecesBehindThePlayerAreClearedAndAllOfThemWhenTheRideIsReadied()
    {
        var spawner = Spawner();
        Engine.Step();
        level.tapf();
        Engine.Run(0.1f);
        Assert.Equal(3, Count("deleteob(Clone)"));
        var pieces = Engine.Objects("ob(Clone)").Concat(Engine.Objects("archers(Clone)")).ToArray();
        Assert.NotEmpty(pieces);
        // With the player at z 150, pieces behind z 140, 10 units back, are expected gone within
        // 0.5 s and the rest kept.
        player.transform.position = new Vector3(0, 0, 150);
        Engine.Run(0.5f);
        Assert.True(pieces.All(p => (p == null) == (p.transform.position.z < 140)));
        obstacle.arrow = false;
        // An archers copy 50 units behind the player is removed and sets obstacle.arrow.
        var archers = Object.Instantiate(spawner.o7, new Vector3(0, 0, 100), Quaternion.identity);
        Engine.Run(0.5f);
        Assert.True(archers == null && obstacle.arrow);
        // With pos set to 0 by hand, two steps remove every ob, deleteob and archers copy.
        starthorse.pos = 0;
        Engine.Step();
        Engine.Step();
        Assert.Equal(0, Count("ob(Clone)") + Count("deleteob(Clone)") + Count("archers(Clone)"));
    }
}
