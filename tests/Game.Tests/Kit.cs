using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Builder;
using UnityEngine;

/// <summary>
/// The test host: a fresh engine and fresh game statics for each test (as a new run of the app
/// would have), and one game-server stand-in that the game reaches through the proxy setting.
/// </summary>
public static class Kit
{
    // Started before any request, since the engine's HTTP client reads the proxy setting once.
    static readonly WebApplication server = GameServerHost.Start();

    static Kit()
    {
        HttpClient.DefaultProxy = new WebProxy(GameServerHost.Url(server));
        EngineHost.TrustedCertificate = GameServerHost.Certificate;
    }

    // Every static of the game and of the replaced libraries, as a fresh run of the app has it.
    static readonly List<(FieldInfo field, object value)> statics = Snapshot();

    static List<(FieldInfo, object)> Snapshot()
    {
        var list = new List<(FieldInfo, object)>();
        foreach (string name in new[] { "Game", "LeanTween", "com.ootii.Messages", "Sdk" })
        {
            foreach (Type type in Assembly.Load(name).GetTypes().Where(t => !t.ContainsGenericParameters))
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsLiteral)
                    {
                        list.Add((field, Copy(field.GetValue(null), null)));
                    }
                }
            }
        }
        return list;
    }

    static object Copy(object value, object into)
    {
        if (value is IDictionary dict)
        {
            IDictionary copy = (IDictionary)(into ?? Activator.CreateInstance(value.GetType()));
            copy.Clear();
            foreach (DictionaryEntry entry in dict)
            {
                copy[entry.Key] = entry.Value;
            }
            return copy;
        }
        if (value is IList items && !value.GetType().IsArray)
        {
            IList copy = (IList)(into ?? Activator.CreateInstance(value.GetType()));
            copy.Clear();
            foreach (object item in items)
            {
                copy.Add(item);
            }
            return copy;
        }
        return value;
    }

    public static void Reset()
    {
        EngineHost.Reset();
        GameServerHost.State(server).Reset();
        foreach ((FieldInfo field, object value) in statics)
        {
            if (field.IsInitOnly)
            {
                Copy(value, field.GetValue(null));
            }
            else
            {
                field.SetValue(null, Copy(value, null));
            }
        }
    }

    /// <summary>The game server stand-in's state (emptied by Reset).</summary>
    public static GameState Server()
    {
        return GameServerHost.State(server);
    }

    /// <summary>
    /// Reset, then the scene loads and the game boots (GameManager Awake/Start); before runs once the
    /// boot prefabs are registered, to set prefs, the identifier or other prefabs as a device would hold them.
    /// </summary>
    public static void Boot(Action before = null)
    {
        Reset();
        Scene.BootPrefabs();
        before?.Invoke();
        Scene.Load();
        EngineHost.Run(0.5f);
    }

    /// <summary>The open panel (active child of the Canvas) with component T, or null.</summary>
    public static T Open<T>() where T : Component
    {
        return GameObject.Find("Canvas").GetComponentsInChildren<T>().FirstOrDefault(c => c.gameObject.activeInHierarchy);
    }
}
