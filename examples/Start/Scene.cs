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

    /// <summary>
    /// The scene: the Canvas the panels open under, the GameManager that boots the game (its Awake
    /// runs first, as it loads the config the others read), the effect layer under the Canvas, and
    /// the scene's SDK objects: the Android bridge, Umeng with its life-cycle callback and TalkingData.
    /// Java's side answers GamePlayerActivity.get with the activity, as the Android app would.
    /// </summary>
    public static GameManager Load()
    {
        const string activity = "com.pelrotra.ipm.GamePlayerActivity";
        EngineHost.RegisterAndroid(activity, "get", args => new AndroidJavaObject(activity));
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        new GameObject("EffectLayer").AddComponent<UIEffectManager>().transform.SetParent(canvas.transform, false);
        new GameObject("AndroidUnityBridge").AddComponent<AndroidUnityBridge>();
        new GameObject("UmengAPI").AddComponent<UmengAPI>();
        new GameObject("UmengAndroidLifeCycleCallBack").AddComponent<UmengAndroidLifeCycleCallBack>();
        new GameObject("TalkingDataAPI").AddComponent<TalkingDataAPI>();
        return manager;
    }
}
