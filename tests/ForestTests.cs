/*
 * Tests the werewolf forest on Level's default "Achilles" player: the constructor adds start with
 * a blood prefab and a hidden closing-scene object, then attack on level.can with a dagger prefab.
 * Wolf builds a killplayer 20 units ahead that shares the player and model. Intro plays the
 * opening up to the touch, and Slash presses the sword, sends weapon1 into a wolf and waits out
 * the clip. Facts check the buttons' timing, the wolf's life and display.ono, the claws' damage,
 * and the whole path from intro to closing scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level 1, the werewolf forest.
public class ForestTests : Level
{
    readonly start level;
    readonly attack buttons;

    public ForestTests()
    {
        level = Add<start>("level", s =>
        {
            s.bigachilies = player.transform;
            s.achilies = model;
            s.blood = Prefab<killblood>("blood").transform;
            s.cs = Add<cloosingscene>("cs").transform;
        });
        // Kept inactive from the start of each fact.
        level.cs.gameObject.active = false;
        buttons = Add<attack>(level.can, a =>
        {
            a.achilles = model;
            a.achilis = player.transform;
            a.dg = Prefab<dagger>("dagger").transform;
        });
        buttons.weapon1.name = "Weapon_Scythe";
    }

    /// <summary>
    /// Each wolf starts at z 20; after the intro the first fact expects every wolf to have run
    /// below z 18.
    /// </summary>
    killplayer Wolf(Transform activator = null) => Add<killplayer>("WEREWOLF", w =>
    {
        w.achilles = player.transform;
        w.stealth = model;
        w.activator = activator;
        w.transform.position = new Vector3(0, 0, 20);
    });

    /// <summary>
    /// 11.8 s is the first point at which the first fact sees level.i true (it is false at 11.6 s);
    /// the touch and one step then leave the opening as that fact does.
    /// </summary>
    void Intro()
    {
        Engine.Run(11.8f);
        Engine.Touch(TouchPhase.Began, 600, 300);
        Engine.Step();
    }

    /// <summary>
    /// The 1.1 s wait outlasts the sword clip, which the sword fact shows ending between 0.95 and
    /// 1.05 s, so the next press starts a fresh attack.
    /// </summary>
    void Slash(killplayer wolf)
    {
        buttons.onClick();
        Enter(wolf, buttons.weapon1.gameObject);
        Engine.Run(1.1f);
    }

    [Fact]
    public void TheIntroKillThenSevenWerewolvesOpenTheGateToTheClosingScene()
    {
        var wolves = Enumerable.Range(0, 7).Select(n => Wolf(level.w1)).ToArray();
        var gate = Add<display>("gate");
        Engine.Run(11.6f);
        Assert.True(level.wolf != null && !level.i);
        Engine.Run(0.2f);
        Assert.True(level.wolf == null && level.i);
        Assert.Equal(1, Count("blood(Clone)"));
        Engine.Run(1);
        Assert.Equal(0, Count("blood(Clone)"));
        Assert.True(Playing(model, "idle03"));
        Assert.False(level.can.gameObject.activeSelf);
        Engine.Touch(TouchPhase.Began, 600, 300);
        Engine.Run(0.5f);
        Assert.True(level.map.gameObject.activeSelf && level.can.gameObject.activeSelf && level.touch.gameObject.activeSelf);
        Assert.True(level.w1 == null && level.w2 == null && Playing(level.w3, "idle"));
        Assert.True(wolves.All(w => Playing(w, "run") && w.transform.position.z < 18));
        Enter(gate, player);
        Assert.True(gate.tscript.gameObject.activeSelf);
        Exit(gate, player);
        // Single requires exactly one dagger copy at each throw; 0.6 s falls inside the 0.55 to
        // 0.65 s window in which the dagger fact sees a throw appear.
        foreach (var wolf in wolves.Take(3))
        {
            buttons.dagger();
            Engine.Run(0.6f);
            Enter(wolf, Engine.Objects("dagger(Clone)").Single());
            Engine.Run(0.5f);
        }
        // The other four die to slashes, repeated until the wolf object reads as destroyed.
        foreach (var wolf in wolves.Skip(3))
            while (wolf != null) Slash(wolf);
        Assert.Equal(7, display.ono);
        Enter(gate, player);
        Engine.Step();
        Assert.False(gate.tscript.gameObject.activeSelf || level.can.gameObject.activeSelf || player.activeSelf);
        var cs = level.cs.GetComponent<cloosingscene>();
        // gameover shows between 23.4 and 23.6 s after the gate, with lock stored as 2 and
        // cloosingscene.i as 1.
        Engine.Run(23.4f);
        Assert.False(cs.gameover.activeSelf);
        Engine.Run(0.2f);
        Assert.True(cs.gameover.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("lock"));
        Assert.Equal(1, cloosingscene.i);
    }

    [Fact]
    public void TheSwordButtonAttacksUntilItsClipEnds()
    {
        Intro();
        buttons.onClick();
        buttons.onClick();
        Assert.True(Playing(model, "attack06") && StatesCS.attacking);
        Assert.True(buttons.weapon1.GetComponent<Collider>().enabled && buttons.weapon2.GetComponent<Collider>().enabled);
        // Two presses record s1 once: the second press, made during the attack, adds no sound.
        Assert.Equal(new[] { buttons.s1 }, Played(buttons));
        Engine.Run(0.95f);
        Assert.True(StatesCS.attacking);
        Engine.Run(0.1f);
        Assert.True(Playing(model, "idle03"));
        Assert.False(StatesCS.attacking || buttons.weapon1.GetComponent<Collider>().enabled || buttons.weapon2.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void TheOneHitNeedsAFullBarThatRefillsEachFrame()
    {
        Intro();
        buttons.onehit();
        Assert.True(Playing(model, "attackcross00"));
        Engine.Run(1);
        Assert.Equal(0.18f, buttons.onehitimage.fillAmount, 3);
        buttons.onehit();
        Assert.False(StatesCS.attacking);
        int frames = Engine.frameCount;
        // If Run(1) is 60 frames, as Ride's seconds * 60 assumes, 0.18 after 60 frames is 0.003 a
        // frame; the remaining 0.82 then takes 273.3 frames, crossed on frame 274.
        Engine.RunUntil(() => buttons.onehitimagefillvalue >= 1, 10);
        Assert.Equal(274, Engine.frameCount - frames);
        buttons.onehit();
        Assert.True(Playing(model, "attackcross00") && StatesCS.attacking);
    }

    [Fact]
    public void TheDaggerCountsDownAndIsThrownAMomentLater()
    {
        Intro();
        for (int n = 2; n >= 0; n--)
        {
            buttons.dagger();
            // The counter text reads 2, 1, 0 over the three presses, and each copy appears between
            // 0.55 and 0.65 s after its press.
            Assert.Equal("" + n, buttons.dnot.text);
            Engine.Run(0.55f);
            Assert.Equal(2 - n, Count("dagger(Clone)"));
            Engine.Run(0.1f);
            Assert.Equal(3 - n, Count("dagger(Clone)"));
        }
        Assert.Equal(0, buttons.dnoi.color.a);
        // With the counter at 0 and its image faded out, a fourth press throws nothing, so three
        // copies remain.
        buttons.dagger();
        Engine.Run(1);
        Assert.Equal(3, Count("dagger(Clone)"));
        Assert.True(Engine.Objects("dagger(Clone)")[0].transform.position.z > 90);
        Engine.Run(3);
        Assert.Equal(0, Count("dagger(Clone)"));
    }

    [Fact]
    public void AWerewolfTakesOneFromTheSwordTwoFromTheCrossAndDiesToADagger()
    {
        var wolf = Wolf();
        var look = Add<lookatwerewolf>("look");
        Engine.Step();
        Enter(look, wolf.gameObject);
        Engine.Step();
        Assert.True(look == null);
        var anim = model.GetComponent<Animation>();
        // Each clip is set playing before weapon1 meets the wolf, idle03 included; together these
        // six hits leave life at 14.
        foreach (var clip in new[] { "attack04", "attack05", "attack06", "attack07", "attackcross00", "idle03" })
        {
            anim.Play(clip);
            Enter(wolf, buttons.weapon1.gameObject);
        }
        Assert.Equal(14, wolf.life);
        Assert.True(Playing(wolf, "getHitMedium"));
        Engine.Run(1);
        Assert.True(Playing(wolf, "claws2HitCombo"));
        Enter(wolf, Body("dagger"));
        Assert.True(wolf.dead && Playing(wolf, "die"));
        Assert.Equal(1, display.ono);
        Engine.Run(5);
        Assert.True(wolf == null);
    }

    [Fact]
    public void AClawHitsOnlyDuringTheComboAndNotWhileThePlayerAttacks()
    {
        var wolf = Wolf();
        var claw = Add<stealth>(Body("claw", wolf.transform), c => c.wolf = wolf.transform);
        var claws = Add<killachilies>(Body("claws", wolf.transform), c => c.wolf = wolf.transform);
        Engine.Step();
        Enter(claw, player);
        Enter(claws, player);
        Enter(wolf, player);
        Assert.True(Playing(wolf, "claws2HitCombo"));
        StatesCS.attacking = true;
        Enter(claw, player);
        StatesCS.attacking = false;
        // While StatesCS.attacking is true the claw does nothing, so lifev stays 1; once it is
        // cleared, the claw takes 0.05 of the bar and the claws take 0.005.
        Assert.Equal(1, claw.lifev);
        Enter(claw, player);
        Enter(claws, player);
        Assert.Equal(0.95f, claw.life.fillAmount, 4);
        Assert.Equal(0.995f, claws.life.fillAmount, 4);
        Assert.True(Playing(claw.st, "gethit01"));
    }

    [Fact]
    public void AtLifeZeroThePlayerDiesAndTheWerewolvesRoarAndStand()
    {
        var wolf = Wolf();
        var claw = Add<stealth>(Body("claw", wolf.transform), c => { c.wolf = wolf.transform; c.st = model; });
        Intro();
        Enter(wolf, player);
        // Up to 30 claw hits a frame apart, stopping once playerdead is set.
        for (int n = 0; n < 30 && !start.playerdead; n++)
        {
            Enter(claw, player);
            Engine.Step();
        }
        Engine.Step();
        Assert.Equal(0.5f, Time.timeScale);
        Assert.False(level.map.gameObject.activeSelf || level.can.gameObject.activeSelf || level.touch.gameObject.activeSelf);
        Assert.False(player.GetComponent<Collider>().enabled);
        Assert.True(Playing(model, "die00") && Playing(level.caminside, "dead") && Playing(wolf, "roar"));
        Engine.Run(3.9f);
        Assert.False(level.gameover.activeSelf);
        Engine.Run(0.2f);
        Assert.True(level.gameover.activeSelf && level.fallen.activeSelf && Playing(wolf, "idle"));
    }
}
