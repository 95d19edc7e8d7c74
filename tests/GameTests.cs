using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state, so one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>Plays the commands through the start, from where the run stands, and returns what it printed.</summary>
    static string Play(string commands)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            if (Engine.buildScene == null) Host.Start();
            Host.Play(new StringReader(commands));
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    [Fact]
    public void SplashOpensMainMenuAfterHalfASecond() => NewRun.Of(() =>
    {
        Time.timeScale = 0;
        Play("wait 0.48");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Play("wait 0.02");
        Assert.Equal(1, Application.loadedLevel);
    });
}
