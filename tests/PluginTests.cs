using System.IO;
using System.Linq;
using fatality;
using fatality.Framework.Menu;
using peltevan;
using UnityEngine;
using Untitled.Core.Scripts;
using Xunit;

public class PluginTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own folder.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;

    private string Recording(string name, params string[] ticks)
    {
        string path = Path.Combine(folder, name);
        File.WriteAllLines(path, ticks);
        return path;
    }

    /// <summary>
    /// Loads the plugin as BepInEx does, then sets the recording paths as a scene's values would.
    /// </summary>
    private static GameObject Load(string welcome, string peaking, string wandering)
    {
        Engine.Reset();
        // Clearing both Instance fields matters because InstantiatePlayerWhenInstanceInitialized
        // waits while Instance is null. A manager left over from an earlier test would end that
        // wait early.
        ElfManager.Instance = null;
        UpdateBasedElfsManager.Instance = null;
        GameObject host = new GameObject("BepInEx_Manager");
        host.AddComponent<Plugin>();
        // The paths are set after AddComponent<Plugin> has already run every Awake.
        // WaitAndInitializeCallSetup yields at least once, so these values are in place before any
        // figure plays.
        UpdateBasedElfsManager.Instance.Welcome = welcome;
        UpdateBasedElfsManager.Instance.Peaking = peaking;
        UpdateBasedElfsManager.Instance.Wandering = wandering;
        return host;
    }

    [Fact]
    public void StartSetsTheCoroutineHostTheManagersAndTheMenu()
    {
        Main.buttonsType = 0;
        GameObject host = Load("", "", "");
        Assert.Same(host, CoroutineManager.instance.gameObject);
        Assert.Equal(3, UpdateBasedElfsManager.Instance.CachedRigs.Count);
        Assert.Equal(3, ElfManager.Instance.ReadyToRenderElfs.Count);
        Assert.NotNull(GameObject.Find("Settings"));
    }

    [Fact]
    public void StartupFiguresWalkTheirRecordingsAndReturnToThePool()
    {
        Load(Recording("welcome", "0 0 1", "0 0 2.5"), Recording("peaking", "5 0 0", "6 0 0", "7 0 0"), "");
        for (int frame = 0; frame < 6; frame++)
            Engine.RunFrame(0.1f);
        ElfManager elfs = ElfManager.Instance;
        Assert.Empty(elfs.CurrentRenderedElfs);
        Assert.Equal(3, elfs.ReadyToRenderElfs.Count);
        // Each rig keeps the last tick it reached: z 2.5 for the two-tick Welcome recording and x
        // 7 for the three-tick Peaking one.
        Assert.Contains(elfs.ReadyToRenderElfs, rig => rig.transform.position.z == 2.5f);
        Assert.Contains(elfs.ReadyToRenderElfs, rig => rig.transform.position.x == 7f);
        // Sound plays only inside InitializeElf's tick loop, at tick 0. The test expects two of
        // the three pool rigs to have played, matching the two recordings that have ticks.
        Assert.Equal(2, elfs.ReadyToRenderElfs.Count(rig => rig.GetComponent<AudioSource>().isPlaying));
        Assert.All(elfs.ReadyToRenderElfs, rig => Assert.False(rig.gameObject.activeSelf));
    }

    [Fact]
    public void WanderingFigurePlaysFirstAndAgainOnce220SecondsHavePassed()
    {
        Load("", "", Recording("wandering", "1 0 0", "2 0 0", "3 0 0"));
        VRRig rig = UpdateBasedElfsManager.Instance.CachedRigs[2];
        Engine.RunFrame(10f);
        Assert.True(UpdateBasedElfsManager.Instance.IsWondering);
        Assert.True(rig.GetComponent<AudioSource>().isPlaying);
        // Frames 2 to 23 bring Time.time to 230 s, and the three-tick walk has ended by then,
        // leaving the rig at x 3. Frame 24, at 240 s, must start it again from the first tick.
        for (int frame = 2; frame <= 23; frame++)
            Engine.RunFrame(10f);
        Assert.False(UpdateBasedElfsManager.Instance.IsWondering);
        Assert.Equal(3f, rig.transform.position.x);
        Engine.RunFrame(10f);
        Assert.True(UpdateBasedElfsManager.Instance.IsWondering);
        Assert.Equal(1f, rig.transform.position.x);
    }

    [Fact]
    public void WanderingFigureIsNotStartedAgainWhileItShows()
    {
        // A 30-tick walk at 10 s a frame spans 300 s. The rig reaching x = frame on every frame
        // shows the timer does not restart the figure while it is still walking.
        Load("", "", Recording("wandering", Enumerable.Range(1, 30).Select(x => $"{x} 0 0").ToArray()));
        VRRig rig = UpdateBasedElfsManager.Instance.CachedRigs[2];
        for (int frame = 1; frame <= 30; frame++)
        {
            Engine.RunFrame(10f);
            Assert.Equal(frame, rig.transform.position.x);
        }
    }

    [Fact]
    public void RequestWithNoIdleRigIsDroppedAndMissingRecordingMovesNothing()
    {
        string walk = Recording("walk", "1 1 1", "2 2 2");
        Load(walk, walk, Path.Combine(folder, "missing"));
        Engine.RunFrame(0.1f);
        Assert.False(UpdateBasedElfsManager.Instance.IsWondering);
        // A missing wandering recording gives no ticks, so the figure is not showing after one
        // frame and its cached rig stays at the default position.
        Assert.Equal(default(Vector3), UpdateBasedElfsManager.Instance.CachedRigs[2].transform.position);

        ElfManager elfs = ElfManager.Instance;
        elfs.RenderElf(UpdateBasedElfsManager.ElfType.Welcome);
        elfs.RenderElf(UpdateBasedElfsManager.ElfType.Welcome);
        // ElfManager's pool holds only the three rigs made in its Awake. Once those are all shown,
        // nothing is idle, and the test expects a request with no idle rig to be dropped, so the
        // count of shown rigs stays at 3.
        Assert.Empty(elfs.ReadyToRenderElfs);
        Assert.Equal(3, elfs.CurrentRenderedElfs.Count);
    }
}
