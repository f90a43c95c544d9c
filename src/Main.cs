/*
 * Restarts the game's blip controller and four mission trigger scripts in response to key presses,
 * showing a notification when done. The first key press after loading finishes triggers one
 * automatic reload, and pressing L reloads again at any time.
 */
using System.Windows.Forms;
using GTA;
using GTA.Native;


public class Main : Script
{
    /// <summary>
    /// Cleared after the first reload, so the automatic run happens once per script instance.
    /// </summary>
    private bool first = true;
    /// <summary>
    /// Set only by L and cleared at the end of every handler call, so it affects just the current
    /// key event.
    /// </summary>
    private bool button = false;
    public Main()
    {
        // Key presses are the only trigger, so nothing reloads until some key is pressed.
        KeyDown += NoMoreMissingBlipsScript;
    }

    public void NoMoreMissingBlipsScript(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.L)
        {
            button = true;
        }

        // Parsed as (first && !Game.IsLoading) || button, so L forces a reload even while loading, and
        // the one-off run waits for the first key press after loading ends.
        if (first && !Game.IsLoading || button)
        {
            Wait(1500);
            // All five scripts are terminated before any restart, then each is requested, started
            // and released in turn.
            Function.Call(Hash.TERMINATE_ALL_SCRIPTS_WITH_THIS_NAME, "blip_controller");
            Function.Call(Hash.TERMINATE_ALL_SCRIPTS_WITH_THIS_NAME, "mission_trigger_a");
            Function.Call(Hash.TERMINATE_ALL_SCRIPTS_WITH_THIS_NAME, "mission_trigger_b");
            Function.Call(Hash.TERMINATE_ALL_SCRIPTS_WITH_THIS_NAME, "mission_trigger_c");
            Function.Call(Hash.TERMINATE_ALL_SCRIPTS_WITH_THIS_NAME, "mission_trigger_d");
            Function.Call(Hash.REQUEST_SCRIPT, "blip_controller");
            Function.Call(Hash.START_NEW_SCRIPT, "blip_controller", 1424);
            Function.Call(Hash.SET_SCRIPT_AS_NO_LONGER_NEEDED, "blip_controller");
            Function.Call(Hash.WAIT, 1);
            Function.Call(Hash.REQUEST_SCRIPT, "mission_trigger_a");
            Function.Call(Hash.START_NEW_SCRIPT, "mission_trigger_a", 1424);
            Function.Call(Hash.SET_SCRIPT_AS_NO_LONGER_NEEDED, "mission_trigger_a");
            Function.Call(Hash.REQUEST_SCRIPT, "mission_trigger_b");
            Function.Call(Hash.START_NEW_SCRIPT, "mission_trigger_b", 1424);
            Function.Call(Hash.SET_SCRIPT_AS_NO_LONGER_NEEDED, "mission_trigger_b");
            Function.Call(Hash.REQUEST_SCRIPT, "mission_trigger_c");
            Function.Call(Hash.START_NEW_SCRIPT, "mission_trigger_c", 1424);
            Function.Call(Hash.SET_SCRIPT_AS_NO_LONGER_NEEDED, "mission_trigger_c");
            Function.Call(Hash.REQUEST_SCRIPT, "mission_trigger_d");
            Function.Call(Hash.START_NEW_SCRIPT, "mission_trigger_d", 1424);
            Function.Call(Hash.SET_SCRIPT_AS_NO_LONGER_NEEDED, "mission_trigger_d");
            first = false;
            UI.Notify("All Blips Reloaded!");
        }
        
        // Without this reset, any later key would repeat the reload.
        button = false;
    }
}
