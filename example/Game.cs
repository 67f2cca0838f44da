using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads a scene, plays typed commands as frames of held keys and button clicks,
/// and shows the screen as text.
/// </summary>
public static class Game
{
    /// <summary>Frames run at 60 a second of real time, as a game's do; tests run them at once.</summary>
    public static bool RealTime;

    public static void Begin(string scene = "mainMenu")
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Load(scene);
    }

    /// <summary>One command: wait S, hold KEY… S, press KEY…, type TEXT or click METHOD [ARG].</summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        var rest = words.Skip(1).ToArray();
        switch (words[0])
        {
            case "wait":
                Play(float.Parse(rest[0]));
                break;
            case "hold":
                Play(float.Parse(rest[^1]), rest[..^1].Select(Key).ToArray());
                break;
            case "press":
                Press(rest.Select(Key).ToArray());
                break;
            case "type":
                foreach (var letter in string.Join(" ", rest).Where(char.IsLetter))
                    Press(Key(letter.ToString()));
                break;
            case "click":
                Click(rest[0], rest.Skip(1).ToArray());
                break;
            default:
                throw new ArgumentException("unknown command: " + words[0]);
        }
    }

    static KeyCode Key(string name) => Enum.Parse<KeyCode>(name, true);

    static void Press(params KeyCode[] keys)
    {
        Play(Engine.FrameTime, keys);
        Play(Engine.FrameTime);
    }

    static void Play(float seconds, params KeyCode[] keys)
    {
        var clock = Stopwatch.StartNew();
        int frames = (int)Math.Round(seconds / Engine.FrameTime);
        for (int i = 1; i <= frames && !Engine.Quitting; i++)
        {
            Engine.Frame(keys);
            var ahead = TimeSpan.FromSeconds(i * Engine.FrameTime) - clock.Elapsed;
            if (RealTime && ahead > TimeSpan.Zero)
                Thread.Sleep(ahead);
        }
    }

    /// <summary>What a UI button does: calls that public method on the scene's behaviour that has it.</summary>
    static void Click(string method, object[] arguments)
    {
        foreach (var behaviour in Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            var found = behaviour.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            if (found == null || found.DeclaringType.Assembly == typeof(MonoBehaviour).Assembly)
                continue;
            try
            {
                found.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
            return;
        }
        throw new ArgumentException("no button does " + method);
    }

    /// <summary>The camera, each sprite with its place and colour, each text and each image's fill.</summary>
    public static string Screen()
    {
        var screen = new StringBuilder();
        var camera = GameObject.FindGameObjectWithTag("MainCamera");
        if (camera != null)
            screen.AppendLine("camera " + (Vector2)camera.transform.position);
        foreach (var o in Engine.Objects.Where(o => o.activeSelf))
        {
            var sprite = o.GetComponent<SpriteRenderer>();
            if (sprite != null)
                screen.AppendLine(o.name + " " + (Vector2)o.transform.position + (sprite.color.Equals(Color.white) ? "" : " " + sprite.color));
            var text = o.GetComponent<Text>();
            if (text != null)
                screen.AppendLine(o.name + ": " + text.text.Replace(Environment.NewLine, " | "));
            var image = o.GetComponent<Image>();
            if (image != null)
                screen.AppendLine(o.name + ": fill " + image.fillAmount.ToString("0.00"));
        }
        return screen.ToString();
    }
}
