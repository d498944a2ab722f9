// The start: it does the engine's part for this one room. It builds the room as its scene would,
// runs frames from the keys read on standard input and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds one room of game objects with the scripts and wiring a scene would give them, then acts
/// as the engine loop for it. Each input line becomes either a command or a run of frames. Each
/// frame calls Start once and Update on the scripts of active objects, then sends 2D trigger enter,
/// stay and exit calls by distance to the player. Objects, started scripts and trigger contacts
/// belong to the room, while keys, time and the requested scene are static engine state that the
/// constructor resets. Screen reads the visible state back out as text.
/// </summary>
public class Room
{
    /// <summary>
    /// Kept in creation order, which is both the update order (player first) and the order of the
    /// Hidden list.
    /// </summary>
    List<GameObject> objects = new List<GameObject>();
    public GameObject player, prompt, panel;
    TextMeshProUGUI panelText, wordField;
    Text tips;
    DialogManager dialogManager;
    ChangeRoom changeRoom;
    SceneChanger sceneChanger;
    /// <summary>
    /// Scripts whose Start has run, so each one gets Start exactly once, before its first Update.
    /// </summary>
    HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    /// <summary>
    /// Objects in trigger contact with the player; membership decides between Enter and Stay and
    /// when Exit is sent.
    /// </summary>
    HashSet<GameObject> touching = new HashSet<GameObject>();
    int frames = 0;

    public Room()
    {
        // Input, Time and SceneManager are static, so state left by an earlier room would leak
        // into this one.
        Input.SetKeys(new KeyCode[0]);
        Time.time = 0;
        SceneManager.lastScene = null;

        // Only objects given a collider take part in triggers; the prompt, panel, door and scene
        // button never do.
        player = Add("Player", 0, 0, true);
        prompt = Add("E prompt", 0, -0.25f, false);
        panel = Add("Dialog panel", 0, 0, false);
        GameObject lion = Add("Lion", 0, 1.5f, true);
        GameObject libro = Add("Libro", 1.5f, 0, true);
        GameObject florero = Add("Florero", 3, 0, true);
        GameObject botella = Add("botella", 4.5f, 0, true);
        GameObject door = Add("Door", 6, 0, false);
        GameObject exit = Add("Exit", 7.5f, 0, true);
        GameObject sceneButton = Add("Scene button", 0, 0, false);
        // Scripts read these through Component.tag, which returns the owner's tag.
        libro.tag = "Libro";
        florero.tag = "florero";
        botella.tag = "botella";

        player.AddComponent<PlayerMovement>();
        ItemDaialog items = player.AddComponent<ItemDaialog>();
        prompt.AddComponent<Butoom>().player = player.transform;
        dialogManager = panel.AddComponent<DialogManager>();
        panelText = panel.AddComponent<TextMeshProUGUI>();
        dialogManager.dialogA = panelText;
        dialogManager.delay = 0.05f;
        items.button = prompt.transform;
        items.dialogA = panelText;
        items.Florero = florero.transform;
        items.Door = door.transform;
        items.dialogManager = dialogManager;
        items.advance = 1;

        CharacterDialoge lionDialoge = lion.AddComponent<CharacterDialoge>();
        tips = lion.AddComponent<Text>();
        lionDialoge.lionTips = tips;
        lionDialoge.button = prompt.transform;

        changeRoom = exit.AddComponent<ChangeRoom>();
        wordField = exit.AddComponent<TextMeshProUGUI>();
        changeRoom.button = prompt.transform;
        changeRoom.txtDoor = wordField;
        changeRoom.dialogManager = dialogManager;
        changeRoom.dialogA = panelText;
        sceneChanger = sceneButton.AddComponent<SceneChanger>();

        // Deactivated after wiring, so their scripts get no Start or Update and no triggers, and
        // they are listed as hidden until a script activates them.
        prompt.SetActive(false);
        panel.SetActive(false);
        florero.SetActive(false);
    }

    GameObject Add(string name, float x, float y, bool collider)
    {
        GameObject added = new GameObject(name);
        added.transform.position = new Vector3(x, y, 0);
        if (collider) { added.AddComponent<Collider2D>(); }
        objects.Add(added);
        return added;
    }

    /// <summary>
    /// Null when the object has no collider, which excludes it from the trigger pass.
    /// </summary>
    static Collider2D ColliderOf(GameObject owner)
    {
        return owner.components.OfType<Collider2D>().FirstOrDefault();
    }

    /// <summary>
    /// Looks the method up by name, private ones included, as the engine sends messages; a script
    /// without that method is skipped.
    /// </summary>
    static void Call(MonoBehaviour script, string method, params object[] arguments)
    {
        MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (found != null) { found.Invoke(script, arguments); }
    }

    static void Send(GameObject owner, string method, Collider2D collider)
    {
        foreach (MonoBehaviour script in owner.components.OfType<MonoBehaviour>()) { Call(script, method, collider); }
    }

    void Frame(IEnumerable<KeyCode> keys)
    {
        // Set before any Update, so GetKeyDown is true only in the first frame a key is held.
        Input.SetKeys(keys);
        frames++;
        // Sixty frames a second: for example, frame 3 gives 0.05.
        Time.time = frames / 60f;

        foreach (GameObject owner in objects)
        {
            foreach (MonoBehaviour script in owner.components.OfType<MonoBehaviour>())
            {
                // Checked per script, so an object a script deactivates earlier in this frame gets
                // no further calls.
                if (!owner.activeSelf) { continue; }
                if (started.Add(script)) { Call(script, "Start"); }
                Call(script, "Update");
            }
        }

        // Runs after all updates, so distances use this frame's positions and anything a callback
        // sets is seen by Update next frame.
        foreach (GameObject other in objects)
        {
            Collider2D collider = ColliderOf(other);
            if (other == player || collider == null) { continue; }
            float dx = player.transform.position.x - other.transform.position.x;
            float dy = player.transform.position.y - other.transform.position.y;
            string method;
            // A reach of 0.5: Libro at (1.5, 0) touches while the player's x is strictly between
            // 1.0 and 2.0 at y 0. An inactive object never touches, so deactivating one in contact
            // sends Exit.
            if (other.activeSelf && dx * dx + dy * dy < 0.25f)
            {
                method = touching.Add(other) ? "OnTriggerEnter2D" : "OnTriggerStay2D";
            }
            else if (touching.Remove(other)) { method = "OnTriggerExit2D"; }
            else { continue; }
            // Each side gets the other's collider, the player first.
            Send(player, method, collider);
            Send(other, method, ColliderOf(player));
        }
    }

    public void Read(string line)
    {
        // Split into the first word and the rest, so door and scene keep their whole argument.
        string[] command = line.Trim().Split(new[] { ' ' }, 2);
        string argument = command.Length > 1 ? command[1].Trim() : "";
        if (command[0] == "door")
        {
            wordField.text = argument;
            changeRoom.MiMethod();
            return;
        }
        if (command[0] == "close") { dialogManager.DeactivatePanel(); return; }
        if (command[0] == "scene") { sceneChanger.ChangeSceneTo(argument); return; }

        // Otherwise every key word is held together for repeat frames: "RightArrow 50" runs fifty
        // frames, and an empty line runs one frame with nothing held, which lets the next press
        // count as new.
        List<KeyCode> keys = new List<KeyCode>();
        int repeat = 1;
        foreach (string word in line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
        {
            KeyCode key;
            // The last number on the line wins.
            if (word.All(char.IsDigit)) { repeat = int.Parse(word); }
            else if (Enum.TryParse(word, true, out key)) { keys.Add(key); }
            else
            {
                // One unknown word drops the whole line, and no frame runs.
                Console.WriteLine("Unknown key: " + word);
                return;
            }
        }
        for (int i = 0; i < repeat; i++) { Frame(keys); }
    }

    static string Position(GameObject shown)
    {
        // Invariant culture keeps a dot and two decimals on any machine.
        return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", shown.transform.position.x, shown.transform.position.y);
    }

    public string Screen()
    {
        string screen = "Player at " + Position(player);
        screen += "\nE prompt: " + (prompt.activeSelf ? "shown at " + Position(prompt) : "hidden");
        if (panel.activeSelf) { screen += "\nPanel: " + panelText.text; }
        screen += "\nLion's tip: " + tips.text;
        // Lists every inactive object, in creation order.
        screen += "\nHidden: " + string.Join(", ", objects.Where(o => !o.activeSelf).Select(o => o.name));
        screen += "\nScene asked for: " + (SceneManager.lastScene ?? "none");
        return screen;
    }

    /// <summary>
    /// Echoes each line after "&gt; ", applies it and prints the screen, until standard input ends.
    /// </summary>
    static void Main()
    {
        Room room = new Room();
        Console.WriteLine(room.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("\n> " + line);
            room.Read(line);
            Console.WriteLine(room.Screen());
        }
    }
}
