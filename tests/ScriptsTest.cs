/*
 * Plays the scripts through Play.Load and Play.Frame, feeding input lines as the console program
 * would, and checks printed text and scene state. Each test begins with Load, which clears the
 * scene. Static values such as HealthBar's energy and money and PlayerPrefs carry over between
 * tests. Frame redirects standard output on each call so that one frame's print can be searched.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the scripts' static state, run one at a time.
public class ScriptsTest
{
    // Plays one frame and returns what it printed.
    static string Frame(string line = "")
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Play.Frame(line);
        return output.ToString();
    }

    /// <summary>
    /// This throws if no object has that name, and casts null if the object lacks the component.
    /// </summary>
    static T Find<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

    [Fact]
    public void SelectionSwapsFightersAndReturnStartsTheStreet()
    {
        Play.Load("");
        var p1 = Find<GUITexture>("p1");
        var p2 = Find<GUITexture>("p2");
        var baseColor = p1.color;
        Frame("Horizontal=1");
        Frame("Horizontal=1");
        // Two frames of Horizontal=1 leave p2 highlighted cyan, p1 at the stub's grey, and pj set
        // to 2.
        Assert.Equal((Color.cyan, baseColor, 2), (p2.color, p1.color, PlayerPrefs.GetInt("pj")));
        // Axes are cleared each frame, so this frame reads Horizontal as 0.
        Frame();
        Frame("Horizontal=-1");
        Assert.Equal((Color.cyan, baseColor, 1), (p1.color, p2.color, PlayerPrefs.GetInt("pj")));
        Frame();
        Assert.Equal((Color.cyan, baseColor), (p1.color, p2.color));
        Frame("Return");
        Assert.Equal("Stage01_Calle", Play.level);
    }

    [Fact]
    public void StreetShowsItsDialogsUpToTheStadium()
    {
        Play.Load("Stage01_Calle");
        var player = GameObject.FindGameObjectWithTag("Player");
        Assert.Equal((1000f, -4800f), (player.transform.position.x, player.transform.position.z));
        Assert.Contains("Debes llegar al estadio", Frame("energy=100"));
        // 420 frames at the stub's fixed 1/60 s are 7 seconds of level time.
        for (int i = 0; i < 420; i++)
            Frame();
        Assert.Contains("Te han hecho daño", Frame("energy=99"));
        // 300 more frames add 5 seconds.
        for (int i = 0; i < 300; i++)
            Frame();
        Assert.Contains("Bienvenido a la plaza", Frame("pos=1300,0,-4800"));
        Assert.Contains("no tiene salida", Frame("pos=1120,0,-4750"));
        // The trailing newline checks that the amount ends the printed line.
        Assert.Contains("tú solo tienes 500\n", Frame("pos=1640,0,-4670 money=500"));
        Assert.Contains("Felicitaciones", Frame("money=10000 click=480,390"));
        Assert.Equal("Stage01_Calle", Play.level);
        // The stadium is built only after this frame, when Frame calls Load.
        Frame("click=385,390");
        Assert.Equal("Stage02_Estadio", Play.level);
    }

    [Fact]
    public void KeysSetTheFightersAnimationFlags()
    {
        Play.Load("Stage01_Calle");
        var flags = ((Animator)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Animator))).parameters;
        // With all four pressed in one frame, only right_punch is set.
        Frame("Y Jump J U");
        Assert.Equal(new[] { "right_punch" }, flags.Keys);
        foreach (var (key, flag) in new[] { ("J", "right_kick"), ("Jump", "jumpin"), ("Y", "blokin") })
        {
            Frame(key);
            Assert.Equal(true, flags[flag]);
        }
        Frame("Horizontal=-0.5");
        Assert.Equal((false, false, false, false, 0.5f), (flags["right_punch"], flags["right_kick"],
            flags["jumpin"], flags["blokin"], flags["velocidad_mov"]));
    }

    [Fact]
    public void BrokenJointDarkensTheLampAndThePostStays()
    {
        Play.Load("Stage01_Calle");
        Frame("break");
        Assert.Null(Find<Light>("Foco"));
        Assert.NotNull(Find<JointerBreak>("Poste"));
    }

    [Fact]
    public void ScoreShowsRivalThenFriendlyGoalsAndAMatchHasFew()
    {
        Play.Load("Stage02_Estadio");
        var goles = Find<Goles>("marcador");
        // Starting the rival count at 100 makes its place in the score text unmistakable. It also
        // leaves the range check counting only goals scored during the match, 0 to 50.
        goles.gol_rival = 100;
        // 5400 frames at 1/60 s are 90 seconds of match time.
        for (int i = 0; i < 90 * 60; i++)
            Frame();
        Assert.Equal(goles.gol_rival + "-" + goles.gol_amigo, Find<GUIText>("marcador").text);
        Assert.InRange(goles.gol_rival + goles.gol_amigo, 100, 150);
    }

    [Fact]
    public void ClockMakesAMinuteOfSixtyFramesAndWinsAtNinety()
    {
        Play.Load("Stage02_Estadio");
        for (int i = 0; i < 60; i++)
            Frame();
        Assert.Equal("1:0", Find<GUIText>("reloj").text);
        // Together these make 90 × 60 frames, and the level still stands until one more frame.
        for (int i = 0; i < 89 * 60; i++)
            Frame();
        Assert.Equal("Stage02_Estadio", Play.level);
        Frame();
        Assert.Equal("YouWin", Play.level);
    }
}
