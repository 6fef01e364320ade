// Does Unity's part only: makes the scene's component with its inspector values, sets the player
// settings and runs frames until the game quits or the time is up.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
    // Player Main|Robot [--seconds N] [--editor true|false] [--platform Android] [--<field> value ...]
    static int Main(string[] args)
    {
        if (args.Length == 0 || (args[0] != "Main" && args[0] != "Robot"))
        {
            Console.Error.WriteLine("usage: Player.exe Main|Robot [--seconds N] [--editor true|false] [--platform NAME] [--<field> value ...]");
            return 1;
        }
        var fields = new Dictionary<string, string>();
        float seconds = 30;
        for (int i = 1; i + 1 < args.Length; i += 2)
        {
            string name = args[i].TrimStart('-'), value = args[i + 1];
            if (name == "seconds") seconds = float.Parse(value);
            else if (name == "editor") Application.isEditor = bool.Parse(value);
            else if (name == "platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), value);
            else fields[name] = value;
        }
        Type scene = typeof(global::Main).Assembly.GetType(args[0]);
        Action build = () =>
        {
            // A new Unity scene holds a main camera.
            var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
            camera.transform.position = new Vector3(0, 1, -10);
            var component = new GameObject(args[0]).AddComponent(scene);
            foreach (var f in fields)
            {
                var field = scene.GetField(f.Key);
                if (field == null) throw new ArgumentException("no inspector value " + f.Key + " on " + args[0]);
                field.SetValue(component, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, f.Value) : Convert.ChangeType(f.Value, field.FieldType));
            }
        };
        Host.LoadScene = index => build();
        build();
        // The time is up: quit as Unity does, every object destroyed, so the game's threads end.
        if (!Host.RunUntil(() => Host.QuitRequested, seconds)) Application.Quit();
        return 0;
    }
}
