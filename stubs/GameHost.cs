// Stand-in for the game and its script host, which can't run here: the members src/Main.cs calls, and the host's part.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace GTA
{
    public abstract class Script
    {
        public event KeyEventHandler KeyDown;

        public void Wait(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        public void RaiseKeyDown(Keys key)
        {
            KeyDown?.Invoke(this, new KeyEventArgs(key));
        }
    }

    public static class Game
    {
        public static bool IsLoading { get; set; }
    }

    public static class UI
    {
        public static void Notify(string message)
        {
            // Prints to the console rather than showing an in-game notification.
            Console.WriteLine(message);
        }
    }

    public static class Host
    {
        public static void Main(string[] args)
        {
            var scripts = Assembly.LoadFrom(args[0]).GetTypes().Where(type => type.IsSubclassOf(typeof(Script)))
                .Select(type => (Script)Activator.CreateInstance(type)).ToList();
            Game.IsLoading = true;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line == "loaded")
                {
                    Game.IsLoading = false;
                }
                else
                {
                    scripts.ForEach(script => script.RaiseKeyDown((Keys)Enum.Parse(typeof(Keys), line)));
                }
            }
        }
    }
}

namespace GTA.Native
{
    public enum Hash { TERMINATE_ALL_SCRIPTS_WITH_THIS_NAME, REQUEST_SCRIPT, START_NEW_SCRIPT, SET_SCRIPT_AS_NO_LONGER_NEEDED, WAIT }

    public static class Function
    {
        public static void Call(Hash hash, params object[] arguments)
        {
            // Prints the hash name and arguments rather than running the native; the tests compare
            // these printed lines.
            Console.WriteLine(hash + " " + string.Join(" ", arguments));
        }
    }
}
