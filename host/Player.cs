// The host's player: runs 60 frames a second of game time, carries out what the user does (click, move,
// tap, drag, pinch, wait, quit) and prints the text screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Player
{
    const float Frame = 1f / 60;
    static Vector3 mouse;

    public static void Frames(int count, bool pressed = false, params Touch[] touches)
    {
        for (int i = 0; i < count; i++)
        {
            Input.Set(mouse, pressed, touches);
            Engine.Step(Frame);
        }
    }

    /// <summary>Loads the scene and lets its first frames run.</summary>
    public static void Start(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Frames(3);
    }

    public static void Wait(float seconds) => Frames(Mathf.RoundToInt(seconds / Frame));

    /// <summary>Presses the button on the active object of that name or path; nothing if it is hidden or not
    /// interactable.</summary>
    public static void Click(string name)
    {
        var button = GameObject.Find(name)?.GetComponent<Button>();
        if (button != null && button.enabled && button.interactable) button.onClick.Invoke();
        else Console.WriteLine("cannot click " + name);
        Frames(2);
    }

    /// <summary>Climb: puts the man's pot at x,y with no speed, in place of the climb that src/ has no
    /// code for; the physics does the rest.</summary>
    public static void Move(float x, float y)
    {
        Object.FindObjectOfType<ZennorexTools.Num.GameMan>()?.Reset(new Vector2(x, y));
        Frames(2);
    }

    public static void Tap(float x, float y)
    {
        mouse = new Vector3(x, y);
        Frames(2, true);
        Frames(3);
    }

    public static void Drag(float x1, float y1, float x2, float y2)
    {
        const int steps = 20;
        for (int i = 0; i <= steps + 1; i++)
        {
            var at = new Vector2(x1 + (x2 - x1) * Mathf.Min(i, steps) / steps, y1 + (y2 - y1) * Mathf.Min(i, steps) / steps);
            Frames(1, false, new Touch { fingerId = 0, position = at, phase = Phase(i, steps) });
        }
        Frames(1);
    }

    /// <summary>Two fingers move apart along the line between them by distance pixels (together when
    /// negative).</summary>
    public static void Pinch(float x1, float y1, float x2, float y2, float distance)
    {
        const int steps = 20;
        var a = new Vector2(x1, y1);
        var b = new Vector2(x2, y2);
        var d = b - a;
        var away = d * (distance / 2 / Mathf.Max(d.magnitude, 1e-3f));
        for (int i = 0; i <= steps + 1; i++)
        {
            float part = Mathf.Min(i, steps) / (float)steps;
            Frames(1, false, new Touch { fingerId = 0, position = a - away * part, phase = Phase(i, steps) },
                new Touch { fingerId = 1, position = b + away * part, phase = Phase(i, steps) });
        }
        Frames(1);
    }

    static TouchPhase Phase(int i, int steps) => i == 0 ? TouchPhase.Began : i > steps ? TouchPhase.Ended : TouchPhase.Moved;

    /// <summary>The text screen: active UI texts, images' sprites, buttons and panels, the living troops,
    /// the camera; in the climbing game the man, the map items and the confetti.</summary>
    public static string Screen()
    {
        var text = new StringBuilder("--- screen ---\n");
        foreach (var canvas in Object.FindObjectsOfType<RectTransform>().Where(t => t.parent == null))
            Print(canvas.transform, text);
        foreach (var troop in Object.FindObjectsOfType<TroopData>().Where(t => t.GetComponent<TroopController>().Health > 0))
        {
            var c = troop.GetComponent<TroopController>();
            text.AppendLine($"troop {troop.name} {troop.team} health {c.Health}/{c.startHealth} at {troop.transform.position}");
        }
        foreach (var man in Object.FindObjectsOfType<ZennorexTools.Num.GameMan>())
            text.AppendLine($"man at {(Vector2)man.pot.transform.position} {(man.onGround ? "on the ground" : "in the air")} hammer at {man.hammer.localPosition}");
        foreach (var windmill in Object.FindObjectsOfType<FengChe_mapitem>())
        {
            var arm = windmill.transform.rotation * Vector3.right;
            text.AppendLine($"windmill {windmill.name} angle {(Math.Atan2(arm.y, arm.x) * 180 / Math.PI).ToString("F0", CultureInfo.InvariantCulture)}");
        }
        foreach (var platform in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b is Force_mapitem || b is Move_mapitem))
            text.AppendLine($"platform {platform.name} at {(Vector2)platform.transform.position}");
        foreach (var confetti in Object.FindObjectsOfType<WinEffectWindow>())
            text.AppendLine($"confetti {confetti.GetComponentsInChildren<UITexture>().Length}");
        var camera = UnityEngine.Camera.main;
        if (camera != null)
            text.AppendLine($"camera at {camera.transform.position} fov {camera.fieldOfView.ToString("F1", CultureInfo.InvariantCulture)}");
        return text.ToString();
    }

    static void Print(Transform t, StringBuilder text)
    {
        var g = t.gameObject;
        if (!g.activeInHierarchy) return;
        var label = g.GetComponent<Text>();
        var button = g.GetComponent<Button>();
        var image = g.GetComponent<Image>();
        if (label != null) text.AppendLine($"text {g.name}: {label.text}");
        else if (button != null) text.AppendLine($"button {g.name}{(button.interactable ? "" : " (disabled)")}{(image.sprite != null ? ": " + image.sprite.name : "")}");
        else if (image != null && image.sprite != null) text.AppendLine($"image {g.name}: {image.sprite.name}");
        else if (image == null && g.GetComponent<UITexture>() == null) text.AppendLine($"panel {g.name}");
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), text);
    }

    /// <summary>Carries out the actions in order; prints the screen at the end unless the user quit.</summary>
    public static void Run(string[] actions)
    {
        for (int i = 0; i < actions.Length; i++)
        {
            float Arg(int k) => float.Parse(actions[i + k], CultureInfo.InvariantCulture);
            switch (actions[i])
            {
                case "click": Click(actions[++i]); break;
                case "move": Move(Arg(1), Arg(2)); i += 2; break;
                case "tap": Tap(Arg(1), Arg(2)); i += 2; break;
                case "drag": Drag(Arg(1), Arg(2), Arg(3), Arg(4)); i += 4; break;
                case "pinch": Pinch(Arg(1), Arg(2), Arg(3), Arg(4), Arg(5)); i += 5; break;
                case "wait": Wait(Arg(1)); i++; break;
                case "screen": Console.Write(Screen()); break;
                case "quit": Engine.Quit(); return;
                default: throw new ArgumentException("unknown action: " + actions[i]);
            }
        }
        Console.Write(Screen());
    }
}
