using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// The host's part: builds one game's scene, then plays it from typed commands, one a line.
/// </summary>
public static class Host
{
    public static void Main(string[] args)
    {
        if (!Load(args.FirstOrDefault() ?? "", args.Length > 1 && int.TryParse(args[1], out int seed) ? seed : 0))
        {
            return;
        }
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Builds the scene as Unity loads it and runs its first frame; false for an unknown scene.
    /// </summary>
    public static bool Load(string scene, int seed = 0)
    {
        if (!Scenes.All.TryGetValue(scene, out var build))
        {
            Engine.Output.WriteLine("unknown scene: " + scene + " (dotnet run --project example -- SCENE [SEED], SCENE one of " + string.Join(" ", Scenes.All.Keys) + ")");
            return false;
        }
        Engine.Reset(seed);
        Engine.Load(build);
        Engine.Step();
        return true;
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "key" when words.Length == 2:
                if (Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key))
                {
                    Engine.PressKey(key);
                    Engine.Step();
                }
                else
                {
                    Engine.Output.WriteLine("unknown key: " + words[1]);
                }
                break;
            case "click" when words.Length <= 2:
                Click(words.Skip(1).FirstOrDefault());
                break;
            case "dclick" when words.Length == 2:
                if (Find(words[1]) != null)
                {
                    Click(words[1]);
                    Click(words[1]);
                }
                break;
            case "drag" when words.Length == 3 || words.Length == 4:
                Drag(words);
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Frames((int)Math.Round(seconds / Engine.DeltaTime));
                break;
            case "show" when words.Length <= 2:
                if (words.Length == 1)
                {
                    foreach (var shown in Engine.ActiveObjects())
                    {
                        Show(shown);
                    }
                }
                else if (Find(words[1]) is GameObject shown)
                {
                    Show(shown);
                }
                break;
            default:
                Engine.Output.WriteLine("unknown command: " + line.Trim());
                break;
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step();
        }
    }

    /// <summary>
    /// An object active in the scene by name (the first made) or by #id; null, said once, when there is none.
    /// </summary>
    static GameObject Find(string name)
    {
        var found = Engine.ActiveObjects().FirstOrDefault(o => o.name == name || "#" + o.GetInstanceID() == name);
        if (found == null)
        {
            Engine.Output.WriteLine("unknown object: " + name);
        }
        return found;
    }

    static void Click(string name)
    {
        GameObject target = null;
        if (name != null && (target = Find(name)) == null)
        {
            return;
        }
        if (target != null)
        {
            Engine.MoveMouse(target.transform.position);
        }
        Engine.MouseDown(target);
        Engine.Step();
        Engine.MouseUp(target);
        Engine.Step();
    }

    static void Drag(string[] words)
    {
        var dragged = Find(words[1]);
        if (dragged == null)
        {
            return;
        }
        Vector3 point;
        if (words.Length == 4)
        {
            if (!float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                || !float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            {
                Engine.Output.WriteLine("unknown point: " + words[2] + " " + words[3]);
                return;
            }
            point = new Vector3(x, y);
        }
        else if (Find(words[2]) is GameObject target)
        {
            point = target.transform.position;
        }
        else
        {
            return;
        }
        Engine.MoveMouse(dragged.transform.position);
        Engine.MouseDown(dragged);
        Engine.MoveMouse(point);
        Frames(5);
        Engine.MouseUp(dragged);
        Engine.Step();
    }

    static void Show(GameObject shown)
    {
        string line = "#" + shown.GetInstanceID() + " " + shown.name + " " + shown.transform.position;
        if (shown.TryGetComponent(out SpriteRenderer sprite))
        {
            line += (sprite.sprite != null ? " sprite=" + sprite.sprite.name : "") + " color=" + sprite.color;
        }
        if (shown.TryGetComponent(out TextMeshProUGUI text))
        {
            line += " text=\"" + text.text.Replace("\n", "\\n") + "\"";
        }
        if (shown.TryGetComponent(out Animator animator))
        {
            line += " speed=" + animator.speed.ToString(CultureInfo.InvariantCulture) + string.Concat(animator.bools.Select(b => " " + b.Key + "=" + b.Value));
        }
        if (shown.TryGetComponent(out LineRenderer lineRenderer))
        {
            line += " line=" + string.Join(" ", lineRenderer.points.Select(p => (Vector2)p)) + " color=" + lineRenderer.material.color;
        }
        if (shown.TryGetComponent(out MeshRenderer mesh))
        {
            line += " offset=" + mesh.material.mainTextureOffset;
        }
        Engine.Output.WriteLine(line);
    }
}
