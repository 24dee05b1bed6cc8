using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in holds static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run of the game, with the scenes built as the example builds them.
/// </summary>
public abstract class SceneTest
{
    protected const float Frame = 1f / 30f;

    protected SceneTest()
    {
        Engine.Reset();
        Scenes.Register();
    }

    /// <summary>
    /// Loads the scene, and runs its first frame unless started is false.
    /// </summary>
    protected static void Load(string scene, bool started = true)
    {
        SceneManager.LoadScene(scene);
        Engine.RunFrame(Frame);
        if (started)
        {
            Engine.RunFrame(Frame);
        }
    }

    protected static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
        {
            Engine.RunFrame(Frame);
        }
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// TicketLive as the game writes it.
    /// </summary>
    protected static string Ticket(DateTime time)
    {
        return string.Join(",", time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
    }

    /// <summary>
    /// Seconds from two days ahead to the TicketLive that the game wrote.
    /// </summary>
    protected static double SecondsPastTwoDaysAhead()
    {
        int[] live = Array.ConvertAll(PlayerPrefs.GetString("TicketLive").Split(','), int.Parse);
        return (new DateTime(live[0], live[1], live[2], live[3], live[4], live[5]) - DateTime.Now.AddDays(2)).TotalSeconds;
    }
}
