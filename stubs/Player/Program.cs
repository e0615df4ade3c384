// Stand-in for the Unity player: builds the first scene (one root GameObject carrying
// RYUserInterfaceManager) and runs it on a simulated clock, driven by one command a line on
// standard input: wait S, call Type.Method [args], call Type[N].Method [args], screen, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Remy.UserInterface;
using UnityEngine;
using UnityEngine.StandIn;

static class Program
{
    static int Main(string[] args)
    {
        Runtime.Offline = args.Contains("--offline");
        new GameObject("RYUserInterfaceManager").AddComponent<RYUserInterfaceManager>();
        Runtime.Step();

        string line;
        // Frames run only inside wait, so between commands the game's clock stands still while
        // DateTime.Now goes on, unlike a Unity player, whose frames never pause.
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words[0] == "quit") break;
                else if (words[0] == "wait") Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                else if (words[0] == "call") Call(words[1], words.Skip(2).ToArray());
                else if (words[0] == "screen") Screen();
                else Console.WriteLine("unknown command: " + words[0]);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e));
            }
        }
        PlayerPrefs.Save();
        return 0;
    }

    /// <summary>Runs the frames at the pace of the machine's clock, as a player does, so that the game's
    /// clock and DateTime.Now move together.</summary>
    static void Wait(float seconds)
    {
        DateTime start = DateTime.Now;
        for (int i = 1; i <= (int)Math.Round(seconds / Runtime.FrameSeconds); i++)
        {
            Runtime.Step();
            TimeSpan ahead = start.AddSeconds(i * Runtime.FrameSeconds) - DateTime.Now;
            if (ahead > TimeSpan.Zero) System.Threading.Thread.Sleep(ahead);
        }
    }

    /// <summary>A tap: invokes a public method on the live component, on SharedInstance()/Instance, or statically.</summary>
    static void Call(string spec, string[] args)
    {
        int dot = spec.LastIndexOf('.');
        string typeName = spec.Substring(0, dot), methodName = spec.Substring(dot + 1);
        int index = 0;
        if (typeName.EndsWith("]"))
        {
            int open = typeName.IndexOf('[');
            index = int.Parse(typeName.Substring(open + 1, typeName.Length - open - 2));
            typeName = typeName.Substring(0, open);
        }
        Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => t.Name == typeName || t.FullName == typeName) ?? throw new ArgumentException("no type " + typeName);

        object[] parsed = null;
        MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .Where(m => m.Name == methodName).FirstOrDefault(m => (parsed = Parse(m.GetParameters(), args)) != null)
            ?? throw new ArgumentException("no method " + methodName + " that takes " + args.Length + " argument(s)");

        object target = null;
        if (!method.IsStatic)
        {
            target = Runtime.AllObjects().SelectMany(Runtime.Components).Where(type.IsInstanceOfType).OrderBy(c => c.GetType() != type).Skip(index).FirstOrDefault();
            if (target == null)
            {
                MethodInfo shared = type.GetMethod("SharedInstance", BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes);
                PropertyInfo instance = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static);
                target = shared != null ? shared.Invoke(null, null) : instance?.GetValue(null);
            }
            if (target == null) throw new ArgumentException("no live " + typeName);
        }
        object result = method.Invoke(target, parsed);
        if (method.ReturnType != typeof(void)) Console.WriteLine("= " + (result ?? "null"));
    }

    static object[] Parse(ParameterInfo[] parameters, string[] args)
    {
        int required = parameters.Count(p => !p.IsOptional);
        bool lastIsText = parameters.Length > 0 && parameters[parameters.Length - 1].ParameterType == typeof(string);
        if (args.Length < required || (args.Length > parameters.Length && !lastIsText)) return null;
        object[] values = new object[parameters.Length];
        try
        {
            for (int i = 0; i < parameters.Length; i++)
            {
                Type t = parameters[i].ParameterType;
                if (i >= args.Length) values[i] = parameters[i].DefaultValue;
                else if (t == typeof(string)) values[i] = i == parameters.Length - 1 ? string.Join(" ", args.Skip(i)) : args[i];
                else if (t.IsEnum) values[i] = Enum.Parse(t, args[i]);
                else if (t == typeof(Vector3))
                {
                    float[] v = args[i].Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                    values[i] = new Vector3(v[0], v[1], v[2]);
                }
                else values[i] = Convert.ChangeType(args[i], t, CultureInfo.InvariantCulture);
            }
        }
        catch (Exception) { return null; }
        return values;
    }

    /// <summary>The open screens, top last, then the labels of the top one and of what shows over it.</summary>
    static void Screen()
    {
        List<GameObject> order = Runtime.AllObjects().Where(go => go.activeInHierarchy).ToList();
        List<RYUserInterface> screens = order.Select(go => go.GetComponent<RYUserInterface>()).Where(s => s != null).ToList();
        Console.WriteLine("screens: " + string.Join(" > ", screens.Select(s => s.UI_STATE)));
        int top = screens.Count > 0 ? order.IndexOf(screens.Last().gameObject) : 0;
        foreach (GameObject go in order.Skip(top))
        {
            foreach (Component c in Runtime.Components(go))
            {
                PropertyInfo text = c.GetType().GetProperty("text", typeof(string));
                string value = text == null ? null : (string)text.GetValue(c);
                if (!string.IsNullOrEmpty(value) && c is Behaviour b && b.enabled) Console.WriteLine("  " + go.name + ": " + value);
            }
        }
    }
}
