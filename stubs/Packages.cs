// Stand-ins for the Unity packages that the scripts call: UI (Text holds nothing, as nothing is
// drawn), scene management (the host builds each scene), navigation (there is no navmesh to walk,
// so an agent keeps the destination it is given) and the Advertisements SDK (it shows nothing).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Host side: the scenes in build-index order, each with the code that builds it.
        /// </summary>
        public static (string name, Action build)[] scenes = { };
        static int active;

        public static Scene GetActiveScene()
        {
            return new Scene { name = scenes[active].name };
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(Array.FindIndex(scenes, s => s.name == sceneName));
        }

        /// <summary>
        /// Clears the scene and has the host build the one asked for.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            GameObject.ClearScene();
            active = sceneBuildIndex;
            scenes[active].build();
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static readonly HashSet<string> loaded = new HashSet<string>();

        /// <summary>
        /// The placements shown so far, in order, for the host to read.
        /// </summary>
        public static readonly List<string> shown = new List<string>();

        public static void Load(string placementId)
        {
            loaded.Add(placementId);
        }

        public static bool IsReady(string placementId)
        {
            return loaded.Contains(placementId);
        }

        /// <summary>
        /// Shows nothing; a video counts as watched to the end.
        /// </summary>
        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            shown.Add(placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
