using System;
using System.IO;
using UnityEngine;
using Xunit;

// The example's scene, its working folder and Unity's statics are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh start of the example in a folder of its own, with empty results files.
public abstract class Start : IDisposable
{
    readonly string home = Directory.GetCurrentDirectory();
    readonly StringWriter output = new StringWriter();
    protected readonly string folder = Directory.CreateTempSubdirectory().FullName;
    Game game;

    protected Start()
    {
        for (int n = 1; n <= 8; n++)
            File.WriteAllText(Path.Combine(folder, "results" + n + ".tr"), "");
        Directory.SetCurrentDirectory(folder);
    }

    // Starts the game on the first call; returns what the example printed for these input lines.
    protected string Run(params string[] lines)
    {
        return Frames(30, lines);
    }

    protected string Frames(int frames, params string[] lines)
    {
        output.GetStringBuilder().Clear();
        game ??= new Game(output, 1024, 768);
        foreach (string line in lines)
            game.Step(line, frames);
        return output.ToString();
    }

    protected string Begin(int width, int height)
    {
        game = new Game(output, width, height);
        return output.ToString();
    }

    protected static mManager Menu { get { return GameObject.Find("Menu").GetComponent<mManager>(); } }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(home);
        Directory.Delete(folder, true);
    }
}

public class StartTests : Start
{
    [Fact]
    public void StartDrawsTheMenuAndPlaysTheMusic()
    {
        string screen = Run();
        foreach (string drawn in new[] {
            "\"CANYON RACES\" BigLett", "Button (141, 138, 108, 35) \"Buy now!\"", "Welcome to the competition!",
            "\"BEST RESULTS\"", "\"SETTINGS\"", "Box (647, 256, 18, 18) \"2\"", "\"Choosen car McLaren MP4\"",
            "\"Ace\" IntText:", "\"Proc\" NudeText:", "\"HELP\"", "\"New Game\"", "\"Resume\"", "\"Quit\"",
            "playing: bgr_music at volume 0.1" })
            Assert.Contains(drawn, screen);
    }
}
