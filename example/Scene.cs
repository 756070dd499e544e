/*
 * Load clears Host, then inside the Host.LoadScene callback adds seven named objects with their
 * scripts and runs Wire on every MonoBehaviour, and calls Host.Start once the callback has been
 * handed over. Resolve fills each field with a matching existing object or component. When nothing
 * matches, it adds a new object and wires that object's component in turn. Get looks components up
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The main menu scene, built as the engine loads one: a GameObject per script, each public field
/// filled by its name and type, then Awake, OnEnable and Start. Widgets (buttons, texts, panels,
/// folders) get their own GameObject named after the field; other components are shared.
/// </summary>
public class Scene
{
    /// <summary>
    /// Creation order matters, because Resolve and both Get overloads return the first match in
    /// this list.
    /// </summary>
    public readonly List<GameObject> objects = new List<GameObject>();

    public static Scene Load()
    {
        Host.Reset();
        Scene scene = new Scene();
        Host.LoadScene(() =>
        {
            scene.Add("MainMenu", typeof(MainMenu));
            scene.Add("IAP", typeof(IAP));
            scene.Add("MenuMusic", typeof(AudioSource), typeof(MenuMusic));
            scene.Add("liteHighscoreReplayButton", typeof(UIButton), typeof(LiteHighscoreReplayBtn));
            scene.Add("DbgOnGUIScript", typeof(DbgOnGUIScript));
            scene.Add("Scoreboard", typeof(Scoreboard));
            scene.Add("Announcer", typeof(Announcer));
            // ToList takes a snapshot because Resolve appends to objects while wiring runs.
            // Objects that Resolve creates are wired inside Resolve itself.
            foreach (GameObject go in scene.objects.ToList())
            {
                foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>()) scene.Wire(c);
            }
        });
        Host.Start();
        return scene;
    }

    private GameObject Add(string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        objects.Add(go);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    private void Wire(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Only unset fields whose type derives from UnityEngine.Object are filled. Arrays,
            // value types and fields that already hold something stay as they are.
            if (f.GetValue(c) == null && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
            {
                f.SetValue(c, Resolve(f.Name, f.FieldType));
            }
        }
    }

    private UnityEngine.Object Resolve(string name, Type type)
    {
        bool widget = type == typeof(GameObject) || typeof(UIButton).IsAssignableFrom(type) || typeof(UIPanel).IsAssignableFrom(type) || typeof(SpriteText).IsAssignableFrom(type);
        if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        // A widget matches only an object with the field's name. Any other component type matches
        // the first object carrying it, so every field of that type shares one instance.
        foreach (GameObject go in objects.Where(o => o.name == name || !widget))
        {
            if (type == typeof(GameObject)) return go;
            Component found = go.GetComponent(type);
            if (found != null) return found;
        }
        GameObject created = Add(widget ? name : type.Name);
        if (type == typeof(GameObject)) return created;
        Component component = created.AddComponent(type);
        // The new object is already in objects, so a field that points back to this type or to an
        // earlier one resolves to the existing instance instead of recursing forever.
        Wire(component);
        return component;
    }

    public T Get<T>() where T : Component
    {
        return objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public T Get<T>(string name) where T : Component
    {
        GameObject go = objects.FirstOrDefault(o => o.name == name);
        return go == null ? null : go.GetComponent<T>();
    }
}
