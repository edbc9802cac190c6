// The host: plays the engine's part for the scripts of src/ on the stand-in of stubs/. It builds
// each scene's objects in code (scenes are not written), turns presses and clicks into handler
// calls and mouse input, runs frames, and tells as text what the screen would show.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>The game time run after each command: long enough for a walk and the build highlights.</summary>
    public const float CommandTime = 2.5f;
    static readonly string[] categoryButtons = { "JingJiegodButton", "HuangJinYangMaogodButton", "YingXiongButton" };
    const BindingFlags Declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
    static readonly string[] floors = { "firstFloor(Clone)", "secondFloor(Clone)", "thirdlyFloor(Clone)", "roof(Clone)" };

    /// <summary>Registers the scenes, loads StartScene and runs its first frames.</summary>
    public static void Start()
    {
        Engine.Register("StartScene", BuildStartScene);
        Engine.Register("gameScene", BuildGameScene);
        SceneManager.LoadScene("StartScene");
        Engine.Run(CommandTime);
    }

    /// <summary>
    /// One object holds the menu scripts; each of their public fields gets an object named after
    /// it, holding the field's component, or, for a GameObject field, a panel.
    /// </summary>
    static void BuildStartScene()
    {
        GameObject canvas = new GameObject("Canvas");
        foreach (MonoBehaviour script in new MonoBehaviour[] { canvas.AddComponent<UIController>(), canvas.AddComponent<GodImageAndRule>() })
        {
            foreach (FieldInfo field in script.GetType().GetFields(Declared))
            {
                GameObject target = new GameObject(field.Name);
                if (field.FieldType == typeof(GameObject))
                {
                    // Panels start hidden, but for the three buttons that JiBengodButton's first press hides.
                    target.SetActive(categoryButtons.Contains(field.Name));
                    field.SetValue(script, target);
                }
                else
                {
                    field.SetValue(script, target.AddComponent(field.FieldType));
                }
            }
        }
    }

    static void BuildGameScene()
    {
        GameObject game = new GameObject("Game");
        PVPModel model = game.AddComponent<PVPModel>();
        game.AddComponent<ActionScript>();
        UIscript ui = game.AddComponent<UIscript>();
        model.tooltip = new GameObject("tooltip").AddComponent<Text>();
        model.win = ui.winImage = new GameObject("winImage").AddComponent<DOTweenAnimation>();
        ui.button = new GameObject("button").AddComponent<AudioSource>();
        ui.retuenGame = new GameObject("retuenGame");
        ui.retuenGame.SetActive(false);
        model.grid = Prefab("grid", typeof(gridScript), typeof(MeshRenderer));
        model.grid.transform.localScale = new Vector3(1.4f, 0.05f, 1.4f);
        model.Player1 = Prefab("Player1", typeof(NewHero), typeof(Animator));
        model.Player2 = Prefab("Player2", typeof(NewHero), typeof(Animator));
    }

    /// <summary>A prefab tagged with its name, with a BoxCollider so that clicks hit its copies.</summary>
    static GameObject Prefab(string name, params Type[] components)
    {
        GameObject prefab = Engine.Prefab(name);
        prefab.tag = name;
        foreach (Type component in components)
        {
            prefab.AddComponent(component);
        }
        prefab.AddComponent<BoxCollider>();
        return prefab;
    }

    /// <summary>
    /// What a button wired to handler does: calls the public method of that name of the current
    /// scene's script that has one. A name that no script has is told in one line, and nothing else
    /// happens.
    /// </summary>
    public static bool Press(string handler)
    {
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().Assembly == typeof(PVPModel).Assembly
                ? script.GetType().GetMethod(handler, Declared, Type.EmptyTypes)
                : null;
            if (method != null)
            {
                method.Invoke(script, null);
                Engine.Run(CommandTime);
                return true;
            }
        }
        Console.WriteLine("no button calls " + handler);
        return false;
    }

    /// <summary>One left click on the board tile at x, z: the mouse goes to the tile, the button is down for one frame.</summary>
    public static bool Click(int x, int z)
    {
        gridScript tile = UnityEngine.Object.FindObjectsOfType<gridScript>().FirstOrDefault(t => t.coor.X == x && t.coor.Z == z);
        if (tile == null)
        {
            Console.WriteLine("no tile at " + x + ", " + z);
            return false;
        }
        Engine.Click(new Vector3(tile.transform.position.x, tile.transform.position.z, 0));
        Engine.Run(CommandTime);
        return true;
    }

    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("== " + Engine.scene + " ==\n");
        UIController menu = UnityEngine.Object.FindObjectOfType<UIController>();
        if (menu != null)
        {
            screen.AppendLine("tweens played forward: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<DOTweenAnimation>().Where(t => t.progress > 0).Select(t => t.gameObject.name)));
            screen.AppendLine("panels shown: " + string.Join(" ", new MonoBehaviour[] { menu, UnityEngine.Object.FindObjectOfType<GodImageAndRule>() }
                .SelectMany(s => s.GetType().GetFields(Declared).Where(f => f.FieldType == typeof(GameObject)).Select(f => (GameObject)f.GetValue(s)))
                .Where(p => p.activeSelf).Select(p => p.name)));
            screen.AppendLine("music: " + (menu.BGM.enabled ? "on" : "off"));
        }
        PVPModel model = UnityEngine.Object.FindObjectOfType<PVPModel>();
        if (model != null)
        {
            screen.AppendLine(model.tooltip.text);
            screen.AppendLine("cell: floor level, player (1, 2, or . for none), * lit, + lit yellow");
            screen.AppendLine("     X=1  X=2  X=3  X=4  X=5");
            gridScript[] tiles = UnityEngine.Object.FindObjectsOfType<gridScript>();
            NewHero[] pieces = UnityEngine.Object.FindObjectsOfType<NewHero>();
            for (int z = 5; z >= 1; z--)
            {
                screen.Append("Z=" + z + " ");
                foreach (gridScript tile in tiles.Where(t => t.coor.Z == z).OrderBy(t => t.coor.X))
                {
                    int node = (int)tile.node;
                    NewHero piece = pieces.FirstOrDefault(p => p.transform.parent == tile.transform);
                    MeshRenderer renderer = tile.GetComponent<MeshRenderer>();
                    screen.Append(" " + (node <= (int)gridState.fourFloor ? node : node - (int)gridState.playerInClearing)
                        + (piece == null ? "." : piece.tag.Substring("Player".Length))
                        + (!renderer.enabled ? " " : renderer.material.color.Equals(Color.yellow) ? "+" : "*") + " ");
                }
                screen.AppendLine();
            }
            string[] built = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => floors.Contains(t.gameObject.name))
                .Select(t => t.gameObject.name.Replace("(Clone)", "") + " " + t.position).ToArray();
            screen.AppendLine("floors built: " + (built.Length == 0 ? "none" : string.Join(", ", built)));
            screen.AppendLine("victory image: " + (model.win.progress > 0 ? "shown" : "hidden"));
            screen.AppendLine("leave dialog: " + (UnityEngine.Object.FindObjectOfType<UIscript>().retuenGame.activeSelf ? "open" : "shut"));
        }
        return screen.ToString();
    }
}
