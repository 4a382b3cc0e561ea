// Stand-in for the Unity engine, not Unity: values, screen, cursor, scenes, and blank clips and art.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => default;
    }

    public record struct Vector3(float x, float y, float z);

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1.0f, 1.0f, 1.0f, 1.0f);
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectOfType<Camera>();
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    //a blank clip that lasts its frames
    public class Clip : Object
    {
        public int frames;
    }

    public class AudioClip : Clip
    {
    }

    //what AudioSource and VideoPlayer share: a clip that plays one frame a frame
    public abstract class Playback : Behaviour
    {
        public bool playOnAwake = true;
        public bool loop;
        int mFrame = -1;

        internal abstract Clip current { get; }
        public bool isPlaying => mFrame >= 0;

        public void Play() => mFrame = current ? 0 : -1;

        public void Pause() => mFrame = -1;

        internal void Tick()
        {
            if (isPlaying && ++mFrame >= current.frames)
            {
                mFrame = loop ? 0 : -1;
            }
        }
    }

    public class AudioSource : Playback
    {
        public AudioClip clip;
        internal override Clip current => clip;
    }

    public enum FullScreenMode { FullScreenWindow, Windowed }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static FullScreenMode fullScreenMode { get; private set; }

        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreenMode = fullscreenMode;
        }
    }

    public enum CursorMode { ForceSoftware }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible;
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; }

        public static void Quit() => isPlaying = false;
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Clip
    {
    }

    public enum VideoRenderMode { CameraFarPlane, CameraNearPlane, APIOnly }

    public class VideoPlayer : Playback
    {
        public VideoClip clip;
        public VideoRenderMode renderMode;
        public Camera targetCamera;
        public RenderTexture targetTexture;
        internal override Clip current => clip;
    }
}

namespace UnityEngine.UI
{
    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
        public Vector2 spacing;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        //objects kept with DontDestroyOnLoad belong to no loaded scene
        public GameObject[] GetRootGameObjects() => PlayerLoop.objects.Where(go => !go.kept).ToArray();
    }

    public static class SceneManager
    {
        //the scenes of the build: each makes what its scene holds, filled by the host
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Scene mActive;
        static string mPending;

        public static Scene GetActiveScene() => mActive;

        //loads at the next frame; "Scenes/Level_1" names Level_1
        public static void LoadScene(string sceneName)
        {
            string name = sceneName.Split('/').Last();
            if (scenes.ContainsKey(name))
            {
                mPending = name;
            }
            else
            {
                Console.Error.WriteLine("Scene '" + sceneName + "' is not in the build");
            }
        }

        internal static void LoadPending()
        {
            if (mPending == null)
            {
                return;
            }
            foreach (GameObject go in mActive.GetRootGameObjects())
            {
                Object.Destroy(go);
            }
            mActive.name = mPending;
            mPending = null;
            scenes[mActive.name]();
            foreach (GameObject go in mActive.GetRootGameObjects())
            {
                go.SendMessage("Awake");
            }
            foreach (Playback playback in Object.FindObjectsOfType<Playback>().Where(p => p.playOnAwake && !p.gameObject.kept))
            {
                playback.Play();
            }
        }
    }
}
