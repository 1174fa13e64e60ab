/*
 * Stand-in for the Unity engine's Resources: Load builds the prefab that Resources/<path>.json
 * beside the program describes (a name, component type names and children), outside the scene.
 */
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// Returns only GameObjects built from JSON, unlike Unity, which also loads other asset
        /// types such as textures or audio clips.
        /// </summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
                return null;
            using JsonDocument prefab = JsonDocument.Parse(File.ReadAllText(file));
            GameObject root = Build(prefab.RootElement);
            foreach (Transform t in root.GetComponentsInChildren<Transform>())
                GameObject.scene.Remove(t.gameObject);
            return root;
        }

        static GameObject Build(JsonElement description)
        {
            GameObject g = new GameObject(description.GetProperty("name").GetString());
            if (description.TryGetProperty("components", out JsonElement components))
            {
                foreach (JsonElement c in components.EnumerateArray())
                    g.AddComponent(System.AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(c.GetString())).First(t => t != null));
            }
            if (description.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement c in children.EnumerateArray())
                    Build(c).transform.SetParent(g.transform);
            }
            return g;
        }
    }
}
