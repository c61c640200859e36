/*
 * Checks the moves between scenes through Game.Play: the start panel and countdown bar, loading on
 * and wrapping back with key P, restarting, the typed title and credits, the music kept across
 * loads, and unknown commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlowTests
{
    [Fact]
    public void StartPanelShowsUntilTheGameStartsThenTheBarCountsDownToTheTimeout()
    {
        Game.Play(null, "wait 0.5");
        Assert.NotNull(GameObject.Find("StartPanel"));
        Assert.Null(GameObject.Find("GameUI"));

        var output = Game.Play(null, "wait 6");
        Assert.Contains("Event triggered: OnGameStarted", output);
        Assert.Null(GameObject.Find("StartPanel"));
        Assert.NotNull(GameObject.Find("GameUI"));
        Assert.InRange(GameObject.Find("CountDownBar").GetComponent<RectTransform>().anchoredPosition.x, -410f, -390f);
        Assert.DoesNotContain("OnTimeOut", output);

        // Running 11.1 seconds from the start must raise OnTimeOut exactly once.
        Assert.Equal(1, Game.Play(null, "wait 11.1").Split("Event triggered: OnTimeOut").Length - 1);
    }

    [Fact]
    public void TheStartButtonLoadsTheNextSceneAndKeyPWrapsFromTheLastToTheFirst()
    {
        Assert.Contains("[scene] 1 Birth", Game.Play(null, "send GameManager LoadNextLevel"));
        Assert.Equal(1, Application.loadedLevel);

        Assert.True(Game.InOrder(Game.Play(14, "key P"), "[scene] 14 Credits", "[scene] 0 Start"));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void RestartReloadsTheLostSceneWithTimeRunning()
    {
        var output = Game.Play(13, "wait 6.5", "send GameManager Restart", "wait 0.5");

        Assert.Equal(2, output.Split("[scene] 13 Death").Length - 1);
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(GameObject.Find("StartPanel"));
        Assert.Null(GameObject.Find("LosePanel"));
    }

    [Fact]
    public void TitleAndCreditsAreTypedOneLetterAtATimeWithTheSound()
    {
        var output = Game.Play(null, "wait 0.5");
        var title = GameObject.Find("Title").GetComponent<Text>().text;
        Assert.InRange(title.Length, 2, 6);
        // xUnit's StartsWith takes the expected start first, so this checks that the full title
        // begins with the letters shown so far.
        Assert.StartsWith(title, "From birth to the credits");
        Assert.Equal(title.Length, output.Split("[AudioSource] Title: PlayOneShot").Length - 1);

        output = Game.Play(14, "wait 3");
        Assert.Equal("Thanks for playing", GameObject.Find("Credits").GetComponent<Text>().text);
        // 18 is the length of "Thanks for playing", one PlayOneShot per letter.
        Assert.Equal(18, output.Split("[AudioSource] Credits: PlayOneShot").Length - 1);
    }

    [Fact]
    public void OneMusicPlaysThroughTheLoadsStopsAtDeathAndPlaysAgainAtTheCredits()
    {
        var output = Game.Play(13, "wait 24");

        Assert.True(Game.InOrder(output, "[AudioSource] Music: Play", "[scene] 13 Death", "[AudioSource] Music: Stop",
            "[scene] 14 Credits", "[AudioSource] Music: Play", "[scene] 0 Start"));
        Assert.Equal(2, output.Split("[AudioSource] Music: Play").Length - 1);
        // After the loads back to the start scene, only one dontdestroy component may exist.
        Assert.Single(Object.FindObjectsOfType(typeof(dontdestroy)));
    }

    [Fact]
    public void DeathLosesAtTheTimeoutShowsTheEndAndRollsTheCreditsFiveRealSecondsLater()
    {
        Game.Play(13, "wait 6.5");
        Game.AssertLost();
        Assert.True(GameObject.Find("End").GetComponent<Image>().enabled);

        Assert.Equal(13, Application.loadedLevel);
        // The level is lost at 6.5 seconds. At 11.5 seconds, five seconds later, the credits scene
        // 14 must have loaded.
        Game.Play(13, "wait 11.5");
        Assert.Equal(14, Application.loadedLevel);
    }

    [Fact]
    public void CreditsGoBackToTheStartAtTheTimeout()
    {
        Assert.True(Game.InOrder(Game.Play(14, "wait 11.5"), "[scene] 14 Credits", "Event triggered: OnTimeOut", "[scene] 0 Start"));
    }

    [Fact]
    public void AnUnknownObjectOrCommandPrintsOneLineAndTheRunGoesOn()
    {
        // The unknown object and the unknown command each print one Cannot run line, and the send
        // after them still loads level 1.
        var output = Game.Play(null, "click Nobody", "jump 3", "send GameManager LoadNextLevel");

        Assert.Contains("Cannot run: click Nobody", output);
        Assert.Contains("Cannot run: jump 3", output);
        Assert.Equal(1, Application.loadedLevel);
    }
}
