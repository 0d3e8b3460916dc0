using System;
using System.Linq;
using UnityEngine;

// Does the engine's part: builds the scene in code, then runs the frames and keys read from
// standard input, a line at a time ("60 Space W"), printing each live object's position.
public static class Example
{
    public static GameObject Build()
    {
        Engine.Clear();
        var plane = new GameObject("plane");
        var player = plane.AddComponent<PlayerControllerX>();
        player.speed = 10;
        player.rb = plane.AddComponent<Rigidbody>();
        player.propeller = new GameObject("propeller");
        player.projectile = Projectile<Projectilescript>("missile");
        player.projectile2 = Projectile<Projectile2script>("bomb");
        new GameObject("camera").AddComponent<FollowPlayerX>().plane = plane;
        new GameObject("flap").AddComponent<blade>().Plane = plane;
        new GameObject("spawner").AddComponent<Enemyspawn>().enemy = new[] { Enemy("enemy0"), Enemy("enemy1") };
        return plane;
    }

    // Turned so that its local up points ahead (+z).
    static GameObject Projectile<T>(string name) where T : MonoBehaviour, new()
    {
        var projectile = new GameObject(name, true);
        projectile.transform.rotation = Quaternion.Euler(90, 0, 0);
        projectile.AddComponent<T>();
        projectile.AddComponent<Collider>().radius = 1;
        projectile.AddComponent<Destroyoutofbound>();
        return projectile;
    }

    // Faces the plane (-z).
    static GameObject Enemy(string name)
    {
        var enemy = new GameObject(name, true) { tag = "Enemy" };
        enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
        var body = enemy.AddComponent<Rigidbody>();
        body.useGravity = false;
        enemy.AddComponent<Collider>().radius = 3;
        enemy.AddComponent<Enemyfly>().body = body;
        enemy.AddComponent<Destroyoutofbound>();
        enemy.AddComponent<PropellerSpinner>();
        return enemy;
    }

    // Runs a number of frames at 60 a second with the named keys held.
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var keys = words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray();
        for (int frames = int.Parse(words[0]); frames > 0; frames--)
        {
            Engine.Step(1 / 60f, keys);
        }
    }

    static void Main()
    {
        Build();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
            foreach (var live in Engine.live)
            {
                Console.WriteLine(live.name + " " + live.transform.position);
            }
        }
    }
}
