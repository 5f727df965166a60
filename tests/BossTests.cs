/*
 * Drives each boss through its attack pattern and then kills it with ink hits through the shared
 * KillOnce check. Every test starts from EnterLevel's cleared log, walks the player through a door
 * to reach the boss room, and reads timings and counts back from the log lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : Play
{
    /// <summary>
    /// Twenty ink hits play the boss's death once, then its StartComic shows and it is removed.
    /// </summary>
    private void KillOnce(string boss, string death)
    {
        // Five hits beyond twenty let the single-play assertions show that extra hits on a dying
        // boss do not start its death again.
        Ink(boss, 25);
        // Marks where the log stood at death, so only later lines are searched for a second
        // animation.
        var dying = Log.Count;
        Assert.Equal(1, Count($"{boss}: Animator Play {death}"));
        Assert.Equal(1, Count($"{boss}Die: AudioSource Play"));
        Do("wait 1.1");
        // The leading space anchors the name after the time stamp, so an object whose name merely
        // ends in the boss's name cannot match.
        Assert.DoesNotContain(Log.Skip(dying), l => l.Contains($" {boss}: Animator Play"));
        Assert.True(Logged($"{boss}StartComic: SetActive True") && Find(boss) == null);
    }

    [Fact]
    public void CookieBossThrowsThreeChocolatesOrACherryAndResetBoolClearsTheFlags()
    {
        EnterLevel();
        Do("touch Player BellaToCookie");
        // WaitFor matches any log line ending in Attack True.
        WaitFor("Attack True");
        Do("wait 0.6");
        // A throw is either chocolates or a cherry, so in the 0.6 s after the flag exactly one of
        // the two throw sounds has played.
        var attacks = Count("ThrowChoco: AudioSource Play") + Count("ThrowCherry: AudioSource Play");
        Assert.True(attacks == 1 && Get<Animator>("CookieBoss").bools.Values.All(set => !set));
        // Each chocolate throw must spawn one clone at each of the three heights, so the spawn
        // count at every height equals the sound count.
        foreach (var y in new[] { "-1.00", "-3.00", "-2.00" })
            Assert.Equal(Count("ThrowChoco: AudioSource Play"), Count($"Chocolate(Clone): Instantiate at (44.00, {y}, 0.00)"));
        Assert.Equal(Count("ThrowCherry: AudioSource Play"), Count("Cherry(Clone): Instantiate at (44.00, -2.00, 0.00)"));
        KillOnce("CookieBoss", "CookieManDied");
    }

    [Fact]
    public void TheBearPacesWithPausesOfThreeSecondsAndTwentyHitsKillItOnce()
    {
        EnterLevel();
        Do("touch Player CookieToBear", "wait 16");
        var idle = Times("Bear: Animator Play TeddyIdle");
        var run = Times("Bear: Animator Play TeddyRun");
        Assert.True(idle.Count == 3 && run.Count == 2);
        // Zip pairs each run with the idle before it; for example, idle at 10.0 and run at 13.0
        // give a pause of 3.0.
        Assert.All(run.Zip(idle, (r, i) => r - i), pause => Assert.InRange(pause, 2.9, 3.1));
        Assert.Equal(55, Find("Bear").transform.position.x, 0.2);
        Do("wait 4");
        Assert.True(Get<Rigidbody2D>("Bear").velocity.x > 0 && Get<SpriteRenderer>("Bear").flipX);
        KillOnce("Bear", "TeddyDeath");
    }

    [Fact]
    public void TheBearSummonsItsPlanesOnlyAtAPauseWithHealthThirteen()
    {
        EnterLevel();
        Do("touch Player CookieToBear", "wait 1");
        // Six hits and a full pause give no summon; the seventh hit and the next pause do.
        Ink("Bear", 6);
        Do("wait 6");
        Assert.False(Logged("Bear: Animator Play TeddySummonPlane"));
        Ink("Bear", 1);
        Do("wait 6");
        Assert.True(Logged("Bear: Animator Play TeddySummonPlane") && Find("Plane").activeSelf && Find("Plane2").activeSelf);
    }

    [Fact]
    public void CottonDashesAndRestsThreeSecondsAfterEveryFourthEdge()
    {
        EnterLevel();
        Do("touch Player BearToCotton", "wait 12");
        var edges = Times("Cotton: Animator Play CottonIdle");
        var dashes = Times("Cotton: Animator Play CottonAttack");
        Assert.True(edges.Count >= 5 && dashes.Count >= 4);
        // The first three dashes follow their edge within 0.1 s, while the fourth waits out the
        // rest; for example, edge at 20.0 and dash at 23.0.
        for (var i = 0; i < 4; i++) Assert.InRange(dashes[i] - edges[i], i == 3 ? 2.9 : 0, i == 3 ? 3.1 : 0.1);
        KillOnce("Cotton", "CottonDeath");
    }

    [Fact]
    public void MomThrowsHeartsLeftAndUpAndResetBoolReturnsHerToIdle()
    {
        EnterLevel();
        Do("touch Player CottonToMom");
        WaitFor("Mom: Animator Play MomThrow");
        var heart = Get<Rigidbody2D>("ThrownHeart(Clone)");
        // Hearts leave toward the left at four or more units per second, with an upward speed of
        // exactly 3.
        Assert.True(heart.velocity.x <= -4 && heart.velocity.y == 3);
        Do("wait 0.6");
        Assert.True(Logged("Mom: Animator Play MomIdle"));
        KillOnce("Mom", "MomDeath");
    }
}
