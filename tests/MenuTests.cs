using Xunit;

// The engine stand-in holds one scene for the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as the example starts: the settings object made once, every setting at its
/// default.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Begin();
        SettingsScript.Instance.loadPresetName("default");
    }
}

/// <summary>
/// The menu console, driven through submitTerminal as the example joins it.
/// </summary>
public class MenuTests : GameTest
{
    static object Setting(string name) => SettingsScript.Instance.Vars[name];

    [Fact]
    public void ConsoleSetsValuesKeepsBadOnesAndLoadsPresets()
    {
        string shown = Host.Menu("crusherTimer 2; enableCrusher maybe; nosuch 1; crusherDelay1 1 2");
        Assert.Equal(2f, Setting("crusherTimer"));
        Assert.Equal(true, Setting("enableCrusher"));
        Assert.Equal(2f, Setting("crusherDelay1"));
        Assert.False(SettingsScript.Instance.Vars.Contains("nosuch"));
        Assert.StartsWith("basicWallsHeight 2\nbasicWallsHoleSize 3\n", shown);
        Assert.Contains("\ncrusherTimer 2\n", shown);

        Host.Menu("enableCrusher false; load default");
        Assert.Equal(5f, Setting("crusherTimer"));
        Assert.Equal(true, Setting("enableCrusher"));

        Host.Menu("crusherTimer 3; load nosuch");
        Assert.Equal(3f, Setting("crusherTimer"));
    }
}
