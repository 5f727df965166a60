/*
 * Walks through the main menu and the final comic's choice buttons by clicks, checking panels,
 * scene loads and whether the engine has quit.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartLeadsThroughTheIntroComicIntoTheLevel()
    {
        Do("click MainMenu StartGame");
        // The click sound and the F object come at once; the scene load follows after 1.1 s.
        Assert.True(Logged("ButtonClick: AudioSource Play") && Find("F").activeSelf);
        Do("wait 1.1");
        Assert.True(Logged("SceneManager: LoadScene 1") && Find("IntroComic") != null);
        Do("wait 5");
        Assert.True(Logged("SceneManager: LoadScene 2"));
        Assert.Equal(new Vector3(-5, -3, 0), Find("Player").transform.position);
        Assert.Equal(0, Camera.main.transform.position.x);
    }

    [Fact]
    public void CreditsSwapWithTheMainPanelAndQuitQuits()
    {
        // The resolution line comes from starting the example in Play's constructor, before any
        // click.
        Assert.True(Logged("Screen: SetResolution 1024x768 fullscreen True"));
        Do("click MainMenu Credits");
        Assert.True(Find("Credit").activeSelf && !Find("Main").activeSelf);
        Do("click MainMenu Return");
        Assert.True(!Find("Credit").activeSelf && Find("Main").activeSelf);
        Do("click MainMenu Quit");
        Assert.True(Logged("ButtonClick: AudioSource Play") && Engine.Quit);
    }

    [Fact]
    public void TheFinalChoiceShowsEachEndingAndQuits()
    {
        EnterLevel();
        Do("click MomComic ChoseMemory");
        Assert.True(Find("MemoriesEnding").activeSelf && !Find("FamilyEnding").activeSelf);
        // Picking the family ending after the memory one swaps which ending is shown, and Quit
        // sets the engine's quit flag.
        Do("click MomComic ChoseFamiliy", "click MomComic Quit");
        Assert.True(Find("FamilyEnding").activeSelf && Engine.Quit);
    }
}
