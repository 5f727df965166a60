/*
 * Checks each ordinary enemy's behaviour and how many ink hits kill it, driving the example with
 * commands and asserting on its log and on components found by name. Every test begins inside the
 * level with an empty log. Some walk the player through a door first, because Bella and the cookie
 * shooter only act once the player has moved on.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
    [Fact]
    public void AFootSoldierChasesANearPlayerAndTwoInkHitsKillIt()
    {
        EnterLevel();
        // Walking right for 1.2 s brings the player near the soldier, and its leftward velocity
        // shows it heads toward the player.
        Do("hold D", "wait 1.2", "release D");
        Assert.True(Logged("FootSoldier: Animator SetBool IsWalking True") && Logged("FootSoldierWalk: AudioSource Play"));
        Assert.True(Get<Rigidbody2D>("FootSoldier").velocity.x < 0);
        // The shooter's cookie particles also hurt the soldier, leaving it at health 2, so two ink
        // hits then finish it.
        Do("touch FootSoldier CookiePS");
        Assert.Equal(2, Get<FootSoldier>("FootSoldier").Health);
        Ink("FootSoldier", 2);
        Assert.True(Logged("FootSoldierDie: AudioSource Play") && Logged("FootSoldier: Animator Play CookieSnailDie"));
        Do("wait 0.6");
        Assert.Null(Find("FootSoldier"));
    }

    [Fact]
    public void AFingerFliesAtThePlayerAttacksAgainAfterReturnToNormalAndDiesOfOneHit()
    {
        EnterLevel();
        WaitFor("Finger: Animator Play FingerAttack");
        Do("wait 0.6");
        // Within 0.6 s of its first attack, the finger has gone back to idle and attacked a second
        // time.
        Assert.True(Logged("Finger: Animator Play Fingeridle") && Count("Finger: Animator Play FingerAttack") == 2);
        Ink("Finger", 1);
        Do("wait 0.6");
        Assert.True(Logged("FingerDie: AudioSource Play") && Find("Finger") == null);
    }

    [Fact]
    public void AJackSpringsEveryWaitTimeReturnsToItsBoxAndDiesOfInk()
    {
        EnterLevel();
        Do("wait 3");
        // Comparing whole arrays demands both a single spring in these three seconds and its exact
        // logged time.
        Assert.Equal(new[] { 9.04 }, Times("JackSpring: AudioSource Play"));
        Do("wait 1");
        // Back in its box, the jack shows the sprite held in its s field again.
        Assert.True(Logged("Jack: Animator Play New State") && Get<SpriteRenderer>("Jack").sprite == Get<Jack>("Jack").s);
        Ink("Jack", 20);
        Do("wait 0.6");
        Assert.True(Logged("Jack: Animator Play JackDeath") && Find("Jack") == null);
    }

    [Fact]
    public void BellaThrowsBombsLeftWhileVisibleAndThreeHitsKillHer()
    {
        EnterLevel();
        Do("wait 3");
        // While the player stays in the first room, Bella throws nothing.
        Assert.False(Logged("BellaBombs: AudioSource Play"));
        Do("touch Player HomeToBella", "wait 1.6");
        Assert.True(Logged("Bella: Animator Play BalerineAttack") && Logged("Bella: Animator Play BalerineIdle"));
        Assert.True(Logged("BellaBomb(Clone): Instantiate at (23.00, -3.00, 0.00)"));
        // The bomb leaves leftward at four to six units per second.
        Assert.InRange(Get<Rigidbody2D>("BellaBomb(Clone)").velocity.x, -6, -4);
        Ink("Bella", 3);
        Do("wait 0.6");
        Assert.True(Logged("BellaDie: AudioSource Play") && Find("Bella") == null);
    }

    [Fact]
    public void ACookieShooterFiresAimedAtThePlayerUntilThreeHitsKillIt()
    {
        EnterLevel();
        Do("wait 2");
        // The shooter's particles play while the player is in the first room, but its shoot sound
        // stays silent until the player passes through the door.
        Assert.True(Logged("CookiePS: ParticleSystem Play") && Logged("CookieShooter: Animator SetBool IsShooting False"));
        Assert.False(Logged("CookieShooterShoots: AudioSource Play"));
        var aim = Get<Transform>("CookiePS").forward;
        // Negative x and y mean the emitter points down and to the left.
        Assert.True(aim.x < 0 && aim.y < 0);
        Do("touch Player HomeToBella", "wait 2");
        Assert.True(Logged("CookieShooterShoots: AudioSource Play"));
        Ink("CookieShooter", 3);
        Assert.True(Logged("CookieShooterDie: AudioSource Play") && Logged("CookieShooter: Animator Play CookieShooterDeath"));
        // Clearing the log leaves only lines from after the death, so any further particle play
        // would show up here.
        Log.Clear();
        Do("wait 3");
        Assert.False(Logged("CookiePS: ParticleSystem Play"));
        Assert.Null(Find("CookieShooter"));
    }

    [Fact]
    public void APlanePatrolsBetweenItsLimitsAndDropsBombsBelowItself()
    {
        EnterLevel();
        Do("wait 2.7");
        // After 2.7 s the plane flies right with its sprite flipped; 5.1 s later it has turned.
        Assert.True(!Get<Plane>("BellaPlane").Left && Get<SpriteRenderer>("BellaPlane").flipX);
        Do("wait 5.1");
        Assert.True(Get<Plane>("BellaPlane").Left && !Get<SpriteRenderer>("BellaPlane").flipX);
        // The patrol keeps within x 15 to 25, with 0.1 of slack.
        Assert.InRange(Find("BellaPlane").transform.position.x, 15 - 0.1, 25 + 0.1);
        // Any bomb clone counts, as long as it was spawned at height 3.
        Assert.Contains(Log, l => l.Contains("Bomb(Clone): Instantiate at") && l.Contains(", 3.00, 0.00)"));
        Assert.False(Logged("BellaPlaneDropBomb: AudioSource Play"));
    }

    [Fact]
    public void ACherryFliesLeftAndGoesAfterTwoSeconds()
    {
        EnterLevel();
        Do("touch Player BellaToCookie");
        // The cookie boss throws either chocolates or a cherry, so this waits up to 60 s for a
        // cherry.
        WaitFor("Cherry(Clone): Instantiate at (44.00, -2.00, 0.00)", 60);
        var cherry = Find("Cherry(Clone)");
        Do("wait 0.1");
        Assert.Equal(-4, cherry.GetComponent<Rigidbody2D>().velocity.x);
        Do("wait 2");
        // Find may now return another cherry or null; either way, the tracked one is gone.
        Assert.True(Logged("Cherry(Clone): Destroy") && Find("Cherry(Clone)") != cherry);
    }

    [Fact]
    public void AThrownHeartGoesOnGroundOrPlayerAndBouncesOnOtherwise()
    {
        EnterLevel();
        Do("touch Player CottonToMom");
        WaitFor("ThrownHeart(Clone): Instantiate at (104.00, -2.00, 0.00)");
        var heart = Find("ThrownHeart(Clone)");
        Assert.InRange(heart.GetComponent<Rigidbody2D>().velocity.x, -6, -4);
        Do("touch ThrownHeart(Clone) FootSoldier", "wait 0.1");
        // Touching an enemy leaves the same heart in the scene, while touching the ground destroys
        // it.
        Assert.Same(heart, Find("ThrownHeart(Clone)"));
        Do("touch ThrownHeart(Clone) Ground", "wait 0.1");
        Assert.NotSame(heart, Find("ThrownHeart(Clone)"));
    }
}
