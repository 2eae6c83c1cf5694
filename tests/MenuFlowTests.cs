/*
 * Plays the menu through the Game example: each test, on a fresh scene in its own folder, sends
 * input lines with Run or Frames and checks the printed controls, the mManager fields read through
 * Menu, and the savedData.bak file. Fields such as GameStatus are set by hand between runs to
 * reach states that input lines alone don't reach. A printed control reads as kind, rectangle,
 * quoted text and style, so assertions match parts of those lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuFlowTests : Start
{
    /// <summary>
    /// Step prints this line instead of the screen once the game quits, so EndsWith checks that the
    /// run ended by quitting.
    /// </summary>
    static readonly string Quit = "quit" + Environment.NewLine;

    [Fact]
    public void HelpShowsStoryAndTacticsPagesThenReturns()
    {
        // The first Run builds the Game, whose constructor already drew the HELP button that this
        // click finds.
        Assert.Contains("Label (45, 10, 934, 708) \"STORY\\n\\n", Run("click HELP"));
        Assert.Contains("\"TACTICS\\n\\n", Run("click Page 2"));
        Assert.Contains("\"STORY\\n\\n", Run("click Page 1"));
        string menu = Run("click Return");
        Assert.DoesNotContain("STORY", menu);
        Assert.Contains("\"HELP\"", menu);
    }

    [Fact]
    public void NewGameShowsLoadingThenStartsTheRaceWithTheChosenCar()
    {
        // One frame only: the loading box is drawn while the menu is still up; the following
        // 30-frame Run reaches the race.
        string loading = Frames(1, "click New Game");
        Assert.Contains("Box (137, 139, 800, 495) \"loading_p\"", loading);
        Assert.Contains("\"HELP\"", loading);
        string race = Run("");
        Assert.DoesNotContain("\"HELP\"", race);
        Assert.DoesNotContain("loading_p", race);
        // Only Gablota, the default car, stays active: Renault and Car4 sit between UFO4 and it in
        // creation order, and audi between it and Menu.
        Assert.Contains("UFO4 (0, 0, 0), Gablota (0, 0, 0), Menu", race);
        Assert.Equal(1, Menu.puskNum);
        Assert.Equal("5", Menu.playerSettings[0]);
    }

    [Fact]
    public void ResumeContinuesOnlyARaceInProgress()
    {
        // Before any race, Resume leaves the menu up and GameStatus at 0.
        Assert.Contains("\"HELP\"", Run("click Resume"));
        Assert.Equal(0, Menu.GameStatus);
        Menu.GameStatus = 9;
        Run("click Bicon");
        string race = Run("click Resume");
        Assert.Equal(6, Menu.GameStatus);
        Assert.DoesNotContain("\"HELP\"", race);
        Assert.Contains("UFO4 (0, 0, 0), audi (0, 0, 0), Menu", race);
    }

    [Fact]
    public void QuitEndsTheGameWithoutSaving()
    {
        // Run with no lines only starts the game and prints its first screen.
        Run();
        Menu.GameStatus = 9;
        Assert.EndsWith(Quit, Run("click Quit"));
        Assert.True(Application.quitting);
        Assert.False(File.Exists("savedData.bak"));
    }

    [Fact]
    public void EscapeDialogResumesOrQuitsWithoutSavingOutsideARace()
    {
        Run("click New Game");
        Assert.Contains("\"Do you really want to quit?\"", Run("key Escape"));
        Assert.DoesNotContain("Do you really want to quit?", Run("click Resume game"));
        Run("key Escape");
        Assert.EndsWith(Quit, Run("click Quit"));
        Assert.False(File.Exists("savedData.bak"));
    }

    [Theory]
    [InlineData(45)]
    [InlineData(5)]
    public void EscapeDialogQuitSavesTheRaceInSaveTreksOrder(int cameraPoint)
    {
        // Bicon4 picks Renault, the car whose state is filled in below.
        Run("click Bicon4", "click New Game");
        Menu.GameStatus = 9;
        CarController car = GameObject.Find("Renault").GetComponent<CarController>();
        car.diveInto = true;
        car.lastCrossed = 3;
        car.brake = 0.5f;
        car.current_point = 41;
        car.TimeAnchor = 0.25f;
        car.ScoreRace = 120;
        car.kadr_ = 7;
        car.transform.position = new Vector3(1f, 2f, 3f);
        car.transform.rotation = new Quaternion(0f, 1f, 0f, 0f);
        car.T_G[0].transform.position = new Vector3(4f, 5f, 6f);
        car.T_G[0].transform.rotation = new Quaternion(0f, 0f, 1f, 0f);
        CarCamera camera = GameObject.Find("Main Camera").GetComponent<CarCamera>();
        camera.transform.position = new Vector3(7f, 8f, 9f);
        camera.transform.rotation = new Quaternion(0f, 1f, 0f, 0f);
        camera.current_point = cameraPoint;
        camera.trassa_points = Enumerable.Range(0, 50).Select(i => i * 0.5f).ToArray();

        Assert.EndsWith(Quit, Run("key Escape", "click Quit"));
        // Through Quaternion.eulerAngles, (0, 1, 0, 0) gives (0, 180, 0) and (0, 0, 1, 0) gives
        // (0, 0, 180); the track points run backwards from the camera's point, at most 40 of them,
        // so point 45 gives 22.5 down to 3 and point 5 gives 2.5 down to 0.
        string[] expected = "1 True 3 0 0 0 0.5 0 0 0 0 False 0 0 False 0 False 0 0 0 41 0 5 0 100 0 0 0.25 False 120 7".Split(' ')
            .Append((Time.time - 0.25f).ToString())
            .Concat("1 2 3 0 180 0 1 4 5 6 0 0 180 0 1 0 0 7 8 9 180".Split(' ')).Append(cameraPoint.ToString())
            .Concat(Enumerable.Range(0, cameraPoint + 1).Reverse().Take(40).Select(i => (i * 0.5f).ToString())).ToArray();
        Assert.Equal(expected, File.ReadAllLines("savedData.bak"));
    }

    [Fact]
    public void ResultMessagesFollowTheGameStatus()
    {
        Run();
        Menu.GameStatus = 1;
        Menu.looserUFO = 1;
        Menu.TimeMonitor = 61.5f;
        Menu.QualNumb = 7f;
        // With looserUFO 1 the winner also sees the prize, its name and its picture.
        string prize = Run("");
        Assert.Contains("\"Congratulation! You are the WINNER! Here is your prize.\"", prize);
        Assert.Contains("\"Quantum teleportation module\"", prize);
        Assert.Contains("Box (141, 138, 108, 58) \"teleport\"", prize);
        string winner = "\"Congratulation! You are the WINNER!    time: 61.5  skills:  7\"";
        // After clicking track button 3, or with looserUFO 2, the winner line shows the time 61.5
        // and skills 7.
        Assert.Contains(winner, Run("click 3"));
        Menu.looserUFO = 2;
        Assert.Contains(winner, Run(""));
        Menu.GameStatus = 2;
        Assert.Contains("\"Sorry! Mission is failed!\"", Run(""));
        Menu.GameStatus = 3;
        Assert.Contains("\"You've finished. But UFO won the race. Try to drive faster!   time: 61.5  skills:  7\"", Run(""));
        Menu.GameStatus = 12;
        Assert.Contains("\"You cannot finish the level because it's demo version. Please buy full version and play without limitations.\"", Run(""));
    }

    [Fact]
    public void SavedNoticeClosesOnResume()
    {
        Run("click New Game");
        // Set by hand, the flag shows the saved notice; Resume hides it and clears the flag.
        Menu.confirmDialog2 = true;
        Assert.Contains("\"Current game scene content is saved.\"", Run(""));
        Assert.DoesNotContain("Current game scene content is saved.", Run("click Resume"));
        Assert.False(Menu.confirmDialog2);
    }

    [Fact]
    public void BuyNowOpensTheCheckoutAddress()
    {
        Run();
        // The open line comes first because Frame prints it at the end of the frame with the
        // click, before the screen is printed.
        Assert.StartsWith("open https://secure.avangate.com/order/checkout.php?CURRENCY=USD&PRODS=YOUR_PRODUCT_ID&QTY=1" + Environment.NewLine, Run("click Buy now!"));
    }
}
