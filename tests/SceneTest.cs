using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene and one clock.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene with the clock at zero and no saved state, and builds the
/// objects its scene would hold.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    protected static GameObject Make(string name, params Type[] components)
    {
        GameObject gameObject = new GameObject(name);
        foreach (Type component in components)
            gameObject.AddComponent(component);
        return gameObject;
    }

    protected static GameObject Prefab(string name, params Type[] components) => Host.Prefab(Make(name, components));

    protected static TextMesh Text(string name) => Make(name).AddComponent<TextMesh>();

    protected static GameObject Button(string name) => Make(name, typeof(SpriteRenderer), typeof(ButtonUtility));

    protected static IEnumerable<GameObject> Children(GameObject parent) =>
        Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).gameObject);

    protected static IEnumerable<AudioSource> Sounds(GameObject gameObject) => gameObject.components.OfType<AudioSource>();

    /// <summary>
    /// "Main Camera", tagged MainCamera, with MusicaStage, its analytics and its banner.
    /// </summary>
    protected static MusicaStage MainCamera()
    {
        GameObject camera = Make("Main Camera", typeof(Camera), typeof(GoogleAnalyticsV3));
        camera.tag = "MainCamera";
        MusicaStage musica = camera.AddComponent<MusicaStage>();
        musica.googleAnalytics = camera.GetComponent<GoogleAnalyticsV3>();
        musica.banner = Make("Banner");
        musica.banner.SetActive(false);
        return musica;
    }

    /// <summary>
    /// A sliding panel that starts at from and moves in to target, 100 units a second.
    /// </summary>
    protected static MenuSeleccion Panel(string name, Vector3 from, Vector3 target)
    {
        MenuSeleccion panel = Make(name).AddComponent<MenuSeleccion>();
        panel.transform.position = from;
        panel.target = Make(name + "Target").transform;
        panel.target.position = target;
        panel.speed = 100;
        return panel;
    }
}
