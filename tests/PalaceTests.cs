/*
 * Tests the palace level with the same harness: the constructor gives the model a sword body and
 * attaches the level starter, the attack panel on its canvas and the stealth component on the
 * player. Spartan builds an enemy aimed at the player, and Hold presses a panel button for a timed
 * span and can release it after. The long test covers the intro, the wall traverse, nine spartans
 * and the archer's fall. The others check wall obstacles, arrow hits, the sword against a spartan
 * and the one-hit slow motion.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level 7, the palace wall.
public class PalaceTests : Level
{
    readonly startpalace level;
    readonly attackpalace buttons;
    readonly stealthpalace body;
    readonly GameObject sword;

    public PalaceTests()
    {
        sword = Body("sword", model);
        level = Add<startpalace>("level", s =>
        {
            s.achilies = player.transform;
            s.stealth = model;
        });
        buttons = Add<attackpalace>(level.can, a =>
        {
            a.achilles = model;
            a.bigachilles = player.transform;
        });
        body = Add<stealthpalace>(player, s => s.king = model);
    }

    killplayerpalace Spartan() => Add<killplayerpalace>("spartan", k =>
    {
        k.achilles = player.transform;
        k.stealth = model;
    });

    /// <summary>
    /// Only the top button is released by the callers; the left, right and bottom holds are judged
    /// by the player's position alone.
    /// </summary>
    void Hold(System.Action down, float seconds, System.Action up = null)
    {
        down();
        Engine.Run(seconds);
        up?.Invoke();
    }

    [Fact]
    public void TheClimbTheTopOfTheWallAndNineSpartansBringTheArchersFall()
    {
        var spartans = Enumerable.Range(0, 9).Select(n => Spartan()).ToArray();
        var door = Add<opendoorpalace>("door", d => d.ono = 3);
        var archer = Add<archerpalace>("archer", a =>
        {
            a.achilles = player.transform;
            a.arrow = Prefab<arrowpalace>("arrow", p => p.head = player.transform).transform;
        });
        // The jump to the edge starts between 18.4 and 18.6 s, with the movement canvas on and the
        // attack canvas and camera off.
        Engine.Run(18.4f);
        Assert.False(Playing(model, "jump to edge"));
        Engine.Run(0.2f);
        Assert.True(Playing(model, "jump to edge") && level.canvasmovement.gameObject.activeSelf);
        Assert.False(level.canvasattack.gameObject.activeSelf || level.cam.gameObject.activeSelf);
        // Two seconds up lift the player to y = 2 and six seconds left reach x = -48 with edge
        // idle playing; twenty seconds right stop at x = -59, and three seconds down return y to
        // 0.
        Hold(buttons.topdown, 2, buttons.topup);
        Assert.Equal(2, player.transform.position.y, 1);
        Hold(buttons.leftdown, 6);
        Assert.Equal(-48, player.transform.position.x, 1);
        Assert.True(Playing(model, "edge idle") && !buttons.lrot);
        Hold(buttons.rightdown, 20);
        Assert.Equal(-59, player.transform.position.x, 1);
        Hold(buttons.bottomdown, 3);
        Assert.Equal(0, player.transform.position.y, 1);
        Assert.Empty(Played(archer));
        // The cutscene clears climb and hides the canvas until it returns within 30 s, with
        // spartan gone, ono at 0 and a single arrow beyond z = -50.
        Enter(body, Body("cutscene"));
        Assert.False(startpalace.climb);
        Engine.Step();
        Assert.False(level.can.gameObject.activeSelf);
        Assert.True(Engine.RunUntil(() => level.can.gameObject.activeSelf, 30));
        Assert.True(level.spartan == null && level.canarcher.gameObject.activeSelf && level.canvasattack.gameObject.activeSelf);
        Assert.Equal(0, startpalace.ono);
        Assert.True(Engine.Objects("arrow(Clone)").Single().transform.position.z < -50);
        // Slashes 1.05 s apart continue until each spartan is dead. With all nine down the door is
        // destroyed, the archer plays s1 first, ono reaches -5 and killarcher plays with the
        // canvas hidden.
        foreach (var spartan in spartans)
            while (!spartan.dead)
            {
                buttons.onClick();
                Enter(spartan, sword);
                Engine.Run(1.05f);
            }
        Assert.True(door == null);
        Assert.Equal(archer.s1, Played(archer)[0]);
        Assert.Equal(-5, startpalace.ono);
        Assert.True(Playing(level.bip, "killarcher") && !level.can.gameObject.activeSelf);
        Engine.Run(3.5f);
        Assert.True(Playing(level.archer, "archerfall"));
        Assert.False(level.victory.activeSelf);
        Assert.True(Engine.RunUntil(() => level.victory.activeSelf, 3));
        Assert.True(level.gameover.activeSelf);
    }

    [Fact]
    public void WallObstaclesWearThePlayerDownAndHeFallsFromHisHeight()
    {
        Engine.Run(18.6f);
        Hold(buttons.topdown, 10, buttons.topup);
        var stone = Body("obstacle");
        // The first contact and one stay leave lifev at 0.949; further stays once per frame,
        // capped at 1000, wear it down until playerwalldead is set.
        Enter(body, stone);
        Stay(body, stone);
        Assert.Equal(0.949f, stealthpalace.lifev, 4);
        for (int n = 0; n < 1000 && !startpalace.playerwalldead; n++)
        {
            Stay(body, stone);
            Engine.Step();
        }
        Engine.Step();
        Assert.False(level.can.gameObject.activeSelf || player.GetComponent<Collider>().enabled);
        // Death plays at half speed with walldead; within 2 s the player is down at y = 0, and the
        // fallen screen follows 2.1 s later.
        Assert.Equal(0.5f, model.GetComponent<Animation>()["death"].speed, 2);
        Assert.True(Playing(model, "death") && Playing(level.caminside, "walldead"));
        Engine.Run(2);
        Assert.Equal(0, player.transform.position.y, 2);
        Engine.Run(2.1f);
        Assert.True(level.gameover.activeSelf && level.fallen.activeSelf);
    }

    [Fact]
    public void ArrowsCostAThirdUnlessDefendedWhenTheyTurnBack()
    {
        var spartan = Spartan();
        Engine.Step();
        // An undefended arrow costs 0.3 and plays hit 1. While defending it costs nothing, is
        // turned around to a yaw between 160 and 200, and spawns one theepori clone.
        Enter(body, Body("elvenarrow"));
        Assert.Equal(0.7f, stealthpalace.lifev, 4);
        Assert.True(Playing(model, "hit 1"));
        buttons.defencedown();
        var arrow = Body("elvenarrow");
        Enter(body, arrow);
        Assert.Equal(0.7f, stealthpalace.lifev, 4);
        Assert.InRange(arrow.transform.eulerAngles.y, 160, 200);
        Assert.Equal(1, Count("theepori(Clone)"));
        buttons.defenceup();
        // Three more undefended arrows take lifev from 0.7 to -0.2; death halves time, plays death
        // and dead, and the spartan plays victory.
        for (int n = 0; n < 3; n++) Enter(body, Body("elvenarrow"));
        Engine.Step();
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(Playing(model, "death") && Playing(level.caminside, "dead") && Playing(spartan, "victory"));
        Engine.Run(8.1f);
        Assert.True(level.gameover.activeSelf && level.fallen.activeSelf);
    }

    [Fact]
    public void ASpartanLosesToTheSwordAndItsBladeHurtsUnlessDefending()
    {
        var spartan = Spartan();
        var blade = Add<killplapal>(Body("blade", spartan.transform), b => { b.spartan = spartan.transform; b.stealth = model; });
        Engine.Step();
        model.GetComponent<Animation>().Play("attack 1");
        // Seeding Random fixes the outcome: attack 1 leaves life at 19 and attack 5 takes 3 more,
        // to 16. With life forced to 3, one more blow kills.
        Random.InitState(1);
        Enter(spartan, sword);
        Assert.Equal(19, spartan.life);
        model.GetComponent<Animation>().Play("attack 5");
        Enter(spartan, sword);
        Assert.Equal(16, spartan.life);
        spartan.life = 3;
        Enter(spartan, sword);
        Assert.True(spartan.dead);
        model.GetComponent<Animation>().Play("idle");
        // With attackpalace.defence on, the blade costs nothing and spawns a theepori clone; with
        // it off, a contact costs 0.05 and plays hit 2.
        attackpalace.defence = true;
        Enter(blade, player);
        Assert.Equal(1, stealthpalace.lifev);
        Assert.Equal(1, Count("theepori(Clone)"));
        attackpalace.defence = false;
        Enter(blade, player);
        Assert.Equal(0.95f, stealthpalace.lifev, 4);
        Assert.True(Playing(model, "hit 2"));
    }

    [Fact]
    public void TheOneHitSometimesSlowsTimeForTheKillCamera()
    {
        Engine.Step();
        // With seed 1 the one-hit plays attack 4 and leaves time at 1. With seed 62 and the bar
        // full it switches to killanim at 0.2, which still holds at 4.9 s and is back to 1 by 5.1
        // s.
        Random.InitState(1);
        buttons.onehit();
        Assert.True(Playing(model, "attack 4"));
        Assert.Equal(1, Time.timeScale);
        buttons.onehitimagefillvalue = 1;
        Engine.Run(1.1f);
        Random.InitState(62);
        buttons.onehit();
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(Playing(buttons.cam, "killanim"));
        Engine.Run(4.9f);
        Assert.Equal(0.2f, Time.timeScale);
        Engine.Run(0.2f);
        Assert.Equal(1, Time.timeScale);
    }
}
