using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's and GameConstant's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host as a player would, each test from a fresh state.
/// </summary>
public abstract class Play
{
    Host host;

    protected Play()
    {
        PlayerLoop.Clear();
        SceneManager.requestedScene = null;
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Level(GameConstant.Modes.Story, 1);
        GameConstant.isTruckButtonClicked = false;
    }

    /// <summary>What the level selection sets before play.</summary>
    protected static void Level(GameConstant.Modes mode, int level)
    {
        GameConstant.currenMode = mode;
        GameConstant.currentLevel = level;
    }

    protected void Start(string scene)
    {
        host = new Host(scene);
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            host.Run(line);
        }
    }

    protected static GameObject Find(string name)
    {
        return PlayerLoop.Find(name);
    }

    protected static bool Active(string name)
    {
        return Find(name).activeSelf;
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static float Fill(string name)
    {
        return Find(name).GetComponent<Image>().fillAmount;
    }

    protected static void Near(float expected, float actual)
    {
        Assert.InRange(actual, expected - 0.05f, expected + 0.05f);
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.05f, expected + " but " + actual);
    }

    /// <summary>Acknowledges the objective and parks the truck at the stop.</summary>
    protected void Park(string stop)
    {
        Run("GamePlay okButtonClicked", "enter " + stop + " Truck1", "wait 6.5", "exit " + stop + " Truck1");
    }
}
