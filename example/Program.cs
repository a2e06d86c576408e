/*
 * The start: does Unity's part. It builds the game's scene, starts it and feeds it the player's
 * actions, read from standard input one command a line until the input ends.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for Unity's player loop: Main builds and starts the scene, then passes each line of
/// standard input to Command until the input ends. Command echoes the line and dispatches on its
/// first word. touch and lift only set the Input fields that scripts such as DragScript read, wait
/// hands time to Host.Run, and tap and show look objects up by name. Missing values and bad numbers
/// are reported, and the loop goes on.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene.Build();
        Host.StartScene();
        string line;
        while ((line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>
    /// Does one command: tap NAME, touch X Y (screen pixels), lift, wait SECONDS or show NAME.
    /// </summary>
    public static void Command(string line)
    {
        // RemoveEmptyEntries makes repeated spaces harmless. A blank line yields no words and
        // returns before the echo.
        string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        Console.WriteLine("> " + line);
        try
        {
            switch (words[0])
            {
                case "tap":
                    Tap(words[1]);
                    break;
                case "touch":
                    // touch both moves and presses the finger, and lift leaves the position as it
                    // was.
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    Input.fingerDown = true;
                    break;
                case "lift":
                    Input.fingerDown = false;
                    break;
                case "wait":
                    Host.Run(Number(words[1]));
                    break;
                case "show":
                    Show(words[1]);
                    break;
                default:
                    Console.WriteLine("Unknown command " + words[0] + "; the commands: tap NAME, touch X Y, lift, wait SECONDS, show NAME");
                    break;
            }
        }
        catch (IndexOutOfRangeException)
        {
            // For example, touch 10 fails when words[2] is read. Extra words after a command are
            // ignored.
            Console.WriteLine("Too few values: " + line);
        }
        catch (FormatException)
        {
            Console.WriteLine("Not a number: " + line);
        }
    }

    static float Number(string word)
    {
        // Uses the invariant culture, so 0.5 parses the same on a machine whose locale uses a
        // comma for decimals.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
            Console.WriteLine("No object named " + name);
        return found;
    }

    static void Tap(string name)
    {
        GameObject target = Find(name);
        if (target == null)
            return;
        Button button = target.GetComponent<Button>();
        if (button == null)
            Console.WriteLine(name + " has no Button");
        else if (!target.activeInHierarchy)
            Console.WriteLine(name + " is not shown");
        else
            button.onClick.Invoke();
    }

    static void Show(string name)
    {
        GameObject target = Find(name);
        if (target == null)
            return;
        // Reports the world position, not the local one that MakeSprite set.
        string text = name + ": " + (target.activeInHierarchy ? "shown" : "hidden") + " at " + target.transform.position;
        SpriteRenderer renderer = target.GetComponent<SpriteRenderer>();
        if (renderer != null)
            text += ", sprite " + SpriteName(renderer.sprite) + ", alpha " + renderer.color.a.ToString("0.00", CultureInfo.InvariantCulture);
        Image image = target.GetComponent<Image>();
        if (image != null)
            text += ", image " + SpriteName(image.sprite) + ", fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
        Console.WriteLine(text);
    }

    static string SpriteName(Sprite sprite)
    {
        return sprite == null ? "none" : sprite.name;
    }
}
