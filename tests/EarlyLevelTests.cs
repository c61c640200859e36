/*
 * Plays levels 1 to 6 (Birth, Feeding, Kids, Tiles, Pimples, Tinder) through Game.Play, which
 * takes a level and a script of commands such as "wait s", "click x,y", "click Name" and "drag
 * Name x,y" or "drag Name Target", and returns the printed output as a string. Tests check log
 * lines like "[Animator] Name: trigger" and "[scene] N Name" with Game.InOrder, then look at the
 * scene left behind through GameObject.Find and Time.timeScale. Occurrences are counted as
 * Split(text).Length - 1, so a line printed once gives 1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EarlyLevelTests
{
    /// <summary>Five clicks, each as the marker crosses the Swing's centre, and the time for the win.</summary>
    static readonly string[] FiveHits = new[] { "wait 1.5" }.Concat(Enumerable.Repeat(new[] { "click 0,0", "wait 0.98" }, 5).SelectMany(c => c)).Append("wait 1").ToArray();

    [Fact]
    public void BirthIsWonByFiveHitsASixthIsNotCountedAndFeedingLoads()
    {
        // SkipLast drops the closing "wait 1", puts a sixth click 0.98 seconds after the fifth,
        // and then adds the same one-second wait.
        var output = Game.Play(1, FiveHits.SkipLast(1).Append("click 0,0").Append("wait 1").ToArray());

        Assert.True(Game.InOrder(output, "[AudioSource] BabyCry: Play", "HITS: 1", "[Animator] Baby1: jump", "HITS: 5", "[Animator] Baby5: jump", "[scene] 2 Feeding"));
        Assert.Equal(2, Application.loadedLevel);
        Assert.DoesNotContain("HITS: 6", output);
    }

    [Fact]
    public void BirthMissFlashesTheHitPanelAndTakesHalfASecondOffBeforeTheLoss()
    {
        // The first run stops right after a click at 1.2 seconds, before the crossing at 1.5. The
        // second waits 9.4 seconds more, 10.6 in all, which is short of the 11.5 that
        // SwingsWithTooFewHitsLoseAtTheTimeout waits without any click.
        Assert.Contains("Miss", Game.Play(1, "wait 1.2", "click 0,0"));
        Assert.NotNull(GameObject.Find("HitPanel"));

        Game.Play(1, "wait 1.2", "click 0,0", "wait 9.4");
        Game.AssertLost();
    }

    [Fact]
    public void FeedingIsWonByFiveHitsWithTheBabyAndItsSound()
    {
        var output = Game.Play(2, FiveHits);

        Assert.True(Game.InOrder(output, "HITS: 5", "[Animator] Baby: finished", "[AudioSource] Audio: Play", "[scene] 3 Kids"));
        // Find skips inactive objects, so null holds whether Baby4 was destroyed or only made
        // inactive.
        Assert.Null(GameObject.Find("Baby4"));
    }

    [Fact]
    public void SwingsWithTooFewHitsLoseAtTheTimeout()
    {
        Game.Play(1, "wait 11.5");
        Game.AssertLost();
        Game.Play(2, "wait 1.5", "click 0,0", "wait 10");
        Game.AssertLost();
    }

    [Fact]
    public void KidsKeptFromTheTrapsUntilTheTimeoutWin()
    {
        var output = Game.Play(3, "wait 3.2", "drag Kid1 -5,0", "drag Kid2 5,0", "drag Kid3 -2,2", "wait 14");

        Assert.True(Game.InOrder(output, "[Animator] smile: win", "[scene] 4 Tiles"));
        Assert.DoesNotContain("die", output);
    }

    [Fact]
    public void KidsThatReachTheirTrapsDieAndLose()
    {
        var output = Game.Play(3, "wait 13");

        Assert.True(Game.InOrder(output, "[Animator] Kid1: dieElectricity", "[Animator] smile: lose", "[AudioSource] Level: Play", "[Animator] Kid2: dieFire", "[Animator] Kid3: dieFire"));
        // Three kids die, yet exactly one OnPlayerLost event may be printed.
        Assert.Equal(1, output.Split("Event triggered: OnPlayerLost").Length - 1);
        Game.AssertLost();
    }

    [Fact]
    public void KidsWakeOneByOneAndGrowAsTheyWalkDown()
    {
        Game.Play(3, "wait 2.5");
        Assert.NotNull(GameObject.Find("Kid2"));
        Assert.Null(GameObject.Find("Kid3"));

        Game.Play(3, "wait 8");
        var kid3 = GameObject.Find("Kid3").transform;
        Assert.True(kid3.position.y < -2);
        // The expected scale is 0.01 × (10 − y)², checked to two decimals. At y = −3 this gives
        // 13² × 0.01 = 1.69.
        Assert.Equal(0.01f * (10 - kid3.position.y) * (10 - kid3.position.y), kid3.localScale.x, 2);
    }

    [Fact]
    public void ADraggedKidStopsAtTheRoomWall()
    {
        Game.Play(3, "wait 1.5", "drag Kid1 9,1");

        Assert.InRange(GameObject.Find("Kid1").transform.position.x, 5f, 6f);
    }

    [Fact]
    public void AKidDraggedOntoTheStairsLosesThreeQuartersOfASecondLater()
    {
        // The two runs bracket three quarters of a second. At 0.6 seconds after the drag, time
        // still runs at scale 1; at 0.8 seconds the level is lost.
        Game.Play(3, "wait 1.5", "drag Kid1 Stairs", "wait 0.6");
        Assert.Equal(1f, Time.timeScale);
        Game.Play(3, "wait 1.5", "drag Kid1 Stairs", "wait 0.8");
        Game.AssertLost();
    }

    [Fact]
    public void TilesOnTheirEndpointsWinAtTheTimeout()
    {
        var output = Game.Play(4, "wait 1", "drag Tile3 Endpoint3", "drag Tile17 Endpoint17", "drag Tile20 Endpoint20", "wait 10.5");

        Assert.Equal(2, output.Split("[AudioSource] Tile17: Play").Length - 1);
        Assert.True(Game.InOrder(output, "[AudioSource] WinSound: Play", "[Animator] Animation: win", "[scene] 5 Pimples"));
    }

    [Fact]
    public void ATileLeftAwayLosesAtTheTimeout()
    {
        var output = Game.Play(4, "wait 1", "drag Tile3 Endpoint3", "drag Tile17 Endpoint17", "wait 11");

        Assert.True(Game.InOrder(output, "[AudioSource] LoseSound: Play", "[Animator] Animation: lose"));
        Game.AssertLost();
    }

    [Fact]
    public void PimplesAllPoppedUntilTheTimeoutWin()
    {
        // After an opening 1.1 seconds come 22 clicks on pimple(Clone), the name Instantiate gives
        // a copy, each followed by 0.46 seconds: 1.1 + 22 × 0.46 = 11.22 seconds in all.
        var commands = new[] { "wait 1.1" }.Concat(Enumerable.Repeat(new[] { "click pimple(Clone)", "wait 0.46" }, 22).SelectMany(c => c));
        var output = Game.Play(5, commands.ToArray());

        Assert.True(Game.InOrder(output, "[AudioSource] pimple(Clone): Play", "[ParticleSystem] StandardPuss: Play", "[Animator] Braces: win", "[scene] 6 Tinder"));
        Assert.DoesNotContain("Braces: lose", output);
    }

    [Fact]
    public void APimpleLeftFourSecondsBurstsStopsTheSpawningAndLoses()
    {
        var output = Game.Play(5, "wait 7");

        var burst = output.IndexOf("[ParticleSystem] EmergencyPuss: Play");
        Assert.True(Game.InOrder(output, "[Animator] Braces: lose", "[ParticleSystem] EmergencyPuss: Play"));
        Assert.DoesNotContain("New timer", output.Substring(burst));
        Assert.Equal(2, output.Split("[ParticleSystem] EmergencyPuss: Play").Length - 1);
        Game.AssertLost();
    }

    [Fact]
    public void PimplesAppearOnTheFaceAndGrow()
    {
        Game.Play(5, "wait 4.5");
        var pimples = GameObject.FindGameObjectsWithTag("pimple");
        var face = GameObject.Find("Boy").GetComponent<PolygonCollider2D>();

        // FindGameObjectsWithTag returns the pimples in the order of Engine.objects, so the first
        // found must be larger than the third.
        Assert.Equal(3, pimples.Length);
        Assert.All(pimples, p => Assert.True(face.OverlapPoint(p.transform.position)));
        Assert.True(pimples[0].transform.localScale.x > pimples[2].transform.localScale.x);
    }

    [Fact]
    public void TinderWithAllFourRightWinsAtOnce()
    {
        var output = Game.Play(6, "wait 1", "drag Cutie 5,0", "wait 0.6", "drag Zoidberg 5,0", "wait 0.6", "click Nope", "wait 0.6", "click Nope", "wait 2.5");

        Assert.True(Game.InOrder(output, "People counter: 4", "[Animator] AnimateFrame: win", "[scene] 7 Cups"));
    }

    [Fact]
    public void ATinderCardSwipedWrongLosesAndShowsItsImage()
    {
        Game.Play(6, "wait 1", "drag Cutie -5,0");
        Game.AssertLost();
        Assert.True(GameObject.Find("LoseScreen").GetComponent<Image>().enabled);

        Game.Play(6, "wait 1", "click Like", "wait 0.6", "click Like", "wait 0.6", "click Like");
        Game.AssertLost();
        Assert.True(GameObject.Find("KnifeLoseScreen").GetComponent<Image>().enabled);
        Assert.False(GameObject.Find("OldLadyLoseScreen").GetComponent<Image>().enabled);
    }

    [Fact]
    public void ATinderCardIsJudgedOnceAndOneReleasedInTheMiddleEasesBackUntilTheTimeoutLoses()
    {
        // Clicking a card that was already dragged right must not judge it again, so exactly one
        // "People counter" line is printed.
        Assert.Equal(1, Game.Play(6, "wait 1", "drag Cutie 5,0", "click Cutie").Split("People counter").Length - 1);

        // A card released at x = 2 is still within 0.1 of it at once. One second later it is back
        // at 0, to three decimals, without being counted.
        Game.Play(6, "wait 1", "drag Cutie 2,0");
        Assert.InRange(GameObject.Find("Cutie").transform.position.x, 1.9f, 2f);
        var output = Game.Play(6, "wait 1", "drag Cutie 2,0", "wait 1");
        Assert.Equal(0f, GameObject.Find("Cutie").transform.position.x, 3);
        Assert.DoesNotContain("People counter", output);

        Game.Play(6, "wait 16.5");
        Game.AssertLost();
    }
}
