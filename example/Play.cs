// The engine's part, as a console program: builds each level's objects, then plays one frame for
// each line of standard input (its words are in the README) and prints what the scene shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The level currently built. Frame compares it with Application.loadedLevelName to spot a
/// requested change, and Main stops at YouWin.
/// </summary>
public static class Play
{
    public static string level;

    public static void Main()
    {
        Load("");
        string line;
        // This ends at the end of input, or once a frame has loaded YouWin. Load builds YouWin as
        // an empty scene because it has no branch for that name.
        while (level != "YouWin" && (line = Console.ReadLine()) != null)
            Frame(line);
    }

    // Empties the scene, builds the level's objects and starts them, spawned ones too.
    public static void Load(string name)
    {
        Console.WriteLine("== level " + (name == "" ? "selection" : name));
        // Both hold the same name, so only a later LoadLevel call by a script makes them differ.
        level = Application.loadedLevelName = name;
        // This clears objects only. Static fields, such as HealthBar's and PlayerPrefs, keep their
        // values.
        GameObject.scene.Clear();
        Time.timeSinceLevelLoad = 0;
        if (name == "")
        {
            var select = (selectPlayer)Add("select", typeof(selectPlayer));
            select.p1_gui = Add("p1", typeof(GUITexture)).gameObject;
            select.p2_gui = Add("p2", typeof(GUITexture)).gameObject;
        }
        else if (name == "Stage01_Calle")
        {
            Add("HealthBar", typeof(HealthBar));
            // A player template: it is built and tagged, then taken out of the scene. The frame
            // loop and tag lookups therefore see only copies made from it.
            var prefab = Add("jugador1", typeof(Animator), typeof(feed_animator)).gameObject;
            prefab.tag = "Player";
            GameObject.scene.Remove(prefab);
            var load = (LoadPlayer)Add("inicio", typeof(LoadPlayer));
            load.jugador1_prefab = prefab;
            load.dialogStyle = new GUIStyle();
            load.transform.position = new Vector3(1000, 0, -4800);
            var poste = Add("PosteLuz", typeof(PosteLuz)).transform;
            Add("Poste", typeof(JointerBreak)).transform.parent = poste;
            Add("Foco", typeof(Light)).transform.parent = poste;
            Add("gas", typeof(GasHandler));
        }
        else if (name == "Stage02_Estadio")
        {
            Add("marcador", typeof(Goles), typeof(GUIText));
            Add("reloj", typeof(TiempoPartido), typeof(GUIText));
        }
        // The loop is indexed over the live list, so objects that a Start call creates are started
        // here as well.
        for (int i = 0; i < GameObject.scene.Count; i++)
            GameObject.scene[i].SendMessage("Start");
    }

    // A new object in the scene with these components; returns the first.
    static Component Add(string name, params Type[] types)
    {
        var gameObject = new GameObject(name);
        // ToArray makes AddComponent run for every type, in order, before the first component is
        // returned.
        return types.Select(gameObject.AddComponent).ToArray()[0];
    }

    public static void Frame(string line)
    {
        // heldBefore lets GetKeyDown report only the first frame of a press. Held keys, axes and a
        // click each last one frame.
        Input.heldBefore = Input.held;
        Input.held = new();
        Input.axes.Clear();
        Input.click = null;
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            var parts = word.Split('=');
            // pos=1300,0,-4800 gives v = {1300, 0, -4800}, parsed with '.' as the decimal point in
            // any locale. A bare word gives null and, unless it is a command, becomes a held key.
            var v = parts.Length > 1
                ? parts[1].Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray() : null;
            switch (parts[0])
            {
                case "Horizontal": Input.axes["Horizontal"] = v[0]; break;
                case "pos": GameObject.FindGameObjectWithTag("Player")?.transform.position = new Vector3(v[0], v[1], v[2]); break;
                case "energy": HealthBar.playerEnergy = (int)v[0]; break;
                case "money": HealthBar.playerMoney = (int)v[0]; break;
                case "click": Input.click = new Vector3(v[0], v[1], 0); break;
                case "break": GameObject.Find("Poste")?.SendMessage("OnJointBreak", 1000f); break;
                default: Input.held.Add(word); break;
            }
        }
        // Every object gets each phase before the next phase starts. Because the scene is
        // snapshotted per phase, objects created during a phase receive messages only from the
        // next phase on.
        foreach (var message in new[] { "FixedUpdate", "Update", "OnGUI" })
            foreach (var gameObject in GameObject.scene.ToArray())
                gameObject.SendMessage(message);
        // The clock advances after the frame, so scripts read 0 in the first frame after Load.
        Time.timeSinceLevelLoad += Time.deltaTime;
        foreach (var gameObject in GameObject.scene)
            foreach (var component in gameObject.components)
            {
                var shown = component is GUIText text ? text.text
                    : component is GUITexture texture ? texture.color.ToString()
                    : component is Animator animator ? string.Join(" ", animator.parameters.Select(p => p.Key + "=" + p.Value))
                    : component is Light ? "light on" : null;
                if (shown != null)
                    Console.WriteLine(gameObject.name + ": " + shown);
            }
        // A requested level is built only after this frame has finished and printed.
        if (Application.loadedLevelName != level)
            Load(Application.loadedLevelName);
    }
}
