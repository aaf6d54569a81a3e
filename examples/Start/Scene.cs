using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Unity's part of the start: what the editor's scene and prefabs would hold, built in code.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Builds the prefab at Resources path `path`: an object named after the path's last part with
    /// component T, and a child for every unset public or [SerializeField] field of a GameObject or
    /// component type (wired two levels deep), then registers it.
    /// </summary>
    public static T Prefab<T>(string path) where T : Component
    {
        GameObject root = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        root.SetActive(false);
        T com = root.AddComponent<T>();
        Wire(com, 2);
        EngineHost.RegisterPrefab(path, root);
        return com;
    }

    public static void Wire(Component com, int depth)
    {
        for (Type type = com.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                Type fieldType = field.FieldType;
                bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
                bool wired = fieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(fieldType);
                if (!serialized || !wired || fieldType.IsAbstract
                    || (field.GetValue(com) as UnityEngine.Object) != null)
                {
                    continue;
                }
                GameObject child = new GameObject(field.Name);
                child.transform.SetParent(com.transform, false);
                if (fieldType == typeof(GameObject))
                {
                    field.SetValue(com, child);
                }
                else
                {
                    Component value = child.GetComponent(fieldType) ?? child.AddComponent(fieldType);
                    field.SetValue(com, value);
                    if (depth > 1 && value is MonoBehaviour)
                    {
                        Wire(value, depth - 1);
                    }
                }
            }
        }
    }

    /// <summary>The prefabs the boot opens.</summary>
    public static void BootPrefabs()
    {
        Prefab<UIPanelStart>("UI/PanelStart");
        Prefab<UIPanelMain>("UI/PanelMain");
        Prefab<UIPanelPrivacy>("UI/PanelPrivacy");
        Prefab<UIPanelGuide>("UI/PanelGuide");
        Prefab<UIMessage>("UI/PanelMessage");
        Prefab<UIHintMessage>("UI/PanelHintMessage");
    }

    /// <summary>The scene: the Canvas the panels open under, and the GameManager that boots the game.</summary>
    public static GameManager Load()
    {
        new GameObject("Canvas").AddComponent<Canvas>();
        return new GameObject("GameManager").AddComponent<GameManager>();
    }
}
