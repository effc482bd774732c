using System;
using System.IO;
using System.Linq;
using Example;
using GameLogic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program anew: the event hub, the engine stand-in's statics and the other
/// stand-ins are cleared, and PlayerPrefs go to a temporary file of their own.
/// </summary>
public abstract class SceneTest : IDisposable
{
    private static readonly string sPrefsFile = Path.Combine(Path.GetTempPath(), "playerprefs-" + Guid.NewGuid() + ".txt");
    private readonly TextWriter mConsole = Console.Out;
    protected Scene scene;
    protected StringWriter output;

    protected SceneTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", sPrefsFile);
        File.Delete(sPrefsFile);
    }

    /// <summary>
    /// A new start of the program with the PlayerPrefs saved so far; configure sets the scene's fields
    /// before the first frame.
    /// </summary>
    protected unsafe void start(Action<Scene> configure = null)
    {
        // Runs each static constructor again; the runtime's own Invoke runs one only once.
        foreach (Type type in typeof(Game).Assembly.GetTypes().Where(type => type.TypeInitializer != null && !type.ContainsGenericParameters))
        {
            ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
        }
        Console.SetOut(output = new StringWriter());
        scene = new Scene();
        configure?.Invoke(scene);
        MonoBehaviour.RunFrame(Scene.FRAME);
    }

    protected void run(params string[] commands)
    {
        foreach (string command in commands)
        {
            scene.command(command);
        }
    }

    /// <summary>
    /// Starts a round and lets the first-game hand go where it shows.
    /// </summary>
    protected void startRound()
    {
        run("click start", "tap");
    }

    /// <summary>
    /// A round from the start button to the game-over tap, ended by an item reaching the ground.
    /// </summary>
    protected void playRound()
    {
        startRound();
        run("wait 2.1", "ground", "click gameover");
    }

    protected int count(string line)
    {
        return output.ToString().Split('\n').Count(logged => logged.TrimEnd() == line);
    }

    protected string screen
    {
        get
        {
            return scene.screen();
        }
    }

    public void Dispose()
    {
        Console.SetOut(mConsole);
    }
}
