// The example host: it does Unity's part for the game's scripts. It builds each scene in code, in
// build order, as its scene file would, and turns typed commands into taps, keys, time and driving.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public static class Program
{
    // The parking bay lies this many units straight ahead of the car.
    public const float BayDistance = 20f;
    static Transform[] corners = new Transform[0];

    public static void Main()
    {
        Boot("playerprefs.txt");
        string line;
        while (Engine.running && (line = Console.ReadLine()) != null)
            Command(line);
        PlayerPrefs.Save();
    }

    // Starts a run with the preferences kept in this file, at the splash.
    public static void Boot(string prefsFile)
    {
        PlayerPrefs.Open(prefsFile);
        Engine.Reset();
        Engine.AddScene("Splash", () => Build<spl>());
        Engine.AddScene("Main Menu", () => { Build<MainMenu>(); Build<changebg>(); });
        Engine.AddScene("Shop", BuildShop);
        Engine.AddScene("World1", BuildWorld);
        for (int level = 1; level <= LockLevel.levels; level++)
            Engine.AddScene("Level1." + level, BuildLevel);
        Engine.Load(0);
    }

    // One command, then one frame, then what the scene shows.
    public static void Command(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        try
        {
            if (words.Length == 2 && words[0] == "wait")
                frames = Math.Max(1, (int)Math.Round(Number(words[1]) / Engine.Step));
            else if (words.Length == 3 && words[0] == "drive")
                foreach (Transform corner in corners)
                    corner.position = new Vector3(corner.position.x + Number(words[1]), corner.position.y, corner.position.z + Number(words[2]));
            else if (words.Length == 2 && words[0] == "key" && words[1] == "escape")
                Engine.Press(KeyCode.Escape);
            else if (words.Length >= 2 && words[0] == "press")
                Press(words[1], words.Skip(2).ToArray<object>());
            else
                Console.WriteLine("Commands: press METHOD [ARG], key escape, wait SECONDS, drive DX DZ");
        }
        catch (FormatException)
        {
            Console.WriteLine("Not a number: " + line);
        }
        int loads = Engine.loads;
        for (int i = 0; i < frames; i++)
            Engine.Frame();
        // A scene loads at the end of a frame; its first frame runs before it shows.
        if (Engine.loads != loads)
            Engine.Frame();
        Console.WriteLine("[" + Application.loadedLevelName + "] " + string.Join(", ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name)));
        foreach (Text text in Engine.objects.SelectMany(o => o.components).OfType<Text>())
            Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
    }

    // A tap on a button: the public method of that name on the scene's scripts.
    static void Press(string name, object[] args)
    {
        foreach (MonoBehaviour script in Engine.objects.SelectMany(o => o.components).OfType<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method != null && method.GetParameters().Length == args.Length)
            {
                Engine.Invoke(script, method, args);
                return;
            }
        }
        Console.WriteLine("No button here calls " + name);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    // Creates an object with the script and, for each field that a scene file would link, an
    // object named after the field.
    public static T Build<T>() where T : MonoBehaviour
    {
        T script = new GameObject(typeof(T).Name).AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, new GameObject(field.Name));
            else if (field.FieldType == typeof(Transform))
                field.SetValue(script, new GameObject(field.Name).transform);
            else if (field.FieldType == typeof(AudioClip))
                field.SetValue(script, new AudioClip { name = field.Name });
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
                field.SetValue(script, new GameObject(field.Name).AddComponent(field.FieldType));
        }
        return script;
    }

    static void BuildShop()
    {
        shop script = Build<shop>();
        // The prompts and the IAP panel are hidden until a button opens them.
        foreach (GameObject prompt in new[] { script.InsuffCash, script.buycar2, script.buycar3, script.buycar4, script.buycar5, script.IAPPanel })
            prompt.SetActive(false);
    }

    // LockLevel with a lock object for each level that has a key, "Lock1.2" to "Lock1.39".
    static void BuildWorld()
    {
        Build<LockLevel>().Locks = Enumerable.Range(2, LockLevel.levels - 1).Select(level => new GameObject("Lock1." + level)).ToArray();
    }

    // The car's four corner sensors, each aimed at the same corner of the bay ahead, the level's
    // menu with a 60-second timer, the brake light and the cart wheel.
    static void BuildLevel()
    {
        // The sensors come first, so the gate and the menu read this frame's distances.
        MonoBehaviour[] sensors = { Build<SecondDistanceSensor>(), Build<ThirdDistanceSensor>(), Build<FourthDistanceSensor>(), Build<ProximityGate>() };
        corners = sensors.Select(sensor => sensor.transform).ToArray();
        for (int i = 0; i < 4; i++)
        {
            Vector3 corner = new Vector3(i % 2 * 2 - 1, 0, i / 2 * 4 - 2);
            corners[i].position = corner;
            Transform target = (Transform)sensors[i].GetType().GetField("target").GetValue(sensors[i]);
            target.position = new Vector3(corner.x, corner.y, corner.z + BayDistance);
        }
        Build<GameMenu>().Timer = 60;
        Build<BrakeLight>().gameObject.AddComponent<Renderer>();
        Build<whelhorsecart>();
    }
}
