/*
 * Checks the menu's panels by clicking in the Game example and reading the printed controls and
 * mManager fields: best results read from the results files, track, car and UFO choices, the
 * player name field, the sound switch, and the scaling of the menu to small screens. Each test
 * starts from empty results files in its own folder, written before the first Run so the menu
 * reads them at start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuPanelTests : Start
{
    /// <summary>
    /// GameObject.Find skips inactive objects, so this works only while the car is active.
    /// </summary>
    static CarController Car(string name) { return GameObject.Find(name).GetComponent<CarController>(); }

    [Fact]
    public void BestResultsShowTheFirstTenRecords()
    {
        // Eleven records of three lines each: name, time and score.
        File.WriteAllLines("results6.tr", Enumerable.Range(0, 11).SelectMany(i => new[] { "Racer" + i, (100 + i) + ".456789", (50 - i).ToString() }));
        string screen = Run();
        Assert.Contains("Box (152, 292, 140, 20) \"Racer0\"", screen);
        // The time is cut, not rounded, to two decimals: 100.456789 shows as 100.45.
        Assert.Contains("Box (297, 292, 65, 20) \"100.45\"", screen);
        Assert.Contains("Box (367, 292, 45, 20) \"50\"", screen);
        // Rows are 24 pixels apart: Racer0 at y 292, Racer9 at 292 + 9 × 24 = 508, and the
        // eleventh record is not drawn.
        Assert.Contains("Box (152, 508, 140, 20) \"Racer9\"", screen);
        Assert.DoesNotContain("Racer10", screen);
    }

    [Fact]
    public void TrackButtonsChooseTheTrackAndRereadItsResults()
    {
        // With empty results files, each row's name box is drawn empty.
        Assert.Contains("Box (152, 292, 140, 20) \"\"", Run());
        foreach (int n in new[] { 5, 1, 3 })
            File.WriteAllLines("results" + n + ".tr", new[] { "Track" + n, "1.5", "7" });
        foreach ((string button, int element) in new[] { ("1", 4), ("5", 0), ("3", 2) }) {
            string screen = Run("click " + button);
            Assert.Equal(element, Menu.colorElement);
            // The 18x18 box at (647, 256) shows the chosen track's number; track button n sets
            // colorElement to n - 1 and reads resultsn.tr.
            Assert.Contains("Box (647, 256, 18, 18) \"" + button + "\"", screen);
            Assert.Contains("Box (152, 292, 140, 20) \"Track" + (element + 1) + "\"", screen);
        }
    }

    [Fact]
    public void CarPicturesChooseTheCarWhoseControllerTheSoundButtonReads()
    {
        foreach ((string picture, int car, string text, string name) in new[] {
            ("Bicon4", 1, "Porshe Cayenne", "Renault"), ("Bicon3", 2, "Volkswagen", "Car4"),
            ("Bicon", 4, "Audi AV01", "audi"), ("Bicon2", 3, "McLaren MP4", "Gablota") }) {
            string screen = Run("click " + picture);
            Assert.Equal(car, Menu.choosenCar);
            Assert.Same(GameObject.Find(name), Menu.avaliableCars[car - 1]);
            Assert.Contains("\"Choosen car " + text + "\"", screen);
            Assert.Contains("Box (461, 394, 190, 100) \"" + picture + "\"", screen);
            // The sound button's label follows the chosen car's controller, so switching that
            // car's flag changes it.
            Car(name).sound_on = false;
            Assert.Contains("\"Turn on sound\"", Run(""));
            Car(name).sound_on = true;
        }
        Run("click New Game");
        // GameStatus 2 and mainMenu put the menu back up after a race, where the car pictures
        // still work.
        Menu.GameStatus = 2;
        Menu.mainMenu = true;
        Run("", "click Bicon4");
        Assert.Equal(1, Menu.choosenCar);
        Menu.avaliableCars[0].GetComponent<CarController>().sound_on = false;
        Assert.Contains("\"Turn on sound\"", Run(""));
    }

    [Fact]
    public void UfoPictureChoosesTheOpponentAndParksTheOneBefore()
    {
        // The picture UFO3 sets choosenUFO to 2; the two difficulty labels swap styles.
        string screen = Run("click UFO3");
        Assert.Equal(2, Menu.choosenUFO);
        Assert.Contains("\"Proc\" IntText", screen);
        Assert.Contains("\"Ace\" NudeText", screen);
        // UFO1 is moved to (0, 18.25, 21.2) while UFO2, the chosen one, stays at the origin.
        Assert.Contains("UFO1 (0, 18.25, 21.2), UFO2 (0, 0, 0)", screen);
    }

    [Fact]
    public void NameFieldClearsOnFocusKeepsThirtyCharactersAndReturnDropsTheLast()
    {
        // Focusing the field empties it.
        Assert.Contains("TextField (147, 224, 200, 20) \"\"", Run("click Player Name"));
        // 28 a's plus "bcd" is 31 characters; the limit of 30 keeps "bc".
        Run("type " + new string('a', 28) + "bcd");
        Assert.Equal(new string('a', 28) + "bc", Menu.NameToEdit);
        // Return drops the last character and moves focus to HLP_, so the x typed after it never
        // reaches the field.
        Run("key Return", "type x");
        Assert.Equal(new string('a', 28) + "b", Menu.NameToEdit);
        Assert.Equal("HLP_", GUI.GetNameOfFocusedControl());
    }

    [Fact]
    public void SoundButtonSwitchesTheCameraEveryCarAndTheMusic()
    {
        string off = Run("click Turn off sound");
        Assert.Contains("\"Turn on sound\"", off);
        // Switching sound off sets the music's volume to 0 without stopping it; switching on
        // restores 0.1.
        Assert.Contains("playing: bgr_music at volume 0" + Environment.NewLine, off);
        Assert.False(GameObject.Find("Main Camera").GetComponent<CarCamera>().sound_on);
        Assert.All(Menu.avaliableCars, car => Assert.False(car.GetComponent<CarController>().sound_on));
        string on = Run("click Turn on sound");
        Assert.Contains("\"Turn off sound\"", on);
        Assert.Contains("playing: bgr_music at volume 0.1", on);
        Assert.All(Menu.avaliableCars, car => Assert.True(car.GetComponent<CarController>().sound_on));
    }

    /// <summary>
    /// At full scale the title box is 750 by 80: times 0.8 it is 600 by 64, times 0.5926 it is
    /// 444.44 by 47.41.
    /// </summary>
    [Theory]
    [InlineData(640, 480, 0.8f, "Box (20, 44, 600, 64)", 10, 12, 16)]
    [InlineData(480, 320, 0.5926f, "Box (17.78, 15.85, 444.44, 47.41)", 8, 10, 12)]
    public void SmallScreensScaleTheMenuAndItsFonts(int width, int height, float scale, string titleBox, int text, int simple, int buttons)
    {
        string screen = Begin(width, height);
        // Compared to four decimal places.
        Assert.Equal(scale, Menu.kf_comp, 4);
        Assert.Contains(titleBox, screen);
        Assert.Contains("\"Choosen car McLaren MP4\" NudeText:" + text, screen);
        Assert.Contains("\"HELP\" LBText:" + buttons, screen);
        Assert.Equal(simple, Menu.SimpleText.fontSize);
    }
}
