/*
 * Plays levels 7 to 12 (Cups, Lecture, Wedding, Coffee, Midlife, Pills) through Game.Play scripts
 * of waits, clicks, pointer moves and drags onto named objects or points. It then checks the
 * printed log lines and the scene left behind. ACupTurnedPastEightyDegreesLoses is the only test
 * that steps the engine itself with Engine.Frame and listens on the static Events.playerLost.
 * Positions are often compared as Vector2 casts, which drop z and compare x and y exactly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LateLevelTests
{
    /// <summary>
    /// Find gives null for a missing or inactive object, so the GetComponent call then throws
    /// NullReferenceException.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name).GetComponent<Renderer>().enabled;

    [Fact]
    public void CupsAllFilledAndStillFilledASecondLaterWin()
    {
        var output = Game.Play(7, "wait 1", "drag Ball1 Cup1", "drag Ball2 Cup2", "drag Ball3 Cup3", "wait 1.2");

        Assert.True(Game.InOrder(output, "[AudioSource] Ball1: Play", "[AudioSource] Ball3: Play", "Event triggered: OnPlayerWon", "[scene] 8 Lecture"));
    }

    [Fact]
    public void ABallTakenOutOfItsCupBeforeTheSecondIsOverDoesNotWin()
    {
        // Ball3 leaves its cup before the 1.2-second wait, so the cups are never all filled for
        // the second the win needs.
        Assert.DoesNotContain("OnPlayerWon", Game.Play(7, "wait 1", "drag Ball1 Cup1", "drag Ball2 Cup2", "drag Ball3 Cup3", "drag Ball3 3,1", "wait 1.2"));
    }

    [Fact]
    public void CupsWithOneEmptyAtTheTimeoutLose()
    {
        Game.Play(7, "wait 1", "drag Ball1 Cup1", "drag Ball2 Cup2", "wait 15");
        Game.AssertLost();
    }

    [Fact]
    public void ACupTurnedPastEightyDegreesLoses()
    {
        Game.Play(7, "wait 1.5");
        // Quaternion.Euler wraps −79 to 281 degrees and −81 to 279, so the cup is seen at those
        // wrapped angles. After one frame at −79, time still runs at scale 1.
        GameObject.Find("Cup2").transform.rotation = Quaternion.Euler(0, 0, -79);
        Engine.Frame(new Vector3(), false);
        Assert.Equal(1f, Time.timeScale);

        GameObject.Find("Cup2").transform.rotation = Quaternion.Euler(0, 0, -81);
        int lost = 0;
        // Over two frames past the limit, playerLost must fire once. The counter is removed before
        // the asserts, because a handler left on the static event would keep counting in later
        // runs.
        Events.LevelAction count = () => lost++;
        Events.playerLost += count;
        Engine.Frame(new Vector3(), false);
        Engine.Frame(new Vector3(), false);
        Events.playerLost -= count;
        Game.AssertLost();
        Assert.Equal(1, lost);
    }

    [Fact]
    public void TheArrowSwingsBetweenItsEnds()
    {
        Game.Play(7, "wait 0.03");
        Assert.InRange(GameObject.Find("Arrow").transform.position.x, 2.9f, 3f);
        Game.Play(7, "wait 1.04");
        Assert.InRange(GameObject.Find("Arrow").transform.position.x, -3f, -2.9f);
    }

    [Fact]
    public void LectureWithEveryNoteClickedIsWonAtTheTimeout()
    {
        // Notes are clicked in pairs at 3 and 6 seconds and the last at 8. The 6 seconds after
        // that reach the timeout win at 14.
        var output = Game.Play(8, "wait 3", "click Note1", "click Note2", "wait 3", "click Note3", "click Note4", "wait 2", "click Note5", "wait 6");

        Assert.True(Game.InOrder(output, "[AudioSource] Teacher: Play", "[Animator] Note1: finished", "[Animator] Note5: finished", "Event triggered: OnPlayerWon", "[scene] 9 Wedding"));
        Assert.DoesNotContain("OnPlayerLost", output);
    }

    [Fact]
    public void ANoteLeftEightUnitsBehindTheCameraLosesAndTheTeacherStops()
    {
        var output = Game.Play(8, "wait 3", "click Note2", "wait 7");

        Assert.True(Game.InOrder(output, "[AudioSource] Teacher: Play", "Event triggered: OnPlayerLost", "[AudioSource] Teacher: Stop"));
        var camera = GameObject.Find("MainCamera").transform.position.x;
        // Note1 was never clicked and must lie 8 to 8.1 units left of the camera when the loss is
        // checked.
        Assert.InRange(camera - GameObject.Find("Note1").transform.position.x, 8f, 8.1f);
        Assert.Equal(1, output.Split("Event triggered: OnPlayerLost").Length - 1);
        Game.AssertLost();
    }

    [Fact]
    public void TheLectureCameraEasesUpToItsTopSpeed()
    {
        Game.Play(8, "wait 2");
        var slow = GameObject.Find("MainCamera").transform.position.x;
        Game.Play(8, "wait 5");
        var fast = GameObject.Find("MainCamera").transform.position.x;

        // At 2 seconds the camera has moved 0.1 to 0.6 units. At 5 seconds it stands between 5.9
        // and 6.1.
        Assert.InRange(slow, 0.1f, 0.6f);
        Assert.InRange(fast - 2f, 3.9f, 4.1f);
    }

    [Fact]
    public void TheStudentTurnsTowardThePointerOnlyWithinThirtyDegrees()
    {
        Game.Play(8, "move 0,-1");
        Assert.InRange(GameObject.Find("Student").transform.rotation.eulerAngles.z, 18f, 19f);

        // The second move, to −5,5, must leave the student at the angle from the first move,
        // between 18 and 19 degrees.
        Game.Play(8, "move 0,-1", "move -5,5");
        Assert.InRange(GameObject.Find("Student").transform.rotation.eulerAngles.z, 18f, 19f);
    }

    [Fact]
    public void WeddingWithSuitPantsAndShoesWornWinsAtOnce()
    {
        var output = Game.Play(9, "wait 1", "drag Suit TopPosition", "drag Pants PantsPosition", "drag Shoes ShoesPosition", "wait 1.1");

        Assert.True(Game.InOrder(output, "Changing shoes", "[Animator] WinFrame: win", "Event triggered: OnPlayerWon", "[scene] 10 Coffee"));
    }

    [Fact]
    public void WeddingInAHoodieLosesAtTheTimeout()
    {
        var output = Game.Play(9, "wait 1", "drag Hoodie TopPosition", "drag Pants PantsPosition", "drag Shoes ShoesPosition", "wait 16");

        Assert.Contains("[Animator] smileFrame: lose", output);
        Game.AssertLost();
    }

    [Fact]
    public void AWornItemIsHiddenAndASecondOneForItsSlotSendsItBack()
    {
        var output = Game.Play(9, "wait 1", "drag Hoodie TopPosition");
        // Wearing the hoodie plays the paper sound, then logs the slot change, then plays the bump
        // sound.
        Assert.True(Game.InOrder(output, "[AudioSource] AudioPaper: Play", "Changing suit", "[AudioSource] AudioBump: Play"));
        Assert.False(Shown("Hoodie") || GameObject.Find("Hoodie").GetComponent<Collider2D>().enabled);
        Assert.True(Shown("HoodieDressed"));
        Assert.Equal(-5f, GameObject.Find("Hoodie").transform.position.x);

        // A suit dropped on the same slot shows the hoodie again, undressed, and shows both suit
        // parts.
        Game.Play(9, "wait 1", "drag Hoodie TopPosition", "drag Suit TopPosition");
        Assert.True(Shown("Hoodie") && Shown("SuitDressed") && Shown("SuitDressedTie"));
        Assert.False(Shown("HoodieDressed") || Shown("Suit") || Shown("SuitTie"));
    }

    [Fact]
    public void AnItemDroppedAwayFromItsSlotGoesBackWithThePaperSound()
    {
        var output = Game.Play(9, "wait 1", "drag Pants 0,2");

        // Pants dropped at 0,2, away from their slot, play the paper sound twice and end at 5,2.
        Assert.Equal(2, output.Split("[AudioSource] AudioPaper: Play").Length - 1);
        Assert.Equal(new Vector2(5, 2), (Vector2)GameObject.Find("Pants").transform.position);
        Assert.True(Shown("Pants"));
        Assert.DoesNotContain("Changing", output);
    }

    [Fact]
    public void CoffeeWithTwoRightIngredientsWinsAtTheTimeout()
    {
        var output = Game.Play(10, "wait 1", "drag Coffee Mug", "drag Milk Mug", "wait 12");

        Assert.True(Game.InOrder(output, "Edible: True", "[Animator] WinMainFrame: play", "Event triggered: OnPlayerWon", "[scene] 11 Midlife"));
    }

    [Fact]
    public void CoffeeWithSaltLosesAtTheTimeout()
    {
        var output = Game.Play(10, "wait 1", "drag Coffee Mug", "drag Milk Mug", "drag Salt 1,1", "wait 11");

        Assert.True(Game.InOrder(output, "Edible: False", "[Animator] LoseMainFrame: play", "Event triggered: OnPlayerLost"));
        Game.AssertLost();
    }

    [Fact]
    public void AnIngredientInTheMugShowsAboveTheLastAndOneDroppedElsewhereStaysOut()
    {
        // Milk dropped at 1.5,0.5 counts as in the mug, and its in-cup sprite is drawn at order
        // 100, above the coffee's. Salt dropped at 3,0 stays out.
        Game.Play(10, "wait 1", "drag Coffee Mug", "drag Milk 1.5,0.5", "drag Salt 3,0");

        Assert.Null(GameObject.Find("Coffee"));
        Assert.Null(GameObject.Find("Milk"));
        Assert.Equal(100, GameObject.Find("MilkInCup").GetComponent<Renderer>().sortingOrder);
        Assert.True(GameObject.Find("CoffeeInCup").GetComponent<Renderer>().sortingOrder < 100);
        Assert.NotNull(GameObject.Find("Salt"));
        Assert.Null(GameObject.Find("SaltInCup"));
    }

    [Fact]
    public void MidlifeWithTheThreeNeededItemsPackedWins()
    {
        var output = Game.Play(11, "wait 1", "drag Item1 dropOffPoint", "drag Item3 dropOffPoint", "drag Item5 dropOffPoint", "wait 13");

        Assert.True(Game.InOrder(output, "Okay pickup", "Okay pickup", "Okay pickup", "[Animator] WinScreen: win", "Event triggered: OnPlayerWon", "[scene] 12 Pills"));
    }

    [Fact]
    public void MidlifeWithAnUnneededItemOrTooFewLoses()
    {
        // Four items, with Item2 among them, print Wrong pickup and lose. The second run has only
        // two of the three needed items and loses too.
        Assert.Contains("Wrong pickup", Game.Play(11, "wait 1", "drag Item1 dropOffPoint", "drag Item2 dropOffPoint", "drag Item3 dropOffPoint", "drag Item5 dropOffPoint", "wait 12"));
        Game.AssertLost();

        Game.Play(11, "wait 1", "drag Item1 dropOffPoint", "drag Item3 dropOffPoint", "wait 12");
        Game.AssertLost();
    }

    [Fact]
    public void APackedItemRidesWithTheCameraAndAMissedDropGoesBackUp()
    {
        // Item1, once packed, rides as the camera's child and ends at y = −3. Item2, dropped at
        // −1,−1, goes back to y = 2.2. Only one output line may start with Picked up.
        var output = Game.Play(11, "wait 1", "drag Item1 dropOffPoint", "drag Item2 -1,-1", "wait 3", "drag Item1 0,3");

        var camera = GameObject.Find("MainCamera").transform;
        var item1 = GameObject.Find("Item1").transform;
        Assert.True(camera.position.x > 2);
        Assert.Equal(camera, item1.parent);
        Assert.Equal(-3f, item1.position.y, 3);
        Assert.Equal(2.2f, GameObject.Find("Item2").transform.position.y);
        Assert.Contains("Dropped", output);
        Assert.Single(output.Split('\n'), l => l.StartsWith("Picked up"));
    }

    [Fact]
    public void PillsAllSortedWinAtOnce()
    {
        var output = Game.Play(12, "wait 1", "drag greenPill1 GreenBox", "drag greenPill2 GreenBox", "drag redPill1 RedBox", "drag redPill2 RedBox", "drag bluePill1 BlueBox", "drag bluePill2 BlueBox", "wait 1.1");

        Assert.True(Game.InOrder(output, "[Animator] grandpaFrame: finished", "Event triggered: OnPlayerWon", "[scene] 13 Death"));
        Assert.Equal(1, output.Split("[Animator] grandpaFrame: finished").Length - 1);
    }

    [Fact]
    public void PillsWithABoxShortLoseAtTheTimeout()
    {
        Game.Play(12, "wait 1", "drag greenPill1 GreenBox", "drag greenPill2 GreenBox", "drag redPill1 RedBox", "drag redPill2 RedBox", "drag bluePill1 BlueBox", "wait 15");
        Game.AssertLost();
    }

    [Fact]
    public void APillCountsOnlyInItsOwnBoxAndOnlyWhileInside()
    {
        // greenPill2 dragged back out to −4,0 no longer counts. A red pill in the green box does
        // not fill it either.
        Game.Play(12, "wait 1", "drag greenPill1 GreenBox", "drag greenPill2 GreenBox", "drag greenPill2 -4,0");
        Assert.False(GameObject.Find("GreenBox").GetComponent<pillCounter>().isFull());

        Game.Play(12, "wait 1", "drag redPill1 GreenBox", "drag greenPill1 GreenBox");
        Assert.False(GameObject.Find("GreenBox").GetComponent<pillCounter>().isFull());
    }

    [Fact]
    public void GrandpaFollowsThePointerSideways()
    {
        Game.Play(12, "move 3,2");

        // A pointer at 3,2 moves grandpa to x = 3, while y stays at −1.
        Assert.Equal(new Vector2(3, -1), (Vector2)GameObject.Find("grandpa").transform.position);
    }
}
