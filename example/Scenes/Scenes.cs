// The host's scene list: every scene the game loads. A scene is real when example/Scenes/<Name>.cs
// declares `static class <Name>Scene { public static void Build(SceneBuilder b) }`; the others are left
// unregistered, so loading them says "no builder yet" (the engine's message) and does not crash.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Example.Scenes
{
    public static class SceneList
    {
        /// <summary>Every scene name the game loads.</summary>
        public static readonly string[] Names = Build();

        static string[] Build()
        {
            List<string> names = new List<string> { "Title", "Opening", "StageSelect" };
            for (int i = 1; i <= 25; i++) names.Add("Stage" + i.ToString("00"));
            names.AddRange(new[] { "St21_Story", "Ending_01", "Ending_02", "Ending_03", "Ending" });
            return names.ToArray();
        }

        /// <summary>Registers the builder of every scene that has one (Host.RegisterScene).</summary>
        public static void RegisterAll()
        {
            foreach (string name in Names)
            {
                Type type = typeof(SceneList).Assembly.GetType("Example.Scenes." + name + "Scene");
                MethodInfo build = type == null ? null : type.GetMethod("Build", BindingFlags.Public | BindingFlags.Static);
                if (build == null) continue;
                Action<SceneBuilder> builder = (Action<SceneBuilder>)Delegate.CreateDelegate(typeof(Action<SceneBuilder>), build);
                Host.RegisterScene(name, () =>
                {
                    SceneBuilder b = new SceneBuilder();
                    builder(b);
                    b.Finish();
                });
            }
        }
    }
}
