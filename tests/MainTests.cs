/*
 * Drives Main by raising KeyDown through the stub and compares the console lines it captures with
 * an expected sequence of native calls and the final notification.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA;
using Xunit;

public class MainTests
{
    private static readonly string[] Names = { "blip_controller", "mission_trigger_a", "mission_trigger_b", "mission_trigger_c", "mission_trigger_d" };
    /// <summary>
    /// Expected reload output: terminate all five names, then request, start with 1424 and release
    /// each one, with WAIT 1 only after the first name.
    /// </summary>
    private static readonly string[] Reload = Names.Select(name => "TERMINATE_ALL_SCRIPTS_WITH_THIS_NAME " + name)
        .Concat(Names.SelectMany(name => new[] { "REQUEST_SCRIPT " + name, "START_NEW_SCRIPT " + name + " 1424", "SET_SCRIPT_AS_NO_LONGER_NEEDED " + name }
            .Concat(name == Names[0] ? new[] { "WAIT 1" } : new string[0])))
        .Concat(new[] { "All Blips Reloaded!" }).ToArray();

    private static string[] Press(Main script, Keys key)
    {
        var output = new StringWriter();
        // A new writer for each press means only that key's output is returned, with empty entries
        // from line breaks dropped.
        Console.SetOut(output);
        script.RaiseKeyDown(key);
        return output.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void ReloadsOnceOnTheFirstKeyAfterLoading()
    {
        Game.IsLoading = true;
        var script = new Main();
        Assert.Empty(Press(script, Keys.A));
        Game.IsLoading = false;
        Assert.Equal(Reload, Press(script, Keys.B));
        Assert.Empty(Press(script, Keys.C));
    }

    [Fact]
    public void ReloadsOnEachPressOfL()
    {
        // This test expects L to reload even while IsLoading stays true.
        Game.IsLoading = true;
        var script = new Main();
        Assert.Equal(Reload, Press(script, Keys.L));
        Assert.Equal(Reload, Press(script, Keys.L));
    }
}
