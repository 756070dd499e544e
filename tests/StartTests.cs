/*
 * Runs the built example as a separate dotnet process, feeds it typed commands on standard input
 * and reads everything it prints. The child gets this test's dataPath through
 * PERSISTENT_DATA_PATH, so a second run sees what the first one saved. The ghost-run test drives
 * the overlay in-process instead. It sets the current directory to dataPath, where the input and
 * output folders sit under Assets.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class StartTests : SceneTest
{
    private string RunExample(string commands)
    {
        // The program started is the assembly that defines Scene.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Scene).Assembly.Location)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["PERSISTENT_DATA_PATH"] = dataPath;
        using (Process example = Process.Start(start))
        {
            example.StandardInput.Write(commands);
            // Closing stdin lets the example reach end of input. Reading all output before
            // WaitForExit keeps the child from blocking on a full output pipe.
            example.StandardInput.Close();
            string printed = example.StandardOutput.ReadToEnd();
            example.WaitForExit();
            return printed;
        }
    }

    [Fact]
    public void TypedCommandsDriveTheMenuAndTheNextStartRemembers()
    {
        // The first tap comes before the menu accepts input, so it is refused; after "wait 1" the
        // same tap opens the options.
        string first = RunExample("tap optionsButton\nwait 1\ntap optionsButton\ntap optionsMusicOffButton\ngui menu\nquit\n");
        Assert.Contains("optionsButton takes no input now", first);
        Assert.Contains("  panel: optionsPanel", first);
        Assert.Contains("[Audio] MenuMusic stops", first);
        Assert.Contains("  overlay: close | unlock | Info | Social | IAP | Achievements | Announce | Convert Ghost Runs", first);
        // Empty input: the second run only starts and prints its state, which shows that the
        // music-off choice was saved.
        string second = RunExample("");
        Assert.Contains("  panel: mainMenuPanel", second);
        Assert.DoesNotContain("MenuMusic plays", second);
    }

    [Fact]
    public void OverlayConvertsEveryGhostRunFile()
    {
        string previous = Directory.GetCurrentDirectory();
        Directory.CreateDirectory(Path.Combine(dataPath, "Assets/GRin"));
        Directory.CreateDirectory(Path.Combine(dataPath, "Assets/GRout"));
        // The conversion rounds 1.23456 to 1.235, writes 2.0 as 2, cuts 0.3333 to 0.333 and ends
        // every data row with a tab. The header row is copied unchanged.
        string fields = "7\t" + string.Concat(Enumerable.Repeat("1.23456\t", 18))
            + "3\t1\t2.0\t-0.5\t3\t1,200\t1\t0.5\t0.25\t0.125\ts\tt\tu\tv\tw\tx\ty\tz\tq\t0\t1\t0\t1\t0\t1\t0\t1\t0\t1\t0\t1\t101\t010\t111";
        File.WriteAllLines(Path.Combine(dataPath, "Assets/GRin/run.txt"), new[] {
            "000001\tghost\tSchool\t000002\t000003\t1\t1\t2",
            fields + "\t0\t1\t0\t1\t0\t1\t0\t1\t0\t1\t0.3333",
            fields + "\t1\t1\t1\t0\t1\t1\t0\t1\t0\t2.5" });
        try
        {
            Directory.SetCurrentDirectory(dataPath);
            Gui("menu", "Convert Ghost Runs");
        }
        finally
        {
            // The current directory belongs to the whole process, so it is restored in finally
            // even if the overlay throws.
            Directory.SetCurrentDirectory(previous);
        }
        string[] rows = File.ReadAllLines(Path.Combine(dataPath, "Assets/GRout/run.txt"));
        string converted = "7\t" + string.Concat(Enumerable.Repeat("1.235\t", 18))
            + "3\t1\t2\t-0.5\t3\t1,200\t1\t0.5\t0.25\t0.125\ts\tt\tu\tv\tw\tx\ty\tz\tq\t0\t1\t0\t1\t0\t1\t0\t1\t0\t1\t0\t1\t101\t010\t111\t";
        Assert.Equal(new[] {
            "000001\tghost\tSchool\t000002\t000003\t1\t1\t2",
            converted + "0\t1\t0\t1\t0\t1\t0\t1\t0\t1\t0.333\t",
            converted + "1\t1\t1\t0\t1\t1\t0\t1\t0\t2.5\t" }, rows);
    }
}
