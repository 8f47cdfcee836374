/*
 * Tests the port level: the constructor gives the model a sword and sets the starter to two
 * archers and one orc, then adds the player's life component and the attack panel. Archer builds
 * an archer with an arrow prefab and a hit child that passes sword contacts on to it, and Orc
 * builds an orc aimed at the player. Tests follow the startport counters, arrow timing and cover,
 * the orc's life bar, and the damage from the orc's blade.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level 6, the port.
public class PortTests : Level
{
    readonly startport level;
    readonly atackshipport buttons;
    readonly GameObject sword;

    public PortTests()
    {
        sword = Body("sword 1", model);
        level = Add<startport>("level", s =>
        {
            s.achilies = player.transform;
            s.stealth = model;
            s.archers = 2;
            s.orcs = 1;
        });
        Add<achiliesport>(player);
        buttons = Add<atackshipport>(level.can, a => a.achilles = model);
    }

    archerport Archer()
    {
        var archer = Add<archerport>("archer", a =>
        {
            a.achilles = player.transform;
            a.arrow = Prefab<arrowport>("arrow").transform;
        });
        Add<shiphit>(Body("hit", archer.transform), h => h.archer = archer.transform);
        return archer;
    }

    orcsword Orc() => Add<orcsword>("orc", o =>
    {
        o.achilles = player.transform;
        o.stealth = model;
    });

    [Fact]
    public void TheSwordClearsTheOrcsAndArchersAndThePlayerLeavesAHero()
    {
        var archers = new[] { Archer(), Archer() };
        var orc = Orc();
        var exit = Add<leave>("exit");
        Engine.Step();
        // archerno starts at 2; an archer attacks on contact, and its first arrow appears within
        // 1.25 s. The exit marker shows only while the player is inside.
        Assert.Equal(2, startport.archerno);
        Enter(archers[0], player);
        Assert.True(Playing(archers[0], "attack"));
        Engine.Run(1.25f);
        Assert.Equal(1, Count("arrow(Clone)"));
        Enter(exit, player);
        Assert.True(exit.t.gameObject.activeSelf);
        Exit(exit, player);
        Assert.False(exit.t.gameObject.activeSelf);
        // Twenty slashes 1.1 s apart kill the orc. A sword on each hit child kills its archer,
        // everything is destroyed 3.1 s later, and the exit then shows hero with archerno at -5.
        int hits = 0;
        while (!orc.dead)
        {
            hits++;
            buttons.onClick();
            Enter(orc, sword);
            Engine.Run(1.1f);
        }
        Assert.Equal(20, hits);
        Assert.Equal(0, startport.orcno);
        Assert.True(Playing(orc, "die"));
        foreach (var archer in archers)
        {
            Enter(archer.transform.Find("hit"), sword);
            Assert.True(Playing(archer, "die"));
        }
        Assert.Equal(0, startport.archerno);
        Engine.Run(1.25f);
        Assert.True(archers.All(a => Playing(a, "die")));
        Engine.Run(1.85f);
        Assert.True(archers.All(a => a == null) && orc == null);
        Enter(exit, player);
        Assert.True(exit.hero.activeSelf);
        Assert.Equal(-5, startport.archerno);
    }

    [Fact]
    public void ArchersShootAtAPlayerInRangeAndOutOfCover()
    {
        var archer = Archer();
        var cover = Add<climb>(player);
        // An arrow aimed at z = 10 passes z = 60 within a second and is destroyed by pf_build;
        // after leaving range no new arrows come.
        archer.arrow.GetComponent<arrowport>().head.position = new Vector3(0, 0, 10);
        Engine.Step();
        Enter(archer, player);
        Engine.Run(1.25f);
        var shot = Engine.Objects("arrow(Clone)").Single();
        Engine.Run(1);
        Assert.True(shot.transform.position.z > 60);
        Enter(shot.transform, Body("pf_build"));
        Engine.Step();
        Assert.True(shot == null);
        Exit(archer, player);
        Engine.Run(4);
        Assert.Equal(0, Count("arrow(Clone)"));
        Enter(archer, player);
        // Clearing shootv keeps the archer silent for 5.3 s while the player is in cover. Leaving
        // cover lets a shot out, and the count stays at one.
        archerport.shootv = false;
        Engine.Run(5.3f);
        Assert.Equal(0, Count("arrow(Clone)"));
        Exit(cover, Body("cover"));
        Engine.Run(1.25f);
        Assert.Equal(1, Count("arrow(Clone)"));
        Engine.Run(6);
        Assert.Equal(1, Count("arrow(Clone)"));
    }

    [Fact]
    public void OrcsLoseOneToASlashAndThreeToAStrikeThatNeedsAFullBar()
    {
        var orc = Orc();
        var look = Add<lookatorcs>("look");
        Engine.Step();
        // A slash plays attack 3, makes the orc follow and leaves life at 19. onehit takes 3 more
        // to 16, and the bar scales to 0.8, which is 16 of 20.
        buttons.onClick();
        Assert.True(Playing(model, "attack 3"));
        Enter(orc, sword);
        Assert.True(orc.follow && Playing(orc, "beaten"));
        Assert.Equal(19, orc.life);
        Engine.Run(1.1f);
        buttons.onehit();
        Enter(orc, sword);
        Assert.Equal(16, orc.life);
        Assert.Equal(0.8f, orc.lifecv.localScale.y, 4);
        Engine.Run(1.1f);
        // An immediate second onehit leaves StatesCS.attacking false. The look-at turns to yaw 180
        // toward a body at z = -5 and then removes itself.
        buttons.onehit();
        Assert.False(StatesCS.attacking);
        var body = Body("body");
        body.transform.position = new Vector3(0, 0, -5);
        Enter(look, body);
        Engine.Step();
        Assert.Equal(180, look.r.eulerAngles.y, 2);
        Assert.True(look == null);
    }

    [Fact]
    public void AnOrcsBladeHurtsUnlessBlockedUntilThePlayerDies()
    {
        var orc = Orc();
        var blade = Add<kingslayer>(Body("blade", orc.transform), k => { k.orc = orc.transform; k.stealth = model; });
        var archer = Archer();
        Engine.Step();
        // During the orc's attack a blade contact costs 0.05 and plays hit B1; defendd blocks it
        // with a theepori clone, and defendu plays blockup.
        orc.GetComponent<Animation>().Play("attack");
        Enter(blade, player);
        Assert.Equal(0.95f, achiliesport.lifev, 4);
        Assert.Equal(0.95f, blade.life.fillAmount, 4);
        Assert.True(Playing(model, "hit B1"));
        buttons.defendd();
        Enter(blade, player);
        Assert.Equal(0.95f, achiliesport.lifev, 4);
        Assert.Equal(1, Count("theepori(Clone)"));
        buttons.defendu();
        Assert.True(Playing(model, "blockup"));
        // Contacts repeat, capped at 30, until playerdead. Then death plays, the orc idles, the
        // controls and collider are off, an archer no longer attacks, and the fallen screen shows
        // by 2.1 s.
        for (int n = 0; n < 30 && !startport.playerdead; n++)
        {
            Enter(blade, player);
            Engine.Step();
        }
        Engine.Step();
        Assert.True(Playing(model, "death") && Playing(orc, "idle"));
        Assert.False(level.can.gameObject.activeSelf || level.touch.gameObject.activeSelf || player.GetComponent<Collider>().enabled);
        Enter(archer, player);
        Assert.False(Playing(archer, "attack"));
        Engine.Run(2.1f);
        Assert.True(level.gameover.activeSelf && level.fallen.activeSelf);
    }
}
