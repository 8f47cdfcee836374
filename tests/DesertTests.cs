/*
 * Drives the desert level's scripts through xUnit facts built on Level: the constructor wires
 * startdesert, attackdesert on level.can and stealthdesert onto one shared player and model. Each
 * fact feeds frames with Engine.Run or Engine.Step, sends touches, and calls the trigger handlers
 * through Enter and Exit, then asserts on clips, active flags, statics and PlayerPrefs. Spartan
 * builds a killplayerspartan sharing the player, model and the single cut image, and Intro plays
 * the opening up to the first touch. Host restores the scripts' statics for every fact, so
 * counters such as displaydesert.sno and ono start fresh each time.
 */
using UnityEngine;
using Xunit;

// Level 2, the desert temple.
public class DesertTests : Level
{
    readonly startdesert level;
    readonly attackdesert buttons;
    /// <summary>
    /// Created inactive and shared by every Spartan that Spartan builds, so a fact can read the cut
    /// prompt from whether this one object is active.
    /// </summary>
    readonly UnityEngine.UI.Image cut;

    public DesertTests()
    {
        // The init sets only the player transform and model; Add gives each unset Transform,
        // GameObject, Image, Text or AudioClip field an object of its own before Awake, which is
        // where level.can below comes from.
        level = Add<startdesert>("level", s =>
        {
            s.achilies = player.transform;
            s.stealth = model;
        });
        // Hosting attackdesert on level.can's object puts the buttons where the facts check them
        // through level.can.gameObject.
        buttons = Add<attackdesert>(level.can, a =>
        {
            a.achilles = model;
            a.achilis = player.transform;
            a.dg = Prefab<dagger>("dagger").transform;
        });
        buttons.weapon1.name = "Weapon_Scythe";
        Add<stealthdesert>(player);
        cut = new GameObject("cut") { active = false }.AddComponent<UnityEngine.UI.Image>();
    }

    /// <summary>
    /// A null activator passes through the init unchanged, and Add then treats it like any other
    /// unset field; the sword and blade facts pass a body instead.
    /// </summary>
    killplayerspartan Spartan(Transform activator = null) => Add<killplayerspartan>("SpartanKing", s =>
    {
        s.achilles = player.transform;
        s.stealth = model;
        s.activator = activator;
        s.cutimage = cut;
    });

    /// <summary>
    /// 29.6 s is the first point at which the first fact sees level.i true (it is still false at
    /// 29.4 s); the touch at (600, 300) and one step then leave the opening as that fact does.
    /// </summary>
    void Intro()
    {
        Engine.Run(29.6f);
        Engine.Touch(TouchPhase.Began, 600, 300);
        Engine.Step();
    }

    /// <summary>
    /// Each Run stops just before or just after a change so the asserts pin down its timing:
    /// level.i turns true between 29.4 and 29.6 s, and victory shows between 18.4 and 18.6 s after
    /// the closing entry.
    /// </summary>
    [Fact]
    public void TheIntroThenThreeSpecialsOpenTheGateToTheClosingScene()
    {
        var gate = Add<displaydesert>("gate");
        var specials = new[] { Add<getpower>("special"), Add<getpower>("special"), Add<getpower>("special") };
        Engine.Run(24.1f);
        Assert.True(Playing(level.cam, "c6") && player.activeSelf && !level.map.gameObject.activeSelf);
        Assert.Equal(0.5f, Time.timeScale);
        Engine.Run(5.3f);
        Assert.False(level.i);
        Assert.True(Playing(model, "idle03") && Playing(level.spartan, "diehard"));
        Engine.Run(0.2f);
        Assert.True(level.i);
        Assert.Equal(1, Time.timeScale);
        Engine.Touch(TouchPhase.Began, 600, 300);
        Engine.Step();
        Engine.Step();
        Assert.True(level.map.gameObject.activeSelf && level.can.gameObject.activeSelf && level.touch.gameObject.activeSelf);
        Assert.True(level.spartan == null && !level.cam.gameObject.activeSelf);
        // With no specials taken, entering the gate only shows tscript; the same entry after three
        // specials ends the level.
        Enter(gate, player);
        Assert.True(gate.tscript.gameObject.activeSelf);
        Exit(gate, player);
        // Each special gets both trigger directions: the player's transform meets the special's
        // body, and the special meets the player.
        foreach (var special in specials)
        {
            Enter(player.transform, special.gameObject);
            Enter(special, player);
        }
        // The colliders go off at pickup, but the specials are destroyed, and sno is checked at 3,
        // only after the next Step.
        Assert.False(specials[0].GetComponent<Collider>().enabled);
        Engine.Step();
        Assert.Equal(3, displaydesert.sno);
        Assert.True(specials[0] == null);
        Enter(gate, player);
        Engine.Step();
        Assert.False(gate.tscript.gameObject.activeSelf || level.can.gameObject.activeSelf || player.activeSelf);
        Assert.True(level.stealth2.gameObject.activeSelf && Playing(level.cam, "c7"));
        Engine.Run(18.4f);
        Assert.False(level.victory.activeSelf);
        Engine.Run(0.2f);
        Assert.True(level.gameover.activeSelf && level.victory.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("lock"));
    }

    [Fact]
    public void NearASpartanNotYetFollowingTheCutButtonShowsAndCutThroatKillsIt()
    {
        var spartan = Spartan();
        Intro();
        Enter(spartan, player);
        Assert.True(spartan.cutimage.gameObject.activeSelf && attackdesert.stab);
        Exit(spartan, player);
        Assert.False(spartan.cutimage.gameObject.activeSelf || attackdesert.stab);
        Enter(spartan, player);
        buttons.cutthroat();
        Assert.True(Playing(model, "attack_cutThroat") && buttons.weapon2.GetComponent<Collider>().enabled);
        // The kill comes through weapon1, not the weapon2 whose collider the cut enabled; the body
        // stays parented to the player until 0.55 s have passed.
        Enter(spartan, buttons.weapon1.gameObject);
        Assert.True(spartan.dead && spartan.transform.parent == player.transform);
        Assert.Equal(1, displaydesert.ono);
        Engine.Run(0.55f);
        Assert.True(Playing(spartan, "diehard") && spartan.transform.parent == null);
        Assert.False(spartan.cutimage.gameObject.activeSelf || attackdesert.stab);
        Engine.Run(5);
        Assert.True(spartan == null);
        // Clearing activator only after Add has run Awake, then stepping once, gives a Spartan
        // that follows the player instead of offering the cut.
        var follower = Spartan();
        follower.activator = null;
        Engine.Step();
        Enter(follower, player);
        Assert.True(follower.follow && !attackdesert.stab);
    }

    [Fact]
    public void ASpartanLosesOneToTheSwordOrResistsTwoToTheCrossAndDiesToADagger()
    {
        var spartan = Spartan(Body("activator").transform);
        var anim = model.GetComponent<Animation>();
        Engine.Step();
        anim.Play("attack05");
        // Each seed fixes the sword hit's outcome: seed 0 is resisted and starts the Spartan
        // following, seed 1 lands as gethit.
        Random.InitState(0);
        Enter(spartan, buttons.weapon1.gameObject);
        Assert.True(Playing(spartan, "resist") && spartan.follow);
        Random.InitState(1);
        Enter(spartan, buttons.weapon1.gameObject);
        Assert.True(Playing(spartan, "gethit"));
        anim.Play("attackcross00");
        Enter(spartan, buttons.weapon1.gameObject);
        // After one sword hit taken and one resisted, the cross hit leaves life at 9.
        Assert.Equal(9, spartan.life);
        Enter(spartan, Body("dagger"));
        Assert.True(spartan.dead && Playing(spartan, "die"));
        Assert.Equal(1, displaydesert.ono);
    }

    [Fact]
    public void ASpartansBladeHurtsDuringItsAttackUntilThePlayerDies()
    {
        var spartan = Spartan(Body("activator").transform);
        var blade = Add<killadesert>(Body("blade", spartan.transform), b => { b.spartan = spartan.transform; b.stealth = model; });
        Intro();
        Enter(blade, player);
        spartan.GetComponent<Animation>().Play("attack");
        StatesCS.attacking = true;
        // Touches before the Spartan's attack clip starts, and while StatesCS.attacking is true,
        // leave lifev at 1; only the third one takes the bar to 0.95.
        Enter(blade, player);
        StatesCS.attacking = false;
        Assert.Equal(1, startdesert.lifev);
        Enter(blade, player);
        Assert.Equal(0.95f, blade.life.fillAmount, 4);
        Assert.True(Playing(model, "gethit01"));
        // The cap of 30 stops the loop if playerdead never gets set.
        for (int n = 0; n < 30 && !startdesert.playerdead; n++)
        {
            Enter(blade, player);
            Engine.Step();
        }
        Engine.Step();
        Assert.Equal(0.5f, Time.timeScale);
        Assert.False(level.map.gameObject.activeSelf || level.can.gameObject.activeSelf || player.GetComponent<Collider>().enabled);
        Assert.True(Playing(model, "die00") && Playing(level.caminside, "dead") && Playing(spartan, "victory"));
        Assert.Equal(level.e3, Played(level)[^1]);
        Engine.Run(4.1f);
        Assert.True(level.gameover.activeSelf && level.fallen.activeSelf && Playing(spartan, "idlebattle"));
    }

    [Fact]
    public void TheTempleAndTerrainTriggersSwapTheMapAsThePlayerGoesInAndOut()
    {
        var temple = Add<hidetemple>("temple");
        var terrain = Add<hideterrain>("terrain");
        var inside = Add<hidepinside>("inside");
        var look = Add<lookatspartan>("look");
        Enter(temple, player);
        Assert.False(temple.t.GetComponent<Renderer>().enabled || temple.map.gameObject.activeSelf);
        Assert.True(temple.sm.gameObject.activeSelf);
        Engine.Run(5.1f);
        Assert.False(temple.sm.gameObject.activeSelf);
        Exit(temple, player);
        Assert.True(temple.t.GetComponent<Renderer>().enabled && temple.map.gameObject.activeSelf);
        Enter(terrain, player);
        Assert.False(terrain.map.gameObject.activeSelf || terrain.t.gameObject.activeSelf);
        Exit(terrain, player);
        Assert.True(terrain.map.gameObject.activeSelf && terrain.t.gameObject.activeSelf);
        Exit(inside, player);
        Assert.False(inside.map.gameObject.activeSelf);
        Enter(inside, player);
        Assert.True(inside.map.gameObject.activeSelf);
        var king = Body("SpartanKing");
        king.transform.position = new Vector3(5, 0, 0);
        Enter(look, king);
        // 90 degrees is the yaw from the origin, where look's new body stands, along +x toward the
        // king at (5, 0, 0).
        Assert.Equal(90, look.r.eulerAngles.y, 2);
    }
}
