// The host: builds the scene, then runs a command a line from standard input, one frame after each.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null) Command(line);
        PlayerPrefs.Save();
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    for (int i = (int)(float.Parse(words[1]) * 30); i > 1; i--) Engine.Frame();
                    break;
                case "show":
                    foreach (GameObject go in words.Length > 1 ? new[] { Find(words[1]) } : Engine.objects.Where(o => o.transform.parent == null).ToArray()) Show(go, "");
                    break;
                case "open":
                case "close":
                    Find(words[1]).SetActive(words[0] == "open");
                    break;
                case "down":
                case "up":
                case "enter":
                case "exit":
                    Point(words[0], Find(words[1]));
                    break;
                default:
                    Call(Find(words[0]), words[1], words.Length > 2 ? words[2] : null);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
        Engine.Frame();
    }

    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new Exception("no object " + name);

    // A button: calls the method on the first component of the object that has it.
    static void Call(GameObject go, string method, string arg)
    {
        int args = arg == null ? 0 : 1;
        var (c, m) = go.components.Select(c => (c, m: c.GetType().GetMethods().FirstOrDefault(m => m.Name == method
            && m.GetParameters().Count(p => !p.IsOptional) <= args && m.GetParameters().Length >= args))).FirstOrDefault(x => x.m != null);
        if (m == null) throw new Exception("no method " + method + " on " + go.name);
        m.Invoke(c, m.GetParameters().Select((p, i) => i < args ? Convert.ChangeType(arg, p.ParameterType) : p.DefaultValue).ToArray());
    }

    static void Point(string kind, GameObject go)
    {
        PointerEventData data = new PointerEventData();
        foreach (Component c in go.components.ToArray())
        {
            if (kind == "down" && c is IPointerDownHandler down) down.OnPointerDown(data);
            if (kind == "up" && c is IPointerUpHandler up) up.OnPointerUp(data);
            if (kind == "enter" && c is IPointerEnterHandler enter) enter.OnPointerEnter(data);
            if (kind == "exit" && c is IPointerExitHandler exit) exit.OnPointerExit(data);
        }
    }

    // Prints an active object and what a player sees of it, then its active children, indented.
    static void Show(GameObject go, string indent)
    {
        if (!go.activeInHierarchy) return;
        string line = indent + go.name + (go.transform.localPosition == Vector3.zero ? "" : " " + go.transform.localPosition);
        foreach (Component c in go.components)
            line += c switch
            {
                Text t => " \"" + t.text + "\"" + Tint(t.color),
                Image i => i.enabled && i.sprite ? " [" + i.sprite.name + "]" + Tint(i.color) : Tint(i.color),
                SpriteRenderer s => s.sprite ? " [" + s.sprite.name + "]" + Tint(s.color) : "",
                GUIAnim a => a.movedIn ? " in" + (a.looping ? " looping" : "") : " out",
                Animator a => a.trigger == null ? "" : " " + a.trigger,
                _ => ""
            };
        Console.WriteLine(line);
        foreach (Transform child in go.transform.children) Show(child.gameObject, indent + "  ");
    }

    static string Tint(Color c) => c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? "" : $" color({c.r:0.##}, {c.g:0.##}, {c.b:0.##}, {c.a:0.##})";
}
