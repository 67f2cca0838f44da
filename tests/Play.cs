using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Looks into the example's scenes while a test plays them.</summary>
static class Play
{
    /// <summary>The level as the program loads it, its Starts run.</summary>
    public static void Level()
    {
        Game.Begin("mainLevel");
        Game.Run("wait 0.1");
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static Player Player => Get<Player>("Player");

    public static Level_Master Master => Get<Level_Master>("Level_Master");

    /// <summary>The text shown by that object, or null when it is hidden.</summary>
    public static string Shown(string name) => GameObject.Find(name)?.GetComponent<Text>().text;

    public static Vector3 At(string name) => GameObject.Find(name).transform.position;

    public static void Move(string name, float x, float y) => GameObject.Find(name).transform.position = new Vector3(x, y, 0);

    /// <summary>The player's projectiles in flight.</summary>
    public static GameObject[] Shots() => Spawned("Projectile").Where(p => p.GetComponent<Projectile>().owner == Player.gameObject).ToArray();

    public static GameObject[] Spawned(string name) => Engine.Objects.Where(o => o.name == name + "(Clone)").ToArray();
}
