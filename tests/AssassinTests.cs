using System.Linq;
using UnityEngine;
using Xunit;

// Level 4, the assassins' hall.
public class AssassinTests : Level
{
    readonly startassassin level;
    readonly attackassassin buttons;
    readonly GameObject stop, sword;

    public AssassinTests() : base("Bip01 Pelvis")
    {
        // sword is the weapon the buttons swing and what the tests push into enemies; stop is what
        // they push into doors.
        stop = Body("stop", player.transform);
        sword = Body("sword", model);
        level = Add<startassassin>("level", s => s.assassin = model);
        buttons = Add<attackassassin>(level.can, a =>
        {
            a.achilles = model;
            a.weapon1 = sword.transform;
            a.camaxis = level.camaxis;
        });
    }

    /// <summary>
    /// The CapsuleCollider is added so the third-strike fact can see it switched off when the
    /// assassin dies.
    /// </summary>
    killassassin Assassin(Transform activator = null) => Add<killassassin>("assassin", a =>
    {
        a.achilles = player.transform;
        a.stealth = model;
        a.activator = activator;
        a.transform.position = new Vector3(0, 0, 20);
        a.gameObject.AddComponent<CapsuleCollider>();
    });

    executionar Executioner(float life) => Add<executionar>("executioner", e =>
    {
        e.achilles = player.transform;
        e.stealth = model;
        e.life = life;
        e.transform.position = new Vector3(0, 0, 20);
        // A 0.8 s, play-once hit 1 lets the block-or-hit fact see the answering combo 1.1 s later.
        e.GetComponent<Animation>()["hit 1"].length = 0.8f;
        e.GetComponent<Animation>()["hit 1"].wrapMode = WrapMode.Once;
    });

    // The duck, then the finishing attack3 once time runs at its pace again.
    void Duck()
    {
        buttons.duck();
        // Duck slows time for 2 s of frames, as the button fact shows, so 2.5 s leaves half a
        // second at full pace.
        Engine.Run(2.5f);
    }

    [Fact]
    public void TheHallsAssassinsFallTheDoorOpensAndTheExecutionerDies()
    {
        var activator = Body("activator");
        var assassins = new[] { Assassin(activator.transform), Assassin(activator.transform) };
        var door = Add<opendoor>("door", d => d.ono = 2);
        var exe = Executioner(5);
        var entrance = Add<villain>(player, v =>
        {
            v.v = exe.transform;
            v.stealth = model;
            v.can = level.can.gameObject;
            v.touch = level.touch.gameObject;
        });
        // The first frame runs every Start; after it the camera axis must be playing round.
        Engine.Step();
        Assert.True(Playing(level.camaxis, "round"));
        // Crouching must begin between 4.9 and 5.1 s in: it is absent at 4.9 s and, with the
        // camera's up, present at 5.1 s.
        Engine.Run(4.9f);
        Assert.False(Playing(model, "Warlock_Crouching"));
        Engine.Run(0.2f);
        Assert.True(Playing(model, "Warlock_Crouching") && Playing(level.camaxis, "up"));
        Engine.Run(1);
        Assert.True(Playing(model, "idle1"));
        // Within 0.1 s of the activator's destruction, both assassins must be running and have
        // left z 20.
        Object.Destroy(activator);
        Engine.Run(0.1f);
        Assert.True(assassins.All(a => Playing(a, "run") && a.transform.position.z < 20));
        // With no assassin down, the door (ono 2) only shows its message t; once both have fallen
        // and startassassin.ono is 2, the same entry hides t and plays both door halves.
        Enter(door, stop);
        Assert.True(door.t.activeSelf);
        Exit(door, stop);
        foreach (var a in assassins)
        {
            Duck();
            Enter(a, sword);
            Engine.Run(1);
            Assert.True(a.dead && Playing(a, "diehard"));
        }
        Assert.Equal(2, startassassin.ono);
        Enter(door, stop);
        Assert.False(door.t.activeSelf);
        Assert.True(Playing(door.left, "leftdoor") && Playing(door.right, "rightdoor"));
        // Entering the cutscene trigger hides the controls and zooms; 1.6 s on, the executioner
        // jump-rolls, and 4.5 s later it follows on foot with the controls back.
        Enter(entrance, Body("cutscene"));
        Assert.False(level.can.gameObject.activeSelf);
        Assert.True(Playing(entrance.cam, "zoom"));
        Engine.Run(1.6f);
        Assert.True(Playing(exe, "jump roll"));
        Engine.Run(4.5f);
        Assert.True(executionar.follow && level.can.gameObject.activeSelf && Playing(exe, "walk"));
        Engine.Run(0.5f);
        Assert.True(exe.transform.position.z < 24);
        Duck();
        Enter(exe, sword);
        Assert.True(exe.dead && Playing(exe, "death"));
        Engine.Step();
        Assert.True(Playing(model, "idle1") && Playing(level.camaxis, "round"));
        Assert.False(level.can.gameObject.activeSelf || level.touch.gameObject.activeSelf);
        // Killing the executioner must save 5 under "lock"; the win screens come about 2 s later,
        // and 2.1 s leaves a margin.
        Assert.Equal(5, PlayerPrefs.GetInt("lock"));
        Engine.Run(2.1f);
        Assert.True(level.gameover.activeSelf && level.victory.activeSelf);
    }

    [Fact]
    public void TheButtonsSlashStrikeAndDuckInSlowTime()
    {
        Engine.Touch(TouchPhase.Began, 1, 1);
        Engine.Step();
        buttons.onClick();
        Assert.True(Playing(model, "attack2") && buttons.trail.activeSelf && StatesCS.attacking);
        // 1.1 s is enough for the slash to end, with the trail hidden and the attacking flag
        // cleared.
        Engine.Run(1.1f);
        Assert.False(buttons.trail.activeSelf || StatesCS.attacking);
        buttons.onehit();
        Assert.True(Playing(model, "attackbig"));
        // The strike empties its fill value.
        Assert.Equal(0, buttons.onehitimagefillvalue);
        Engine.Run(1.1f);
        buttons.duck();
        Assert.Equal("3", buttons.dnot.text);
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(Playing(model, "duck") && Playing(level.camaxis, "camround2"));
        // Run counts frames of unscaled time while deltaTime is scaled, so 1.9 s of frames is
        // about 0.57 s of game time at 0.3: still slow. At 2.0 s, which is 0.6 s of game time, the
        // scale is back to 1.
        Engine.Run(1.9f);
        Assert.Equal(0.3f, Time.timeScale);
        Engine.Run(0.1f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AnAssassinParriesOrLosesOneToTheSlashTwoToTheStrikeAndDiesToTheThird()
    {
        var a = Assassin(Body("activator").transform);
        var anim = model.GetComponent<Animation>();
        Engine.Step();
        // The model's animation is set directly, as the buttons would set it; the first slash is
        // parried, the assassin starts following and one theepori copy appears.
        anim.Play("attack2");
        Enter(a, sword);
        Assert.True(Playing(a, "resist") && a.follow);
        Assert.Equal(1, Count("theepori(Clone)"));
        // With seed 1, the random draw on the next slash gives gethit rather than a parry.
        Random.InitState(1);
        Enter(a, sword);
        Assert.True(Playing(a, "gethit"));
        anim.Play("attackbig");
        Enter(a, sword);
        // 12 left and a bar at 0.8 fit a full bar of 15, less 1 for the slash and 2 for the
        // strike: 12/15 = 0.8.
        Assert.Equal(12, a.life);
        Assert.Equal(0.8f, a.lifecv.localScale.y, 4);
        anim.Play("attack3");
        Enter(a, sword);
        // attack3 kills within 0.35 s: the assassin is dead, its collider is off and the level's
        // count is 1.
        Engine.Run(0.35f);
        Assert.True(a.dead && Playing(a, "diehard") && !a.GetComponent<CapsuleCollider>().enabled);
        Assert.Equal(1, startassassin.ono);
        var b = Assassin(Body("activator").transform);
        Engine.Step();
        // With life set to 2, a single strike kills outright.
        b.life = 2;
        anim.Play("attackbig");
        Enter(b, sword);
        Assert.True(b.dead && Playing(b, "diehard"));
    }

    [Fact]
    public void TheExecutionerBlocksOrIsHitAndAnswersWithACombo()
    {
        // Life 100 keeps any single hit from killing, so the fact can watch the reaction.
        var exe = Executioner(100);
        model.GetComponent<Animation>().Play("attack2");
        Enter(exe, sword);
        Assert.True(Playing(exe, "attack 6"));
        Assert.Equal(1, Count("theepori(Clone)"));
        Assert.Equal(exe.sword, Played(exe).Single());
        // Seed 1 lets the second slash land, taking life from 100 to 99.
        Random.InitState(1);
        Enter(exe, sword);
        Assert.True(Playing(exe, "hit 1"));
        Assert.Equal(99, exe.life);
        // hit 1 lasts 0.8 s, so by 1.1 s attack 2 must be playing, and 1 s later attack 3.
        Engine.Run(1.1f);
        Assert.True(Playing(exe, "attack 2"));
        Engine.Run(1);
        Assert.True(Playing(exe, "attack 3"));
    }

    [Fact]
    public void BladesHurtThePlayerUntilHeDies()
    {
        var a = Assassin(Body("activator").transform);
        var blade = Add<killassassinblade>(Body("blade", a.transform), b => { b.spartan = a.transform; b.stealth = model; });
        var exe = Executioner(10);
        var axe = Add<exesword>(Body("axe", exe.transform), b => { b.spartan = exe.transform; b.stealth = model; b.life = blade.life; });
        Engine.Touch(TouchPhase.Began, 1, 1);
        Engine.Step();
        // This first touch comes while the assassin is not yet attacking.
        Enter(blade, player);
        a.GetComponent<Animation>().Play("attack");
        exe.GetComponent<Animation>().Play("attack 4");
        Enter(blade, player);
        Enter(axe, player);
        // After the attacking blade and axe touch the player, life is 0.95 and the model flinches.
        Assert.Equal(0.95f, startassassin.lifev, 4);
        Assert.True(Playing(model, "gethit"));
        while (!startassassin.playerdead) Enter(blade, player);
        Engine.Step();
        Assert.True(Playing(model, "M_Warlock_Death") && Playing(level.camaxis, "round"));
        Assert.False(level.can.gameObject.activeSelf || level.touch.gameObject.activeSelf);
        Engine.Run(2.1f);
        Assert.True(level.gameover.activeSelf && level.fallen.activeSelf);
    }

    [Fact]
    public void ADoorShowsItsMessageUntilItsCountThenOpensOnce()
    {
        var door = Add<opendoor2>("door", d => d.ono = 1);
        Engine.Step();
        Enter(door, stop);
        Assert.True(door.t.activeSelf);
        Exit(door, stop);
        Assert.False(door.t.activeSelf);
        // Setting the shared count directly meets the door's ono of 1 without a fight; the door
        // then opens and asks for the horse scene.
        startassassin.ono = 1;
        Enter(door, stop);
        Assert.True(Playing(door.left, "leftdoor") && Playing(door.right, "rightdoor"));
        Assert.Equal("horse", Application.loadedLevelName);
        // Stopped and touched again, the door must not replay, since it opens only once.
        door.left.GetComponent<Animation>().Stop();
        Enter(door, stop);
        Assert.False(door.left.GetComponent<Animation>().isPlaying);
    }
}
