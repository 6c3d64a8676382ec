using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts the game afresh, as the player would: the engine's world is emptied, the saved
// prefs are wiped and the statics a new process would start with are set back, then the host boots.
public abstract class Play
{
    protected Play()
    {
        EngineLoop.Reset();
        SoundManager.GGTime = 0;
        SoundManager.GGRepeat = 0;
        SoundManager.StartGameTime = 0;
        FireCampHandler.flag = true;
        TanningRackHandler.flag = true;
        Game.Boot();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Game.Command(command);
        }
    }

    protected static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    protected static GameObject Active(string name)
    {
        return GameObject.Find(name);
    }

    protected static int Logged(string text)
    {
        return EngineLoop.Log.Count(line => line.Contains(text));
    }

    protected static void NoException()
    {
        Assert.Equal(0, Logged("Exception"));
    }
}
