// Stand-in for the Unity engine (UnityEngine): the components, assets and services src/ calls. No
// physics, rendering or sound runs: each keeps state only, and the host delivers collisions and input.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    /// <summary>
    /// No sound ships, so a clip is a blank placeholder that lasts one second.
    /// </summary>
    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public static class Resources
    {
        /// <summary>
        /// No assets ship, so each load is a blank placeholder of that type named after the path.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path;
            return asset;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        bool playing;
        float startTime;

        public bool isPlaying => playing && clip != null && (loop || Time.time < startTime + clip.length);

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void PlayDelayed(float delay) => Host.Schedule(this, delay, null, Play);

        public void Stop() => playing = false;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material ownMaterial;

        public Material material => ownMaterial ??= new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;
    }

    public class Collider2D : Behaviour { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The camera of the first active object tagged "MainCamera".
        /// </summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault();

        /// <summary>
        /// Takes the screen point straight to world x and y, looking along z.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }

        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public enum KeyCode { W }

    /// <summary>
    /// Set by the host; the mouse button counts as pressed down for the next frame only.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButtonDown;
        public static KeyCode? keyHeld;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;

        public static bool GetKey(KeyCode key) => keyHeld == key;
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static string persistentDataPath = Directory.CreateTempSubdirectory("persistent").FullName;

        public static void LoadLevel(string name)
        {
            Host.levelsRequested.Add(name);
            Host.sceneLoader?.Invoke(name);
        }

        public static void LoadLevel(int index) => LoadLevel(index.ToString());

        public static void Quit() => Host.quit = true;

        public static void OpenURL(string url) => Host.urlsOpened.Add(url);
    }

    /// <summary>
    /// The sign-in stand-in: no one is signed in until the host says so.
    /// </summary>
    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();
    }

    public class LocalUser
    {
        public bool authenticated;
    }
}
