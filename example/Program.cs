// The host's part that the scenes would play: builds each scene's objects and plays the frames
// typed on standard input, one line a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Program.Build is called by Engine.Load after it has cleared every object and ignored pair. Each
/// of Inicio, Fim and Morte gets one object carrying its screen script. Only Gameplay goes past the
/// early return, and any other name builds nothing.
/// </summary>
public static class Program
{
    public static void Build(string scene)
    {
        if (scene == "Inicio")
        {
            new GameObject("Inicio").AddComponent<Inicio>();
        }
        if (scene == "Fim")
        {
            new GameObject("Fim").AddComponent<Fim2>();
        }
        if (scene == "Morte")
        {
            new GameObject("Morte").AddComponent<Reiniciar>();
        }
        if (scene != "Gameplay")
        {
            return;
        }
        new GameObject("Metamorf").AddComponent<Metamorf>();
        // Each form is a Solid with a Rigidbody, so Frame's physics step moves it, and then its
        // movement script. AguaG alone keeps the default Untagged tag.
        var l = Form<MovimentL>("AguaL", "Player");
        l.JumpForce = 500;
        l.transform.forward = new Vector3(0, -1, 0);
        var s = Form<MovimentS>("AguaS", "PlayerS");
        var g = Form<MovimentG>("AguaG", "Untagged");
        var camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        // The camera script gets every form twice, once as its object and once as its transform.
        var ca = camera.AddComponent<MovimentCa>();
        ca.AguaL = l.gameObject;
        ca.AguaS = s.gameObject;
        ca.AguaG = g.gameObject;
        ca.AguaL1 = l.transform;
        ca.AguaS1 = s.transform;
        ca.AguaG1 = g.transform;
        Solid("Chao", "Chao");
        Solid("ChaoQuebrado", "Untagged").AddComponent<ChaoQuebrado>();
        var armadilha = Solid("Armadilha", "Armadilha").AddComponent<Armadilha>();
        armadilha.AG = g.gameObject;
        armadilha.E = armadilha.gameObject;
        var entrada = Solid("Entradasdear", "Untagged").AddComponent<Entradasdear>();
        // This finds the Collider that Solid added to the same object, so it can later be handed
        // to Physics.IgnoreCollision.
        entrada.ea = entrada.GetComponent<Collider>();
        entrada.a = l.gameObject;
        entrada.b = g.gameObject;
        Solid("Bandeira", "Bandeira");
        Solid("Fim", "Untagged").AddComponent<Fim>();
    }

    /// <summary>
    /// Every scenery and form object gets a Collider. The tag is set at construction and replaces
    /// the default Untagged.
    /// </summary>
    static GameObject Solid(string name, string tag)
    {
        var o = new GameObject(name) { tag = tag };
        o.AddComponent<Collider>();
        return o;
    }

    static T Form<T>(string name, string tag) where T : Component, new()
    {
        var o = Solid(name, tag);
        o.AddComponent<Rigidbody>();
        return o.AddComponent<T>();
    }

    /// <summary>
    /// Each line of standard input is one frame. A word is either a KeyCode name, held for that
    /// frame, or two active object names joined by +, which becomes a contact. Anything else is
    /// reported and skipped, so the line "D Space AguaL+Chao" holds D and Space and touches AguaL
    /// with Chao.
    /// </summary>
    public static void Main()
    {
        Engine.builder = Build;
        Engine.Load("Inicio");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var keys = new List<KeyCode>();
            var contacts = new List<(GameObject, GameObject)>();
            foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // Find runs on every word, even key names. A word without + gives a one-element
                // array, so it can never be a contact.
                var pair = word.Split('+').Select(GameObject.Find).ToArray();
                // The match is exact and case-sensitive, so "d" is left out.
                if (Enum.GetNames<KeyCode>().Contains(word))
                {
                    keys.Add(Enum.Parse<KeyCode>(word));
                }
                else if (pair.Length == 2 && pair.All(o => o != null))
                {
                    contacts.Add((pair[0], pair[1]));
                }
                else
                {
                    Console.WriteLine($"left out: {word}");
                }
            }
            var delivered = Engine.Frame(keys, contacts);
            for (int i = 0; i < contacts.Count; i++)
            {
                var (a, b) = contacts[i];
                // Find still returning the same two objects means the pair was ignored. Otherwise
                // one of them was removed, deactivated or rebuilt by a scene load during the
                // frame.
                if (!delivered[i])
                {
                    Console.WriteLine(GameObject.Find(a.name) == a && GameObject.Find(b.name) == b ? $"{a.name} passes through {b.name}" : $"left out: {a.name}+{b.name}");
                }
            }
            var scene = SceneManager.GetActiveScene().name;
            // The forms are checked in this fixed order, and the first active one is reported.
            var form = new[] { "AguaL", "AguaG", "AguaS" }.Select(GameObject.Find).FirstOrDefault(f => f != null);
            // Vector3.ToString prints up to three decimals, so a form at x 0.004 shows (0.004, 0,
            // 0).
            Console.WriteLine(scene == "Gameplay" ? $"{scene}: {form.name} at {form.transform.position}, camera at {GameObject.Find("Camera").transform.position}" : scene);
        }
    }
}
