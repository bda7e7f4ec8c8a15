// Plays the part of Unity's scene: builds the game's objects from the real classes, wires their fields
// as the inspector does, and plays the animations' effect. The example and the tests both use it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    // Fields that point at an object of another name.
    static readonly Dictionary<string, string> Shared = new Dictionary<string, string>
    {
        { "Cameraa", "Camera" }, { "SuperMain", "Camera" }, { "main", "TeaPanel" },
        { "GamePlayPanel", "GamePlay" }, { "LoadingPanel", "Loading" }, { "LoadingScreen", "Loading" },
    };

    // GameObject fields whose object carries a component that the scripts look for.
    static readonly Dictionary<string, Type> Carries = new Dictionary<string, Type>
    {
        { "WaterTimer", typeof(Text) }, { "ManureTimer", typeof(Text) }, { "TeaTimer", typeof(Text) },
        { "StartButton", typeof(Animator) }, { "BigAnimator", typeof(Animator) }, { "GamePlay", typeof(Animator) },
    };

    public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();
    public static readonly List<MonoBehaviour> Scripts = new List<MonoBehaviour>();

    public static void Build()
    {
        // Cleared before any object is made, since each new GameObject registers itself with the
        // host; this lets Build run again for a fresh scene.
        Host.NewScene();
        Objects.Clear();
        Scripts.Clear();
        Add("Camera", typeof(MainScript), typeof(StartScript), typeof(InitMarket), typeof(InitUpgrades), typeof(UpdatePlant), typeof(Loading), typeof(Rate), typeof(Ads));
        Add("TeaPanel", typeof(PressTea));
        Add("Water", typeof(Water));
        Add("Manure", typeof(Manure));
        Add("TeaStart", typeof(StartTeatrigger));
        foreach (var script in Scripts)
        {
            foreach (var field in script.GetType().GetFields())
            {
                // Find makes any missing object, so no public GameObject or Component field stays
                // null.
                if (field.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(field.FieldType))
                {
                    var o = Find(Shared.TryGetValue(field.Name, out var name) ? name : field.Name, field.FieldType);
                    // Example: GamePlayPanel resolves to GamePlay, which Carries gave an Animator;
                    // a GameObject field gets the object itself.
                    field.SetValue(script, field.FieldType == typeof(GameObject) ? o : o.GetComponent(field.FieldType));
                }
            }
        }
        foreach (var field in typeof(InitMarket).GetFields())
        {
            // Names ending in 2 get 100, the rest 300.
            if (field.FieldType == typeof(int)) { field.SetValue(Get<InitMarket>(), field.Name.EndsWith("2") ? 100 : 300); }
        }
        // Comes after wiring because new objects start active: only Camera stays on, so Host.Start
        // runs OnEnable and Start for its scripts alone.
        foreach (var o in Objects.Values) { o.SetActive(o.name == "Camera"); }
        // Set last, since NewScene clears it.
        Host.TriggerFired = Animate;
    }

    public static T Get<T>(string name = "Camera")
    {
        // Throws when no object has that name; null when it lacks the component.
        return Objects[name].GetComponent<T>();
    }

    static void Add(string name, params Type[] scripts)
    {
        var o = Find(name, typeof(GameObject));
        foreach (var type in scripts) { Scripts.Add((MonoBehaviour)o.AddComponent(type)); }
    }

    static GameObject Find(string name, Type component)
    {
        if (!Objects.TryGetValue(name, out var o))
        {
            o = Objects[name] = new GameObject(name);
            if (Carries.TryGetValue(name, out var carried)) { o.AddComponent(carried); }
        }
        if (component != typeof(GameObject) && o.GetComponent(component) == null) { o.AddComponent(component); }
        return o;
    }

    static void Animate(Animator animator, string trigger)
    {
        var name = trigger == "Yes" ? "Water" : trigger == "Udobr" ? "Manure" : trigger == "Tea" ? "TeaStart" : null;
        if (name != null)
        {
            Objects[name].SetActive(false);
            Objects[name].SetActive(true);
        }
    }
}
