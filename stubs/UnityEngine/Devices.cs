// Stand-in for Unity's engine (not Unity itself): time, input, logging, the application, and the
// devices the game's scripts touch. Sound and art are blank placeholders that print or keep a name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, LeftArrow, RightArrow, Escape
    }

    /// <summary>Keys held this frame against the last one, as the host handed them to Engine.Frame.</summary>
    public static class Input
    {
        public static bool anyKeyDown => Engine.held.Any(k => !Engine.last.Contains(k));

        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => Engine.held.Contains(key) && !Engine.last.Contains(key);

        public static bool GetKeyUp(KeyCode key) => !Engine.held.Contains(key) && Engine.last.Contains(key);

        /// <summary>Unity's lower-case key names, such as "k".</summary>
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>The named scene is loaded at the end of this frame.</summary>
        public static void LoadLevel(string name) => Engine.loading = name;

        public static void Quit() => Engine.Quitting = true;
    }

    public class Sprite : Object
    {
        public readonly string name;

        public Sprite(string name) => this.name = name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        public readonly string name;

        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip?.name);
    }

    public class Animator : Component
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => integers[name] = value;

        public int GetInteger(string name) => integers.GetValueOrDefault(name);
    }
}
