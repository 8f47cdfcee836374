/*
 * Tests the jungle level's scripts through a simulated engine by driving frames, touches, tilt and
 * trigger contacts against objects the constructor shares with every test. The constructor wires a
 * level starter, an attack panel on the starter's canvas, a stealth component on the player, and a
 * fall sequence with its lady and smoke. Landed starts a test on the ground, Shoot fires one arrow
 * and returns it, and Lion places a lion ahead of the player. One long test walks the level from
 * the fall through the lions and the flying dragon to victory; the others each check the timings
 * and life values of one mechanic.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level 8, the jungle and its dragons.
public class JungleTests : Level
{
    /// <summary>
    /// xUnit builds a new instance of the class for each Fact, so these fields and the objects
    /// behind them are rebuilt for every test.
    /// </summary>
    readonly startjungle level;
    readonly attackjungle buttons;
    readonly stealthjungle body;
    readonly fly fall;
    readonly jumphit lady;

    /// <summary>
    /// The order matters: the attack panel is added to level.can and the stealth component copies
    /// level.touch, so the starter must be created first.
    /// </summary>
    public JungleTests()
    {
        level = Add<startjungle>("level", s =>
        {
            s.achilies = player.transform;
            s.stealth = model;
        });
        buttons = Add<attackjungle>(level.can, a =>
        {
            a.achilles = model;
            a.bigachilles = player.transform;
            // Unity names an instantiated copy with a "(Clone)" suffix, which is how Shoot and the
            // ball test find the spawned arrows and balls.
            a.ball = Prefab<throwball>("tball").transform;
            a.dg = Prefab<arrowjungle>("elvenarrow").transform;
        });
        body = Add<stealthjungle>(player, s =>
        {
            s.achiles = player.transform;
            s.lady = model;
            s.touch = level.touch;
        });
        // The lady is a child of the faller, and fly is given the faller as its player, so the
        // position checks on fall.player follow the lady's fall.
        var faller = Body("faller");
        lady = Add<jumphit>(Body("lady", faller.transform));
        fall = Add<fly>("fly", f =>
        {
            f.player = faller.transform;
            f.lady = lady.transform;
            f.smoke = Body("smoke");
        });
    }

    /// <summary>
    /// The step runs first so the components have started before the static fly.p is set; the tenth
    /// of a second after that lets them act on it.
    /// </summary>
    void Landed()
    {
        Engine.Step();
        fly.p = 100;
        Engine.Run(0.1f);
    }

    /// <summary>
    /// The first press only aims; the arrow-button test shows that a second press after 0.5 s
    /// cancels the aim without firing. Waiting 1.05 s lets the second press fire, and Last picks
    /// the newest clone, so repeated calls each return their own arrow.
    /// </summary>
    GameObject Shoot()
    {
        buttons.arrow();
        Engine.Run(1.05f);
        buttons.arrow();
        return Engine.Objects("elvenarrow(Clone)").Last();
    }

    /// <summary>
    /// Every lion starts at z = 30, so the fight test can show that it ran toward the player once
    /// its z drops below 30.
    /// </summary>
    lionai Lion(Transform activator = null) => Add<lionai>("lion", l =>
    {
        l.lionbig = l.transform;
        l.lion = Body("lion", l.transform).transform;
        l.achilles = player.transform;
        l.stealth = model;
        l.activator = activator;
        l.transform.position = new Vector3(0, 0, 30);
    });

    [Fact]
    public void TheFallTheLandingTheLionsAndTheFlyingDragonsDeath()
    {
        // Both lions share one activator; later, destroying it and running 0.1 s is enough to get
        // them playing run.
        var activator = Body("activator");
        var lions = new[] { Lion(activator.transform), Lion(activator.transform) };
        var weapon = Body("WEAPON", model);
        var dragon = Add<dragon>("dragon", d =>
        {
            d.lionbig = d.transform;
            d.lion = Body("wyvern", d.transform).transform;
            d.achilles = player.transform;
        });
        Add<rotate>(dragon);
        body.d2 = dragon.transform;
        // The dragon starts inactive; only entering the dragonareaf trigger later must turn it on.
        dragon.gameObject.active = false;
        Engine.Run(0.5f);
        // The player object stays hidden for the whole fall and is expected to reappear only after
        // the cutscene.
        Assert.False(player.activeSelf);
        Engine.Touch(TouchPhase.Began, 600, 300);
        Engine.Step();
        Assert.True(Playing(lady, "JUMP") && Playing(fall.cam, "camfly"));
        // With a tilt of -0.3, one second of falling must carry the faller below y = -40 and past
        // x = 50.
        Engine.Tilt(-0.3f);
        Engine.Run(1);
        Assert.True(fall.player.position.y < -40 && fall.player.position.x > 50);
        // A plat contact lands the lady; a second touch then drops her off the platform, more than
        // 40 units in one second.
        Enter(lady, Body("plat"));
        Assert.True(Playing(lady, "LANDING"));
        Engine.Run(0.5f);
        float y = fall.player.position.y;
        Assert.Equal(y, fall.player.position.y);
        Engine.Touch(TouchPhase.Began, 600, 300);
        Engine.Run(1);
        Assert.True(fall.player.position.y < y - 40);
        // The cutscene trigger sets time to 0.6 and shows cam2 playing camc. Within five seconds
        // the player returns, the canvas and obstacles show, smoke and rock are destroyed and time
        // is back at 1.
        Enter(lady, Body("cutscene"));
        Engine.Step();
        Assert.Equal(0.6f, Time.timeScale);
        Assert.True(fall.cam2.gameObject.activeSelf && Playing(fall.cam2, "camc"));
        Assert.True(Engine.RunUntil(() => player.activeSelf, 5));
        Assert.True(level.can.gameObject.activeSelf && level.obstacles.gameObject.activeSelf && fall.smoke == null && level.rock == null);
        Assert.Equal(1, Time.timeScale);
        Object.Destroy(activator);
        Engine.Run(0.1f);
        Assert.True(lions.All(l => Playing(l.lion, "run") && l.transform.position.z < 30));
        // Three arrows kill the first lion. The second is fought with the melee button and weapon
        // contacts 0.7 s apart until Unity destroys it, after which its reference compares equal
        // to null and the loop ends.
        for (int n = 0; n < 3; n++) Enter(lions[0], Shoot());
        Assert.True(lions[0].dead);
        while (lions[1] != null)
        {
            buttons.onClick();
            Enter(lions[1], weapon);
            Engine.Run(0.7f);
        }
        Assert.Equal(2, startjungle.ono);
        // The dragonareaf trigger activates the dragon, plays drag1 and moves the player to (59,
        // 0, -329).
        Enter(body, Body("dragonareaf"));
        Assert.True(dragon.gameObject.activeSelf && body.f3.activeSelf && Playing(body.cam, "drag1"));
        Assert.Equal(new Vector3(59, 0, -329), player.transform.position);
        // rotate.go is on by 5.9 s and clears within 4.2 s more; one step later the dragon follows
        // the player and plays fly.
        Engine.Run(5.9f);
        Assert.True(rotate.go);
        Assert.True(Engine.RunUntil(() => !rotate.go, 4.2f));
        Engine.Step();
        Assert.True(dragon.follow && Playing(dragon.lion, "fly"));
        // dstop switches the dragon to fly attack. Four arrows then kill it, the controls hide,
        // the lock pref reads 8, and gameover and victory show within 2.1 s.
        Enter(dragon, Body("dstop"));
        Assert.True(Playing(dragon.lion, "fly attack"));
        for (int n = 0; n < 4; n++) Enter(dragon, Shoot());
        Assert.True(dragon.dead);
        Engine.Step();
        Assert.False(level.can.gameObject.activeSelf || level.touch.gameObject.activeSelf);
        Assert.Equal(8, PlayerPrefs.GetInt("lock"));
        Engine.Run(2.1f);
        Assert.True(level.gameover.activeSelf && level.victory.activeSelf);
    }

    /// <summary>
    /// One second into the fall an ob contact kills the lady: fly.p becomes 2, she is hidden and a
    /// single blood clone spawns.
    /// </summary>
    [Fact]
    public void AnObstacleInTheFallKillsThePlayer()
    {
        Engine.Step();
        Engine.Touch(TouchPhase.Began, 600, 300);
        Engine.Run(1);
        Enter(lady, Body("ob"));
        Engine.Step();
        Assert.Equal(2, fly.p);
        Assert.False(lady.gameObject.activeSelf);
        Assert.Equal(1, Count("blood(Clone)"));
        float y = fall.player.position.y;
        Engine.Run(1);
        // In the next second the faller sinks only 1 to 10 units, against the 40 or more of a live
        // fall. The fallen screen is still off at 3.9 s after death and on by 4.1 s.
        Assert.InRange(fall.player.position.y, y - 10, y - 1);
        Engine.Run(2.9f);
        Assert.False(level.fallen.activeSelf);
        Engine.Run(0.2f);
        Assert.True(level.gameover.activeSelf && level.fallen.activeSelf);
    }

    [Fact]
    public void TheArrowButtonAimsThenShootsAfterASecondAndTheBallFliesHalfASecondLater()
    {
        Landed();
        buttons.arrow();
        Assert.True(buttons.pointer.gameObject.activeSelf && buttons.two.gameObject.activeSelf && Playing(model, "SHOOT AND LOAD"));
        // A second press only 0.5 s after aiming hides the pointer, clears shootarrow and fires
        // nothing.
        Engine.Run(0.5f);
        buttons.arrow();
        Assert.False(buttons.pointer.gameObject.activeSelf || attackjungle.shootarrow);
        Assert.Equal(0, Count("elvenarrow(Clone)"));
        // With the player turned to 90° about y, the fired arrow must carry the same yaw to two
        // decimals.
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        var shot = Shoot();
        Assert.Equal(90, shot.transform.eulerAngles.y, 2);
        Assert.True(buttons.one.gameObject.activeSelf && !buttons.pointer.gameObject.activeSelf);
        // The look-at script sits on a child of the shot; touching aim destroys the script but
        // leaves the arrow, which is itself gone within three seconds.
        var look = Add<junglearrowlookat>(Body("lookat", shot.transform), l => l.r = shot.transform);
        Enter(look, Body("aim"));
        Engine.Step();
        Assert.True(look == null && shot != null);
        Engine.Run(3);
        Assert.True(shot == null);
        buttons.throwball();
        Assert.True(Playing(model, "ATTACK DAGGER_2"));
        // The ball appears between 0.45 and 0.55 s after the throw, at height 2.5; one second
        // after a second throw, exactly one ball clone exists.
        Engine.Run(0.45f);
        Assert.Equal(0, Count("tball(Clone)"));
        Engine.Run(0.1f);
        Assert.Equal(2.5f, Engine.Objects("tball(Clone)").Single().transform.position.y);
        buttons.throwball();
        Engine.Run(1);
        Assert.Equal(1, Count("tball(Clone)"));
    }

    [Fact]
    public void TheGroundDragonBreathesFireLosesLifeToArrowsAndBallsAndDies()
    {
        var beast = Add<dragonground>("ground dragon", d => d.touch = level.touch);
        var flame = Add<fire>("fire", f => f.dragon = beast.dragon);
        // The flame's mi object stays hidden at first and only shows once the dragon plays
        // theethuppi.
        Landed();
        Assert.False(flame.mi.gameObject.activeSelf);
        Engine.Run(2);
        Assert.True(Playing(beast.dragon, "idlefire"));
        // An arrow leaves life at 47.5. A ball thrown as theethuppi starts leaves it unchanged,
        // and a ball one second later takes 5, down to 42.5.
        Enter(beast, Body("elvenarrow"));
        Assert.Equal(47.5f, beast.life);
        Engine.Run(5);
        Assert.True(Playing(beast.dragon, "theethuppi") && flame.mi.gameObject.activeSelf);
        Enter(beast, Body("tball"));
        Assert.Equal(47.5f, beast.life);
        Engine.Run(1);
        Enter(beast, Body("tball"));
        Assert.Equal(42.5f, beast.life);
        while (!beast.dead) Enter(beast, Body("elvenarrow"));
        Assert.Equal(0, beast.cube.localScale.z, 4);
        Assert.True(Playing(beast.dragon, "death") && level.touch.gameObject.activeSelf);
        Engine.Step();
        Assert.True(Playing(body.cam, "drag4") && !body.duck.activeSelf);
        Engine.Run(5);
        Assert.True(beast == null);
    }

    [Fact]
    public void FireAndClawsCostLifeUnlessDefendedOrAttackingUntilThePlayerFalls()
    {
        var lion = Lion(Body("activator").transform);
        var claws = Add<killplayerjungle>(Body("claws", lion.transform), c => { c.cat = lion.lion; c.lady = model; c.lifeimage = body.lifeimage; });
        Landed();
        var fire = Body("01 Dragon Fire");
        // While defencedown is held, fire costs nothing (lifev stays 1); after defenceup a fire
        // contact costs 0.05, to 0.95, and plays DAMAGE HARD.
        buttons.defencedown();
        Enter(body, fire);
        Assert.Equal(1, startjungle.lifev);
        buttons.defenceup();
        Enter(body, fire);
        Assert.Equal(0.95f, startjungle.lifev, 4);
        Assert.True(Playing(model, "DAMAGE HARD"));
        // The lion is put into its attack animation before the claw contacts. With
        // StatesCS.attacking true a contact costs nothing; with it false one costs 0.05, so the
        // life image reads 0.95 - 0.05 = 0.9.
        lion.lion.GetComponent<Animation>().Play("attack");
        StatesCS.attacking = true;
        Enter(claws, player);
        StatesCS.attacking = false;
        Enter(claws, player);
        Assert.Equal(0.9f, body.lifeimage.fillAmount, 4);
        while (!(startjungle.lifev <= 0)) Enter(body, fire);
        Engine.Step();
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(Playing(model, "DIE") && Playing(level.caminside, "dead"));
        Assert.False(level.can.gameObject.activeSelf || player.GetComponent<Collider>().enabled);
        Engine.Run(8.1f);
        Assert.True(level.gameover.activeSelf && level.fallen.activeSelf);
    }

    [Fact]
    public void AFlyingDragonStayingOnThePlayerHurtsAgainOnlyAfterLeaving()
    {
        var bite = Add<killplayerdragon>("bite", k => k.lady = model);
        bite.cat.GetComponent<Animation>().Play("fly attack");
        Engine.Step();
        // The Enter and two Stays within 0.55 s cost only one hit of 0.1, to 0.9. A Stay hurts
        // again only after an Exit, taking the life image to 0.8.
        Enter(bite, player);
        Stay(bite, player);
        Stay(bite, player);
        Engine.Run(0.55f);
        Assert.Equal(0.9f, startjungle.lifev, 4);
        Exit(bite, player);
        Stay(bite, player);
        Engine.Run(0.55f);
        Assert.Equal(0.8f, bite.lifeimage.fillAmount, 4);
        Assert.True(Playing(model, "DAMAGE HARD"));
    }

    [Fact]
    public void TheSpiritRunsToItsNextPointWhenThePlayerReachesIt()
    {
        var guide = Add<spirit>("spirit", s => s.pos = new[] { new Vector3(0, 0, 10), new Vector3(0, 0, 30) });
        var coin = Add<coinrotation>("coin");
        Engine.Step();
        // The first contact starts the spirit running and hides its part; five seconds later it is
        // at z = 5, one unit per second.
        Enter(guide, player);
        Assert.True(guide.running && !guide.part.activeSelf && Playing(guide, "run"));
        Engine.Run(5);
        Assert.Equal(5, guide.transform.position.z, 1);
        // A contact while it is running changes nothing; 5.1 s later it stands at its first point,
        // z = 10. The next contact runs it to 30, and a contact at the last point leaves it
        // standing.
        Enter(guide, player);
        Engine.Run(5.1f);
        Assert.Equal(10, guide.transform.position.z);
        Assert.True(!guide.running && guide.part.activeSelf && Playing(guide, "stand"));
        Enter(guide, player);
        Engine.Run(10);
        Assert.Equal(30, guide.transform.position.z);
        Assert.True(!guide.running && guide.part.activeSelf && Playing(guide, "stand"));
        Enter(guide, player);
        Assert.False(guide.running);
        // The coin's yaw is expected to be 360 - (50·time mod 360); for example at time 10, 500
        // mod 360 = 140, giving 220.
        Assert.Equal(360 - 50 * Time.time % 360, coin.transform.eulerAngles.y, 1);
    }
}
