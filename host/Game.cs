/*
 * Drives the game as a player would. Boot registers both scene builders with EngineLoop and makes
 * a SoundManager object with an AudioSource and a new AudioClip in each sound field. It then loads
 * the main menu between two frames. Command takes one host line, acts on active objects found by
 * name, and runs one frame afterwards, except after wait and quit. A missing object or an
 * unparsable argument throws to the caller.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Boots the game as the player does and carries out the host's commands.
public static class Game
{
    public static void Boot()
    {
        EngineLoop.RegisterScene("MainMenu", Scenes.MainMenu);
        EngineLoop.RegisterScene("GamePlay", Scenes.GamePlay);
        GameObject sound = new GameObject("SoundManager");
        sound.AddComponent<AudioSource>();
        SoundManager manager = sound.AddComponent<SoundManager>();
        manager.first_gameplay_sound = new AudioClip();
        manager.second_gameplay_sound = new AudioClip();
        manager.PickupItemSound = new AudioClip();
        manager.Spinerroataion = new AudioClip();
        manager.button_sound_clip = new AudioClip();
        manager.EatingSound = new AudioClip();
        manager.DrinkingSound = new AudioClip();
        manager.SparkSound = new AudioClip();
        EngineLoop.Frame();
        EngineLoop.LoadScene("MainMenu");
        EngineLoop.Frame();
    }

    public static void Command(string line)
    {
        // Splits at the first space only, so names may contain spaces: "tap Item 0: Fastest" gives
        // "tap" and "Item 0: Fastest".
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "tap":
                EngineLoop.Tap(Find(arg));
                break;
            case "set":
                // The value follows the last space: "set Volumeslider 0.5" sets 0.5, parsed with
                // '.' as the decimal point whatever the locale.
                int space = arg.LastIndexOf(' ');
                Find(arg.Substring(0, space)).GetComponent<Slider>().value = float.Parse(arg.Substring(space + 1), CultureInfo.InvariantCulture);
                break;
            case "key":
                EngineLoop.PressKey(Enum.Parse<KeyCode>(arg, true));
                break;
            case "mouse":
                EngineLoop.PressMouse(int.Parse(arg));
                break;
            case "goto":
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                GameObject target = Find(arg);
                player.transform.position = target.transform.position;
                // The player is placed first, then the trigger is sent as if it had walked in.
                target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
                break;
            case "wait":
                EngineLoop.RunSeconds(float.Parse(arg, CultureInfo.InvariantCulture));
                // Returns, so no extra frame follows the wait.
                return;
            case "look":
                foreach (Text text in EngineLoop.FindActive<Text>())
                {
                    Console.WriteLine(text.name + ": " + text.text);
                }
                break;
            case "quit":
                EngineLoop.Quit();
                return;
            case "":
                break;
            default:
                Console.WriteLine("commands: tap NAME, set NAME VALUE, key KEY, mouse N, goto NAME, wait SECONDS, look, quit");
                break;
        }
        EngineLoop.Frame();
    }

    static GameObject Find(string name)
    {
        // Only active objects are found, so hidden dialogs cannot be named.
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            throw new ArgumentException("no active object " + name);
        }
        return found;
    }
}
