// Plain stand-in of the Unity engine (namespace UnityEngine): scene objects and assets.
// Scenes are not rebuilt: objects are blank and keep what is set on them; art is a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		/// <summary>
		/// Destruction happens at once, and children are destroyed depth first, while Unity
		/// destroys at the end of the current frame. A destroyed component stays in its object's
		/// list, so GetComponent still finds it.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o == null) return;
			o.destroyed = true;
			EngineHost.Destroyed(o);
			GameObject g = o as GameObject;
			if (g != null) foreach (Transform c in g.transform.children.ToArray()) Destroy(c.gameObject);
		}
		public static Object Instantiate(Object o, Vector3 pos, Quaternion rot)
		{
			GameObject g = o as GameObject;
			// Anything that is not a GameObject comes back as the same instance, while Unity
			// returns a new copy of it.
			if (g == null) return o;
			GameObject c = g.Clone();
			c.transform.position = pos;
			c.transform.rotation = rot;
			return c;
		}
		public static Object Instantiate(Object o) { GameObject g = o as GameObject; return g == null ? o : g.Clone(); }
		public override string ToString() { return name; }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return EngineHost.StartCoroutine(routine); }
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public Transform transform;
		// The children that a named scene object is built with, as in the scene's model (prefab).
		public static readonly Dictionary<string, string[]> SceneChildren = new Dictionary<string, string[]>
		{
			{ "Horse_Model", new[] { "Horse" } },
			{ "Ridder_Model", new[] { "Ridder", "Whip" } },
			{ "Ridder_Model_LowPoly", new[] { "Ridder_LowPoly", "Whip_LowPoly" } },
		};
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineHost.Register(this);
			string[] kids;
			if (SceneChildren.TryGetValue(name, out kids))
				foreach (string k in kids) new GameObject(k).transform.parent = transform;
		}
		public GameObject() : this("New Game Object") { }
		public Renderer renderer { get { return GetComponent<Renderer>() ?? AddComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>() ?? AddComponent<Animation>(); } }
		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			// A missing Renderer or Animation is added and returned, while Unity's GetComponent
			// returns null when the component is absent.
			if (typeof(T) == typeof(Renderer) || typeof(T) == typeof(Animation)) return AddComponent<T>();
			return null;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour) EngineHost.Scripts.Add((MonoBehaviour)c);
			return c;
		}
		public static GameObject Find(string name) { return EngineHost.Find(name); }
		/// <summary>
		/// Copies only the name, transform values and child objects, not the other components or
		/// their fields, unlike Unity's Instantiate.
		/// </summary>
		internal GameObject Clone()
		{
			GameObject c = new GameObject(name + "(Clone)");
			c.transform.position = transform.position;
			c.transform.rotation = transform.rotation;
			c.transform.localScale = transform.localScale;
			foreach (Transform k in transform.children)
			{
				GameObject kc = k.gameObject.Clone();
				kc.name = k.gameObject.name;
				kc.transform.parent = c.transform;
			}
			return c;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;
		public Transform parent
		{
			get { return parentT; }
			set { if (parentT != null) parentT.children.Remove(this); parentT = value; if (value != null) value.children.Add(this); }
		}
		/// <summary>
		/// Only a field, so moving a parent leaves its children where they were, unlike Unity,
		/// where children follow their parent.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles); }
			// Only a rotation with zero x, y and z resets the angles. Any other rotation set here
			// is ignored, while Unity applies it.
			set { if (value.x == 0 && value.y == 0 && value.z == 0) eulerAngles = Vector3.zero; }
		}
		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * Mathf.Rad2Deg), (float)(Math.Atan2(d.x, d.z) * Mathf.Rad2Deg), 0);
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string prop, Texture t) { textures[prop] = t; if (prop == "_MainTex") mainTexture = t; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = { new Material(), new Material(), new Material() };
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
		/// <summary>
		/// Returns the shared material itself, while Unity's material getter makes and returns a
		/// copy for this renderer.
		/// </summary>
		public Material material { get { return sharedMaterials[0]; } set { sharedMaterials[0] = value; } }
		public Material sharedMaterial { get { return sharedMaterials[0]; } set { sharedMaterials[0] = value; } }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public AnimationState this[string clip]
		{
			get
			{
				clip = clip ?? "";
				AnimationState s;
				if (!states.TryGetValue(clip, out s)) states[clip] = s = new AnimationState { name = clip };
				return s;
			}
		}
		public bool Play(string clip) { playing = clip; return true; }
		public bool Play() { playing = ""; return true; }
		public void CrossFade(string clip, float fade) { playing = clip; }
		public void Stop() { playing = null; }
		public bool IsPlaying(string clip) { return playing != null && playing == clip; }
		public void SyncLayer(int layer) { }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		static Camera cam;
		public static Camera main
		{
			get
			{
				// Makes a new camera object when none is alive, while Unity returns null when the
				// scene has no main camera.
				if (!cam || !cam.gameObject) cam = new GameObject("Main Camera").AddComponent<Camera>();
				return cam;
			}
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { Resize(width, height); }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] c) { pixels = (Color[])c.Clone(); }
		public bool Resize(int w, int h) { width = w; height = h; pixels = new Color[w * h]; return true; }
		public void Apply() { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c, float vol) { }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class Resources
	{
		// No art ships: each load gives a blank placeholder named after its path.
		public static Object Load(string path) { return new Texture2D(64, 64) { name = path }; }
		public static Object Load(string path, Type type)
		{
			if (type == typeof(AudioClip)) return new AudioClip { name = path };
			return Load(path);
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	public class WWW
	{
		// No network here: a download is done at once and gives a blank placeholder texture.
		public string url;
		public WWW(string url) { this.url = url; }
		public bool isDone { get { return true; } }
		public string error { get { return null; } }
		public Texture2D texture { get { return new Texture2D(50, 50) { name = url }; } }
		public ThreadPriority threadPriority;
	}
}
