using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the scripts: starts at MainMenu, turns typed commands into taps and
/// runs the frames. The tests call the same methods.
/// </summary>
public static class Host
{
    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start();
        string line;
        while (!Engine.Quitted && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0) continue;
            if (word[0] == "quit") break;
            try { Run(word); }
            catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
        }
    }

    static void Run(string[] word)
    {
        switch (word[0])
        {
            case "click": Click(word[1]); break;
            case "hold": Hold(word[1]); break;
            case "release": Release(word[1]); break;
            case "slide": Slide(word[1], float.Parse(word[2])); break;
            case "steer": Steer(float.Parse(word[1])); break;
            case "tilt": Tilt(float.Parse(word[1])); break;
            case "key": Key(word[1]); break;
            case "wait": Wait(float.Parse(word[1])); break;
            case "show": Console.Write(Show()); break;
            default: Console.WriteLine("Commands: click, hold, release, slide, steer, tilt, key, wait, show, quit"); break;
        }
    }

    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Engine.Frames(1);
    }

    /// <summary>The component on the shown object of that name.</summary>
    public static T Shown<T>(string name) where T : Component =>
        Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null)
        ?? throw new InvalidOperationException("No " + typeof(T).Name + " named " + name + " is shown");

    /// <summary>Taps a shown button; a shown image over it (a lock) takes the tap instead.</summary>
    public static void Click(string name)
    {
        Button button = Shown<Button>(name);
        Transform cover = Enumerable.Range(0, button.transform.childCount).Select(button.transform.GetChild)
            .FirstOrDefault(c => c.gameObject.activeSelf && c.GetComponent<Image>() != null);
        if (cover != null) Console.WriteLine("The tap lands on " + cover.name);
        else button.onClick.Invoke();
        Engine.Frames(1);
    }

    public static void Hold(string name)
    {
        Shown<EventTrigger>(name).pointerDown.Invoke();
        Engine.Frames(1);
    }

    public static void Release(string name)
    {
        Shown<EventTrigger>(name).pointerUp.Invoke();
        Engine.Frames(1);
    }

    public static void Slide(string name, float value)
    {
        Shown<Slider>(name).value = value;
        Engine.Frames(1);
    }

    public static void Steer(float degrees)
    {
        Shown<SteeringWheel>("Steering").angle = degrees;
        Engine.Frames(1);
    }

    public static void Tilt(float x)
    {
        Input.acceleration = new Vector3(x, 0f, 0f);
        Engine.Frames(1);
    }

    public static void Key(string name)
    {
        KeyCode key = Enum.Parse<KeyCode>(name);
        Input.pressed.Add(key);
        Engine.Frames(1);
        Input.pressed.Remove(key);
    }

    public static void Wait(float seconds) => Engine.Seconds(seconds);

    /// <summary>The active objects as a tree: texts, slider values, sprites, fills, placed positions.</summary>
    public static string Show()
    {
        var text = new StringBuilder("[" + Engine.Scene + "]\n");
        foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null)) Show(root.transform, 0, text);
        return text.ToString();
    }

    static void Show(Transform t, int depth, StringBuilder text)
    {
        if (!t.gameObject.activeSelf) return;
        text.Append(' ', depth * 2).Append(t.name);
        if (t.GetComponent<Text>() is Text label) text.Append(" \"" + label.text + "\"");
        if (t.GetComponent<Slider>() is Slider slider) text.Append(" value " + slider.value.ToString("0.00"));
        Image image = t.GetComponent<Image>();
        if (image?.sprite != null) text.Append(" sprite " + image.sprite.name);
        if (image != null && image.fillAmount < 1f) text.Append(" fill " + image.fillAmount.ToString("0.00"));
        if (!t.localPosition.Equals(new Vector3())) text.Append(" at " + t.position);
        if (t.GetComponent<Camera>() is Camera camera && !camera.enabled) text.Append(" (camera off)");
        if (!t.localRotation.Equals(Quaternion.identity)) text.Append(" rotation " + t.rotation);
        text.Append('\n');
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1, text);
    }
}
