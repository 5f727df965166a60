/*
 * Checks the doors between rooms: the fade and the pause in movement, where player and camera
 * land, how each room's music is crossfaded and resumed, and the comics that gate progress after
 * boss deaths. Doors are triggered by touching the player to a named door object.
 */
using UnityEngine;
using Xunit;

public class RoomTests : Play
{
    [Fact]
    public void ADoorFadesThePlayerIntoTheNextRoomAndCrossfadesTheMusic()
    {
        EnterLevel();
        Do("wait 1");
        Assert.True(Logged("FadeIn: SetActive False"));
        Do("touch Player HomeToBella");
        // Movement stays off during the fade and comes back once the move is done.
        Assert.True(Logged("Fade: Animator Play FadeBetweenRooms") && !Get<Movement>("Player").enabled);
        Do("wait 1");
        Assert.Equal(new Vector3(16, -3, 0), Find("Player").transform.position);
        Assert.Equal(new Vector3(20, 0, -10), Camera.main.transform.position);
        Assert.True(Get<Movement>("Player").enabled && Get<AudioSource>("HomeMusic").volume == 0 && Get<AudioSource>("BellaMusic").volume == 1);
        var saved = Get<RoomChanger>("HomeToBella").SaveSongTimer;
        // The exit door saves the home track's position, and the return door holds the same value
        // to load.
        Assert.True(saved > 0 && Get<RoomChanger>("BellaToHome").LoadSongTimer == saved);
        Do("touch Player BellaToHome", "wait 1");
        Assert.Equal(0, Camera.main.transform.position.x);
        var home = Get<AudioSource>("HomeMusic");
        // On return, the home track resumes within a second of that saved time.
        Assert.True(home.volume == 1 && home.time >= saved && home.time < saved + 1);
    }

    [Fact]
    public void OnlyThePlayerStartsAChangeAndOnlyOneAtATime()
    {
        EnterLevel();
        Do("touch FootSoldier HomeToBella");
        Assert.False(Logged("Fade: Animator Play FadeBetweenRooms"));
        // The second door touch comes during the first change and is ignored, leaving the camera
        // in the second room at x 20.
        Do("touch Player HomeToBella", "touch Player BellaToHome", "wait 0.6");
        Assert.Equal(1, Count("Fade: Animator Play FadeBetweenRooms"));
        Assert.Equal(20, Camera.main.transform.position.x);
    }

    [Fact]
    public void TheFinalComicAndTrackComeOnlyOnceTheThreeBossesHaveDied()
    {
        EnterLevel();
        Ink("CookieBoss", 20);
        Ink("Bear", 20);
        Do("touch Player CottonToMom", "wait 1");
        Assert.True(Logged("MomMusic: AudioSource Play") && !Logged("FinalStartComic: SetActive True"));
        Ink("Cotton", 20);
        // Entering the Mom room shows the final comic only once Cotton has also died, so entering
        // a second time now brings it up.
        Do("touch Player CottonToMom", "wait 1");
        Assert.True(Logged("FinalStartComic: SetActive True") && Logged("FinalMusic: AudioSource Play"));
        Assert.Equal(1, Get<AudioSource>("FinalMusic").volume);
    }

    [Fact]
    public void AComicAwaitsItsEndThenJTakesThePlayerOn()
    {
        EnterLevel();
        Ink("CookieBoss", 20);
        Do("wait 2.1");
        Assert.True(Find("CookieBossComic").activeSelf && !Find("CookieBossStartComic").activeSelf && !Get<AudioListener>("Camera").enabled);
        // J during the comic's first second does nothing; 1.1 s later it closes the comic and
        // turns the listener back on.
        Do("press J", "wait 1");
        Assert.False(Logged("CookieBossComic: Animator Play ComicClose") || Get<AudioListener>("Camera").enabled);
        Do("wait 1.1", "press J");
        Assert.True(Logged("CookieBossComic: Animator Play ComicClose") && Get<AudioListener>("Camera").enabled);
        Do("wait 0.6");
        Assert.Equal(new Vector3(56, -3, 0), Find("Player").transform.position);
        Assert.Equal(new Vector3(60, 0, -10), Camera.main.transform.position);
    }
}
