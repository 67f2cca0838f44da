/*
 * Builds the game's two scenes in code and registers each builder under its scene name, so that
 * Engine.Load can run one after clearing the old scene. MainLevel goes in a fixed order. First
 * come the pause overlay and the HUD, so Level_Master can be handed both. Then come the sound
 * clips, the prefabs that Instantiate copies, the camera and the player, then the pickups, traps,
 * enemies and door, and last the bare colliders of the walls. Add attaches a component and runs
 * its setter at once. Engine.Load holds back every Awake until the builder returns, so each
 * setter's values are in place before any script's Awake reads them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes that Unity's editor would hold, built in code with the values an inspector would set.
/// The player starts at (0, 0) in a room 40 by 20; pickups stand right of the start, containers,
/// traps and enemies left of it, the door to the second room straight up, the stairs beyond it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Scene names are dictionary keys, so calling this again only replaces the same two builders.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("mainMenu", MainMenu);
        Engine.RegisterScene("mainLevel", MainLevel);
    }

    static void MainMenu()
    {
        Add<Main_Menu>(new GameObject("Main_Menu"), menu =>
        {
            menu.titleScreen = Label("Title_Screen", "Press Start (click startGame)").gameObject;
            // The last argument leaves the story screen inactive, so Game.Screen leaves it out
            // until a script calls SetActive(true) on it.
            menu.storyScreen = Label("Story_Screen", "Three books lie hidden in the dungeon. Find them and take the stairs.", false).gameObject;
        });
    }

    static void MainLevel()
    {
        // The tag is set in the initializer, so FindGameObjectWithTag("Level_Master") can return
        // this object once it is built.
        var level = new GameObject("Level_Master") { tag = "Level_Master" };
        var hudObject = new GameObject("HUD_Master");
        // The overlay is built before both masters so that HUD_Master and Level_Master hold the
        // very same object.
        var pause = Label("Pause_Overlay", "PAUSED (click togglePause, toggleStat, playAgain, exitGame)", false).gameObject;
        var hud = Add<HUD_Master>(hudObject, h =>
        {
            h.timeOverlay = Label("Time");
            h.scoreOverlay = Label("Score");
            // A null setter is allowed, since Add calls it with ?.Invoke; the bar keeps Image's
            // own field values.
            h.healthBar = Add<Image>(new GameObject("Health_Bar"), null);
            h.healthText = Label("Health_Text");
            h.pauseOverlay = pause;
            h.deathText = Label("Death_Overlay", "", false);
            // Each overlay is stored twice: its Text, for writing into, and that Text's
            // GameObject, for showing and hiding.
            h.deathOverlay = h.deathText.gameObject;
            h.winText = Label("Win_Overlay", "", false);
            h.winOverlay = h.winText.gameObject;
            h.statText = Label("Stat_Overlay", "", false);
            h.statOverlay = h.statText.gameObject;
            h.message = Label("Message", "", false);
            // Three books stand in the level and the chest can drop a fourth.
            h.Books = new Image[4];
            for (int i = 0; i < h.Books.Length; i++)
            {
                var icon = new GameObject("Book_Icon_" + (i + 1));
                // The icons start inactive, so Game.Screen prints no fill line for a book until a
                // script activates its icon.
                icon.SetActive(false);
                h.Books[i] = icon.AddComponent<Image>();
            }
        });
        Add<Level_Master>(level, l =>
        {
            l.pauseOverlay = pause;
            l.deathSprite = new Sprite("death");
            l.initialScore = 1000;
            l.HUD_Master_ = hud;
        });
        // The two masters point at each other, so this link can only be set after both exist; it
        // still lands before either Awake runs.
        hud.Level_Master_ = level.GetComponent<Level_Master>();
        var sound = new GameObject("Sound_Master");
        sound.AddComponent<AudioSource>();
        Add<Sound_Master>(sound, s =>
        {
            // Every public AudioClip field gets a clip named after the field, so the stub's
            // PlayOneShot prints that field's name.
            foreach (var field in typeof(Sound_Master).GetFields())
                if (field.FieldType == typeof(AudioClip))
                    field.SetValue(s, new AudioClip(field.Name));
        });

        // Engine.Prefab keeps the object out of the scene list, so it is never updated, drawn or
        // woken; only its Instantiate copies are. Its box is 0.4 by 0.4, not Put's default 1 by 1.
        var projectile = Add<Projectile>(Put(Engine.Prefab("Projectile"), 0, 0, 0.4f, 0.4f), p => p.damage = 10).gameObject;
        projectile.AddComponent<Rigidbody2D>();
        var coin = Add<Coin>(Put(Engine.Prefab("Coin"), 0, 0, trigger: true), c => c.scoreAdd = 100).gameObject;
        var smallPill = Add<Health_Potion>(Put(Engine.Prefab("Small_Pill"), 0, 0, trigger: true), p => p.healthHeal = 10).gameObject;
        var bigPill = Add<Health_Potion>(Put(Engine.Prefab("Big_Pill"), 0, 0, trigger: true), p => p.healthHeal = 30).gameObject;
        var book = Add<Book>(Put(Engine.Prefab("Book"), 0, 0, trigger: true), null).gameObject;
        // The small pill is listed twice, so it takes two of the list's five entries.
        Add<Item_Master>(new GameObject("Item_Master"), m => m.itemList = new List<GameObject> { coin, smallPill, smallPill, bigPill, book });

        var camera = new GameObject("Main_Camera") { tag = "MainCamera" };
        // The camera stands at z = -10, but Game.Screen casts its position to Vector2, so only (0,
        // 0) shows.
        camera.transform.position = new Vector3(0, 0, -10);
        Add<Camera_Master>(camera, c =>
        {
            c.deltaVerticalPlayer = 6;
            c.deltaVerticalCamera = 22;
            c.cameraSpeed = 20;
        });

        // The player's box is not a trigger, unlike the pickups' boxes, so it collides as a solid
        // body.
        var player = Put(new GameObject("Player") { tag = "Player" }, 0, 0);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        Add<Player>(player, p =>
        {
            // The chained assignment sets maxHealth to 100 and then health to that same value.
            p.health = p.maxHealth = 100;
            p.maxSpeed = 5;
            p.playerDamage = 10;
            p.projectileInterval = 0.5f;
            p.projectileSpeed = 500;
            p.projectilePrefab = projectile;
        });
        // The klaas prefab is built by hand rather than with Put, so it gets a sprite but no
        // collider and no position.
        var klaas = Engine.Prefab("klaas");
        klaas.AddComponent<SpriteRenderer>().sprite = new Sprite("klaas");
        Add<Cheat_Code>(new GameObject("Cheat_Code"), c => c.klaas = klaas);
        new GameObject("Cheat_Code_2").AddComponent<Cheat_Code_2>();

        Add<Coin>(Put(new GameObject("Coin"), 3, 3, trigger: true), c => c.scoreAdd = 100);
        Add<Damage_Boost>(Put(new GameObject("Damage_Boost"), 3, -3, trigger: true), d =>
        {
            d.damageUp = 5;
            d.speedUp = 0.1f;
        });
        Add<Health_Boost>(Put(new GameObject("Health_Boost"), 6, 3, trigger: true), h => h.healthUp = 20);
        Add<Health_Potion>(Put(new GameObject("Health_Potion"), 6, -3, trigger: true), h => h.healthHeal = 25);
        Add<Speed_Boost>(Put(new GameObject("Speed_Boost"), 9, 3, trigger: true), s => s.speedUp = 2);
        // All three books share the name "Book", so GameObject.Find("Book") returns only the first
        // active one, the one at (9, -3).
        foreach (var (x, y) in new[] { (9, -3), (12, 3), (12, -3) })
            Add<Book>(Put(new GameObject("Book"), x, y, trigger: true), null);

        Add<Web>(Put(new GameObject("Web"), -3, 3, trigger: true), w => w.slowPercentage = 0.5f);
        Add<Spike>(Put(new GameObject("Spike"), -3, -3, trigger: true), s => s.damage = 10);
        Add<Barell>(Put(new GameObject("Barell"), -6, 3), b => b.health = 10);
        Add<Pot>(Put(new GameObject("Pot"), -6, -3), p => p.health = 10);
        Add<Chest>(Put(new GameObject("Chest"), -9, 3), c => c.health = 20);
        Add<Monster_0>(Put(new GameObject("Monster_0"), -9, -3), m =>
        {
            m.health = 30;
            m.worthScore = 30;
        });
        // The Rigidbody2D is attached before Slime_0, so it already exists when Slime_0's deferred
        // Awake runs.
        var slime = Put(new GameObject("Slime_0"), -15, 6);
        slime.AddComponent<Rigidbody2D>();
        Add<Slime_0>(slime, s =>
        {
            s.health = 30;
            s.speed = 2;
            s.minDistance = 2;
            s.maxDistance = 6;
            s.damage = 10;
            s.worthScore = 50;
            s.attackInterval = 1;
            s.attackSpeed = 8;
        });
        Add<Guard_0>(Put(new GameObject("Guard_0"), -15, -6), g =>
        {
            g.health = 30;
            g.minDistance = 5;
            g.maxDistance = 8;
            g.damage = 10;
            g.worthScore = 80;
            g.attackInterval = 1;
            g.projectileSpeed = 500;
            g.projectilePrefab = projectile;
        });
        // Fires west along y = -8, below everything else, into the left wall.
        Add<Tower>(Put(new GameObject("Tower"), 18, -8), t =>
        {
            t.health = 50;
            t.direction = "west";
            t.damage = 10;
            t.projectile = projectile;
            t.projectileInterval = 2;
            t.projectileSpeed = 500;
        });
        // The door's box is 2 wide and 1 high and is not a trigger, so it blocks the way up at y =
        // 9 below the top wall at 10.5.
        Add<Door>(Put(new GameObject("Door"), 0, 9, 2, 1), d =>
        {
            d.direction = "north";
            d.health = 1000;
        });
        // The second room lies 22 up, its floor from y = 11 to 32.
        Put(new GameObject("Stairs"), 0, 20).AddComponent<Stairs>();
        // Invisible walls round both rooms stop stray shots.
        foreach (var (x, y, width, height) in new[] { (-20.5f, 11f, 1f, 45f), (20.5f, 11f, 1f, 45f), (0f, -10.5f, 42f, 1f), (0f, 10.5f, 42f, 1f), (0f, 32.5f, 42f, 1f) })
        {
            var wall = new GameObject("Wall");
            wall.transform.position = new Vector3(x, y, 0);
            // The walls get no SpriteRenderer, so Game.Screen never lists them. For example, the
            // left wall, centred at x = -20.5 with width 1 and at y = 11 with height 45, spans x
            // -21 to -20 and y -11.5 to 33.5, which covers both rooms' floors from -10 to 32.
            wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        }
    }

    /// <summary>
    /// The setter runs right after AddComponent. Inside Engine.Load, Awake waits until the whole
    /// scene is built. Called outside a load, Awake would run inside AddComponent, before the
    /// setter.
    /// </summary>
    static T Add<T>(GameObject target, Action<T> set) where T : Component, new()
    {
        var component = target.AddComponent<T>();
        set?.Invoke(component);
        return component;
    }

    /// <summary>A sprite named after the object, and a box collider round it.</summary>
    static GameObject Put(GameObject target, float x, float y, float width = 1, float height = 1, bool trigger = false)
    {
        target.transform.position = new Vector3(x, y, 0);
        // The sprite takes the object's name when Put is called, so a later rename leaves the
        // sprite's name as it was.
        target.AddComponent<SpriteRenderer>().sprite = new Sprite(target.name);
        var box = target.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        // Triggers are used for pickups and traps that are walked over; solid boxes are used for
        // containers, enemies and the door.
        box.isTrigger = trigger;
        return target;
    }

    static Text Label(string name, string text = "", bool active = true)
    {
        var label = new GameObject(name);
        // Activity is set before the Text is added, so an inactive label is never listed by
        // Game.Screen.
        label.SetActive(active);
        var component = label.AddComponent<Text>();
        component.text = text;
        return component;
    }
}
