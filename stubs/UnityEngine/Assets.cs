// Stand-in for the Unity engine's assets and Resources loading: files under the Resources folder
// beside the running assembly, found by their path without extension.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture { }

	public class Sprite : Object
	{
		public Texture2D texture;
		/// <summary>Pixel size / 100 world units, as the engine imports sprites.</summary>
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(texture.width / 100f, texture.height / 100f, 0.2f)); } }
	}

	/// <summary>The clip its state plays: a blank placeholder controller's clip has no keys and lasts 0 s.</summary>
	public class RuntimeAnimatorController : Object
	{
		public AnimationClip clip = new AnimationClip();
	}

	public class AnimationClip : Object
	{
		/// <summary>
		/// A settable field in this stub; in Unity, length is read-only and comes from the clip's
		/// own keys.
		/// </summary>
		public float length;
	}

	public class AudioClip : Object { }

	public class Font : Object { }

	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static string folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(folder, Path.GetDirectoryName(path) ?? string.Empty);
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path))
				.OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault(f => type.IsAssignableFrom(assetType(f, type)));
			return file == null ? null : asset(file, type);
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(folder, path);
			if (!Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
				.Where(f => typeof(T).IsAssignableFrom(assetType(f, typeof(T)))).Select(f => (T)asset(f, typeof(T))).ToArray();
		}

		private static Type assetType(string file, Type wanted)
		{
			switch (Path.GetExtension(file)) {
				case ".png": return wanted == typeof(Sprite) ? typeof(Sprite) : typeof(Texture2D);
				case ".controller": return typeof(RuntimeAnimatorController);
				case ".wav": return typeof(AudioClip);
				case ".ttf": return typeof(Font);
				// Any other extension, such as .ogg, .mp3 or .jpg, gives no asset in this stub,
				// unlike Unity, which imports those as audio clips or textures.
				default: return typeof(void);
			}
		}

		private static Object asset(string file, Type wanted)
		{
			Type type = assetType(file, wanted);
			string key = file + "|" + type.Name;
			if (loaded.TryGetValue(key, out Object cached)) return cached;
			Object result;
			if (type == typeof(Sprite)) {
				result = new Sprite { texture = (Texture2D)asset(file, typeof(Texture2D)) };
			} else if (type == typeof(Texture2D)) {
				// Width and height stand big-endian at bytes 16 and 20 of a PNG's header.
				byte[] header = File.ReadAllBytes(file);
				result = new Texture2D { width = bigEndian(header, 16), height = bigEndian(header, 20) };
			} else {
				result = (Object)Activator.CreateInstance(type);
			}
			result.name = Path.GetFileNameWithoutExtension(file);
			return loaded[key] = result;
		}

		private static int bigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}
}
