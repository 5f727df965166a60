/*
 * Covers the player's own controls and health: walking and jumping, the ink gun with its fill bar,
 * and hearts lost to hits, grace time, death, respawn and pits. Each test enters the level, drives
 * keys and touches by command, and checks components, animator flags and sounds in the log.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
    [Fact]
    public void WalksBothWaysAndJumpsOnlyFromTheGround()
    {
        EnterLevel();
        var player = Find("Player");
        var body = Get<Rigidbody2D>("Player");
        // Starting from x -5, half a second of D moves the player past -3, facing right.
        Do("hold D", "wait 0.5");
        Assert.True(player.transform.position.x > -3 && !Get<SpriteRenderer>("Player").flipX);
        Assert.True(Logged("Player: Animator SetBool IsWalking True"));
        // Holding A while D is still held turns the player left.
        Do("hold A", "wait 0.5");
        Assert.True(body.velocity.x < 0 && Get<SpriteRenderer>("Player").flipX);
        Do("release A", "release D", "wait 0.1", "press W", "wait 0.02");
        Assert.True(Logged("Player: Animator SetBool IsWalking False") && Logged("Player: Animator SetBool IsJumping True"));
        var rise = body.velocity.y;
        // A second press in mid-air neither changes the rising speed nor plays the jump sound
        // again.
        Do("press W", "wait 0.02");
        Assert.True(rise > 0 && body.velocity.y == rise && Count("JumpSound: AudioSource Play") == 1);
        // Touching the ground clears the jumping flag, so the next W press jumps again.
        Do("touch Player Ground");
        Assert.True(Logged("Player: Animator SetBool IsJumping False"));
        Do("press W", "wait 0.02");
        Assert.True(body.velocity.y > rise && Count("JumpSound: AudioSource Play") == 2);
    }

    [Fact]
    public void TheInkGunFiresTowardTheFacingSideOnlyWithAFullBar()
    {
        EnterLevel();
        var bar = Get<WaterGunBar>("InkBar");
        Do("press J");
        Assert.True(Logged("InkGunFire: AudioSource Play") && Logged("InkBar: Animator Play Shot") && Logged("GunWater: ParticleSystem Play"));
        // One shot drains the bar below a tenth and blocks firing until it refills.
        Assert.True(bar.WaterBar.fillAmount < 0.1f && !bar.CanShot);
        Do("press J", "wait 0.3");
        Assert.Equal(1, Count("InkGunFire: AudioSource Play"));
        Assert.True(Logged("InkBar: Animator Play Idle"));
        // Once the bar has refilled, facing left makes J fire the left-hand particle system.
        Do("wait 0.8", "hold A", "wait 0.1", "release A", "press J");
        Assert.True(Logged("LeftGunWater: ParticleSystem Play"));
    }

    [Fact]
    public void HitsTakeHeartsFromTheLastWithGraceThenDeathRespawns()
    {
        EnterLevel();
        var health = Get<PlayerHealthManagement>("Player");
        // Two hits in a row cost only one heart, because the second lands during the grace time.
        Do("touch Player FootSoldier", "touch Player FootSoldier");
        Assert.Equal(1, health.hearts);
        Assert.True(Logged("Heart2: Animator Play LoseHeart") && Logged("HurtSound: AudioSource Play") && Logged("Player: Animator SetBool IsHurt True"));
        // After the grace, the player's own ink does not hurt, so hearts stay at 1.
        Do("wait 1.1", "touch Player GunWater");
        Assert.True(!Find("Heart2").activeSelf && Logged("Player: Animator SetBool IsHurt False"));
        Assert.Equal(1, health.hearts);
        // Two more hits, each after the grace, take the count below zero and kill the player.
        Do("touch Player CookiePS", "wait 1.1", "touch Player FootSoldier", "wait 1.1");
        Assert.True(health.hearts < 0 && Logged("DiedSound: AudioSource Play") && Logged("Player: Animator SetBool IsDead True"));
        Assert.False(Get<Movement>("Player").enabled || Get<Abillities>("Player").enabled);
        // 1.1 s after death the game-over sound plays, and the player respawns at the start with
        // hearts back at 2 and all three icons shown.
        Do("wait 1.1");
        Assert.True(Logged("GameOverSound: AudioSource Play") && Get<Movement>("Player").enabled && Get<Abillities>("Player").enabled);
        Assert.Equal(2, health.hearts);
        Assert.Equal(new Vector3(-5, -3, 0), Find("Player").transform.position);
        Assert.True(Find("Heart0").activeSelf && Find("Heart1").activeSelf && Find("Heart2").activeSelf);
    }

    [Fact]
    public void APitTakesEveryHeartAtOnce()
    {
        EnterLevel();
        Do("touch Player Pit", "wait 0.1");
        // A pit sets hearts straight to -1, hiding every icon at once.
        Assert.Equal(-1, Get<PlayerHealthManagement>("Player").hearts);
        Assert.True(Logged("PitSound: AudioSource Play") && Logged("DiedSound: AudioSource Play"));
        Assert.False(Find("Heart0").activeSelf || Find("Heart1").activeSelf || Find("Heart2").activeSelf);
    }
}
