// Stand-in for the Unity engine: scenes in build order, each a name with the code that builds it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        private static Scene activeScene;
        private static string pending;

        public static int sceneCountInBuildSettings => scenes.Count;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        public static Scene GetActiveScene() => activeScene;

        // The scene loads at the end of the frame.
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            int index = scenes.FindIndex(s => s.name == pending);
            pending = null;
            Engine.objects.Clear();
            activeScene = new Scene { name = scenes[index].name, buildIndex = index };
            scenes[index].build();
        }
    }

    public static class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex) => "Assets/Scenes/" + SceneManager.scenes[buildIndex].name + ".unity";
    }
}
