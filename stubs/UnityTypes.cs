// Stand-in for the Unity engine's value types and services (not rebuilt): vectors, Mathf,
// Random, Time, Input, Application, Screen, Debug, PlayerPrefs kept in a file, Resources, and the
// plain asset types (textures, materials, shaders, audio, particle emitter) with no renderer or
// sound device behind them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max) { return min >= max ? min : random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		/// <summary>Every frame lasts 1/60 s.</summary>
		public static float deltaTime = 1f / 60f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		/// <summary>Set by the host for the next frame; cleared after it.</summary>
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Application
	{
		public static string lastURL;

		/// <summary>The registered level replaces the scene at the end of the frame.</summary>
		public static void LoadLevel(int level) { Host.pendingLevel = level; }
		public static void OpenURL(string url) { lastURL = url; Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Console.WriteLine("Application.Quit"); }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Values are kept in a file; Save writes it.</summary>
	public static class PlayerPrefs
	{
		public static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", "PlayerPrefs.json");

		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static Store store;

		static Store Values
		{
			get
			{
				if (store == null)
					store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
				return store;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int v;
			return Values.ints.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetInt(string key, int value) { Values.ints[key] = value; }
		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return Values.strings.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetString(string key, string value) { Values.strings[key] = value; }
		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllText(file, JsonSerializer.Serialize(Values));
		}
		public static void DeleteAll() { store = new Store(); }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>Loads Resources/PATH.txt beside the program as a TextAsset, or null.</summary>
		public static Object Load(string path)
		{
			string f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(f)) return null;
			TextAsset asset = new TextAsset();
			asset.name = path;
			asset.text = File.ReadAllText(f);
			return asset;
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Material(Shader shader) { this.shader = shader; }
	}

	public class ParticleEmitter : Component
	{
		public float minEmission;
		public float maxEmission;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying;
		public AudioClip lastOneShot;

		public void Play() { isPlaying = clip != null; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}
}
