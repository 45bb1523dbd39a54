// The start: does the engine player's part and no more. It opens Main_Menu, then reads commands
// from standard input, one a line, and runs one frame after each (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Saved prefs are read from the user's home folder before any scene is built, so
        // Main_Menu's scripts already see them; Save runs once Run returns.
        PlayerPrefs.UseFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".slot_machine_prefs.json"));
        Scenes.Register();
        Engine.Load("Main_Menu");
        Run(Console.In);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads until input ends or a line trims to "quit". Blank lines are skipped without a frame,
    /// and every other line, including an unknown or failed command, is followed by exactly one
    /// Engine.Frame.
    /// </summary>
    public static void Run(TextReader input)
    {
        string line;
        while ((line = input.ReadLine()) != null && line.Trim() != "quit")
        {
            // Runs of spaces are dropped and rest is rejoined with single spaces, so "click
            // Hidden/Reset/Confirm Reset" searches for "Hidden/Reset/Confirm Reset".
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            string rest = string.Join(" ", words.Skip(1));
            switch (words[0])
            {
                case "click":
                    if (!Engine.Click(GameObject.Find(rest)))
                        Console.WriteLine("nothing to click at " + rest);
                    break;
                case "type":
                    Target(words, out GameObject field, out string text);
                    InputField input_field = field?.GetComponent<InputField>();
                    if (input_field == null)
                        Console.WriteLine("no input field at " + rest);
                    else
                    {
                        input_field.text = text;
                        // The text is set first and onEndEdit is then fired by hand, so handlers
                        // wired to it, such as the name field's, see the new text.
                        input_field.onEndEdit.Invoke();
                    }
                    break;
                case "slide":
                    Target(words, out GameObject go, out string value);
                    Slider slider = go?.GetComponent<Slider>();
                    // The value is parsed in the invariant culture, so "0.5" reads the same under
                    // any locale; a missing slider or an unparsable number changes nothing.
                    if (slider == null || !float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float v))
                        Console.WriteLine("no slider and value in " + rest);
                    else
                        slider.value = v;
                    break;
                case "key":
                    // The rest must be a KeyCode member name, matched with case.
                    if (Enum.TryParse(rest, out KeyCode key))
                        Engine.Press(key);
                    else
                        Console.WriteLine("no key " + rest);
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
                    break;
                case "wait":
                    Engine.Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show(rest);
                    break;
                case "scene":
                    Console.WriteLine(SceneManager.GetActiveScene().name);
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
            Engine.Frame();
        }
    }

    /// <summary>The longest run of words that names an object is its path; the words after it, the value.</summary>
    static void Target(string[] words, out GameObject go, out string value)
    {
        // The longest run is tried first: for "type NameField Ann Lee" it tries "NameField Ann
        // Lee", then "NameField Ann", then "NameField", which is found, leaving "Ann Lee" as the
        // value. At least one word always stays in the path; with nothing after the command, go is
        // null and value empty.
        for (int n = words.Length - 1; n > 0; n--)
        {
            go = GameObject.Find(string.Join(" ", words.Skip(1).Take(n)));
            if (go != null)
            {
                value = string.Join(" ", words.Skip(1 + n));
                return;
            }
        }
        go = null;
        value = "";
    }

    /// <summary>What the screen shows under the path, or all: one active object a line.</summary>
    static void Show(string path)
    {
        // An empty path lists the whole scene; a named path that finds nothing is reported and
        // lists nothing.
        GameObject root = path == "" ? null : GameObject.Find(path);
        if (path != "" && root == null)
        {
            Console.WriteLine("nothing at " + path);
            return;
        }
        foreach (GameObject go in Engine.Objects)
        {
            string name = go.name;
            // Prepends each ancestor's name, so the reset button prints as Hidden/Reset/Confirm
            // Reset.
            for (Transform t = go.transform.parent; t != null; t = t.parent)
                name = t.name + "/" + name;
            bool under = root == null;
            // An object is under root when it or any ancestor is root; with no root, everything
            // is.
            for (Transform t = go.transform; t != null && !under; t = t.parent)
                under = t.gameObject == root;
            string shown = Shown(go);
            if (under && go.activeInHierarchy && shown != null)
                Console.WriteLine(name + ": " + shown.Replace("\n", "\\n"));
        }
    }

    /// <summary>
    /// The first match wins: an enabled Text; then a TextMesh, null if its renderer is disabled,
    /// without trying the rest; then an enabled InputField; then an enabled Slider's value; then an
    /// enabled Image's override or normal sprite name, or its texture name when the sprite name is
    /// empty; then an enabled renderer's main texture name. Null means nothing shown.
    /// </summary>
    static string Shown(GameObject go)
    {
        Text text = go.GetComponent<Text>();
        TextMesh mesh = go.GetComponent<TextMesh>();
        InputField field = go.GetComponent<InputField>();
        Slider slider = go.GetComponent<Slider>();
        Image image = go.GetComponent<Image>();
        Renderer renderer = go.GetComponent<Renderer>();
        if (text != null && text.enabled)
            return text.text;
        if (mesh != null)
            return renderer == null || renderer.enabled ? mesh.text : null;
        if (field != null && field.enabled)
            return field.text;
        if (slider != null && slider.enabled)
            return slider.value.ToString(CultureInfo.InvariantCulture);
        Sprite sprite = image != null && image.enabled ? image.overrideSprite ?? image.sprite : null;
        if (sprite != null)
            return sprite.name != "" ? sprite.name : sprite.texture?.name;
        if (renderer != null && renderer.enabled)
            return renderer.material.mainTexture?.name;
        return null;
    }
}
