// The engine's part: starts the game at the main menu, runs frames and feeds typed input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads one command per line from standard input and turns it into fed input or a run of engine
/// frames, so a session can be typed or piped in and replayed.
/// </summary>
static class Program
{
    /// <summary>
    /// Enough frames after an input for a chest to finish opening.
    /// </summary>
    const float settle = 0.5f;

    static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            // With a seed as the first argument, every UnityEngine.Random draw repeats from run to
            // run; a seed that is not a number makes int.Parse throw and ends the program.
            UnityEngine.Random.InitState(int.Parse(args[0]));
        }
        bool quit = false;
        // Any script calling Application.Quit sets this, and the loop stops before reading another
        // line.
        Application.quitting += () => quit = true;
        Scenes.Register();
        // LoadScene only asks for the load; the menu is laid out at the end of the first frame
        // that Run plays.
        SceneManager.LoadScene(0);
        Run(settle);
        Console.WriteLine("commands: click X Y, touch X Y, press NAME, wait S, show");
        string line;
        // Ends at end of input, where ReadLine gives null, or once quit is set.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries lets extra spaces pass and turns a blank line into an empty
            // array, which falls through every branch without a message.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 3 && words[0] == "click")
            {
                // The stub camera maps screen to world one to one, so X Y are grid coordinates:
                // click 2 3 lands on Tile 2,3.
                Input.FeedClick(new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0));
                // The click lasts one frame, since Input.Clear ends it; the remaining settle
                // frames let coroutines finish.
                Run(settle);
            }
            else if (words.Length == 3 && words[0] == "touch")
            {
                Input.FeedTouch(new Vector2(float.Parse(words[1]), float.Parse(words[2])));
                Run(settle);
            }
            else if (words.Length == 2 && words[0] == "press")
            {
                Press(words[1]);
            }
            else if (words.Length == 2 && words[0] == "wait")
            {
                Run(float.Parse(words[1]));
            }
            else if (words.Length == 1 && words[0] == "show")
            {
                Show();
            }
            else if (words.Length > 0)
            {
                Console.WriteLine("unknown command: " + line);
            }
        }
    }

    static void Run(float seconds)
    {
        // With deltaTime at 0.02, wait 0.5 gives 25 frames; Math.Round rounds halves to even, so
        // 0.01 gives 0 frames and 0.03 gives 2.
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
        {
            Engine.Frame();
        }
    }

    static void Press(string button)
    {
        var method = typeof(UITouchControls).GetMethod(button);
        // Only methods declared on UITouchControls count as buttons. On a floor, menu is null, so
        // every press is refused.
        if (Scenes.menu == null || method?.DeclaringType != typeof(UITouchControls))
        {
            Console.WriteLine("no such button here: " + button);
            return;
        }
        try
        {
            // An exception inside the button comes wrapped in TargetInvocationException; printing
            // the inner type keeps the session going.
            method.Invoke(Scenes.menu, null);
        }
        catch (System.Reflection.TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException.GetType().Name + " in " + button);
        }
        Run(settle);
    }

    /// <summary>
    /// One line for each active object that shows a sprite or a text.
    /// </summary>
    static void Show()
    {
        // Objects come in creation order. A Text wins over a sprite on the same object and is
        // listed even when disabled, while a disabled renderer keeps its object off the list.
        foreach (GameObject shown in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            SpriteRenderer renderer = shown.GetComponent<SpriteRenderer>();
            Text text = shown.GetComponent<Text>();
            if (text != null)
            {
                Console.WriteLine(Path(shown.transform) + ": \"" + text.text + "\"");
            }
            else if (renderer != null && renderer.enabled)
            {
                Color c = renderer.color;
                // White, the default, is left out; a chest tinted Color.black prints " colour
                // 0,0,0,1".
                string colour = c == Color.white ? "" : " colour " + c.r + "," + c.g + "," + c.b + "," + c.a;
                Console.WriteLine(Path(shown.transform) + ": " + renderer.sprite?.name + colour);
            }
        }
    }

    static string Path(Transform transform)
    {
        // Builds the path from the root down, e.g. Tile 2,3/Marker 1.
        return (transform.parent == null ? "" : Path(transform.parent) + "/") + transform.gameObject.name;
    }
}
