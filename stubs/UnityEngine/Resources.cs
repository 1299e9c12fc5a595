// Stand-in for UnityEngine's Resources (the engine is not available here): assets are files under Resources/ beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class Resources
	{
		private static readonly string[] s_Extensions = new string[] { ".json", ".txt", ".prefab", ".wav", ".png" };
		internal static Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string[] parts = path.Replace('\\', '/').Split('/');
			for (int i = 0; i < parts.Length - 1; i++)
			{
				folder = FindEntry(Directory.Exists(folder) ? Directory.GetDirectories(folder) : new string[0], parts[i]);
				if (folder == null)
				{
					return null;
				}
			}
			if (!Directory.Exists(folder))
			{
				return null;
			}
			foreach (string file in Directory.GetFiles(folder))
			{
				string extension = Path.GetExtension(file).ToLowerInvariant();
				if (!string.Equals(Path.GetFileNameWithoutExtension(file), parts[parts.Length - 1], StringComparison.OrdinalIgnoreCase) || Array.IndexOf(s_Extensions, extension) < 0)
				{
					continue;
				}
				Object asset;
				if (!s_Cache.TryGetValue(file, out asset) || asset == null)
				{
					asset = Create(file, extension, path);
					s_Cache[file] = asset;
				}
				if (systemTypeInstance.IsInstanceOfType(asset))
				{
					return asset;
				}
			}
			return null;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> pair in s_Cache)
			{
				if (ReferenceEquals(pair.Value, assetToUnload))
				{
					s_Cache.Remove(pair.Key);
					return;
				}
			}
		}

		private static string FindEntry(string[] entries, string name)
		{
			foreach (string entry in entries)
			{
				if (string.Equals(Path.GetFileName(entry), name, StringComparison.OrdinalIgnoreCase))
				{
					return entry;
				}
			}
			return null;
		}

		private static Object Create(string file, string extension, string path)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			if (extension == ".json" || extension == ".txt")
			{
				TextAsset text = new TextAsset(File.ReadAllText(file));
				text.name = name;
				return text;
			}
			if (extension == ".prefab")
			{
				GameObject prefab = new GameObject(name, false);
				// Every prefab loads as an empty object named after its file that carries only an
				// Animation, not the content Unity would load from the asset.
				prefab.AddComponent<Animation>();
				return prefab;
			}
			if (extension == ".wav")
			{
				AudioClip clip = new AudioClip();
				clip.name = name;
				return clip;
			}
			Texture2D texture = new Texture2D();
			// A texture takes the whole load path as its name, while Unity names a loaded asset
			// after its file.
			texture.name = path;
			return texture;
		}
	}
}
