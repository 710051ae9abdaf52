/*
 * Runs the game scripts from the console. The constructor empties the static scene list and wires
 * up a player with a head, a tagged gun, a scanner and a spawner holding eleven food objects. Main
 * sends Start once, and then each input line becomes one frame. A frame sets the mouse axes and
 * keys from the line, sends Update and then OnGUI to every script, and reports the head direction,
 * the gun's state and any start or game-over screen.
 */
using System;
using System.Linq;
using UnityEngine;

// The host's part: builds the scene that Unity would load and runs a frame for each typed line.
public class Scene
{
    public GameObject head, gun;
    public ScanScript scan;
    public SpawnerScript spawner;

    public Scene()
    {
        GameObject.scene.Clear();
        // Every frame then counts as one whole second for any script that scales by deltaTime.
        Time.deltaTime = 1;
        var player = new GameObject();
        player.AddComponent<Rigidbody>();
        var look = player.AddComponent<PlayerController>();
        head = look.head = new GameObject();
        head.transform.parent = player.transform;
        look.target = At(new Vector3(0, 0, 10));
        gun = At(new Vector3(0, 0, 3), "gun");
        scan = At(new Vector3(10, 0, 0)).AddComponent<ScanScript>();
        scan.scanner = scan.gameObject;
        spawner = At(new Vector3(10, 0, 3)).AddComponent<SpawnerScript>();
        spawner.scan = scan.gameObject;
        spawner.Starttext = new GameObject();
        spawner.Gameoverscreen = new GameObject();
        spawner.Gameoverscreen.SetActive(false);
        // The eleven food objects start fifty units below the origin.
        spawner.products = Enumerable.Range(0, 11).Select(i => At(new Vector3(0, -50, 0), "food")).ToArray();
    }

    /// <summary>
    /// Only a tagged object gets a Rigidbody and a Collider, so only the gun and the food can be
    /// hit by a ray or picked up.
    /// </summary>
    static GameObject At(Vector3 position, string tag = null)
    {
        var g = new GameObject { tag = tag };
        g.transform.position = position;
        if (tag != null)
        {
            g.AddComponent<Rigidbody>();
            g.AddComponent<Collider>();
        }
        return g;
    }

    public string Frame(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x = 0, y = 0;
        // The axes are read only when the line has at least two words and the first one parses. So
        // "30 80" gives x 30 and y 80, while a lone "E" leaves both at 0.
        if (words.Length > 1 && float.TryParse(words[0], out x))
            float.TryParse(words[1], out y);
        (Input.axes["Mouse X"], Input.axes["Mouse Y"]) = (x, y);
        // Only the exact words E, F and L become pressed keys, and other words are dropped.
        Input.keysDown = words.Where(w => w is "E" or "F" or "L").Select(Enum.Parse<KeyCode>).ToList();
        GameObject.SendToScene("Update");
        GameObject.SendToScene("OnGUI");
        var gunIs = gun.transform.parent == head.transform ? "held" : "lying";
        return $"Head looks {head.transform.forward:F1}, gun {gunIs} at {gun.transform.position:F1}"
            + (spawner.Starttext.activeSelf ? ", Press L to start" : "") + (spawner.Gameoverscreen.activeSelf ? ", Game over" : "");
    }

    public static void Main()
    {
        var scene = new Scene();
        // Start reaches the scripts once, after all wiring and before the first frame.
        GameObject.SendToScene("Start");
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(scene.Frame(line));
    }
}
