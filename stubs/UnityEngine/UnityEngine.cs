//stand-in for the Unity engine, which is not rebuilt: only the members that the game's scripts call
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random rnd = new System.Random();
		
		//same seed, same run
		public static void InitState(int seed)
		{
			rnd = new System.Random(seed);
		}
		
		//upper bound exclusive
		public static int Range(int min, int max)
		{
			return rnd.Next(min, max);
		}
	}
	
	public struct Color
	{
		public float r, g, b, a;
		
		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
	
	public struct Color32
	{
		public byte r, g, b, a;
		
		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		
		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r/255f, c.g/255f, c.b/255f, c.a/255f);
		}
	}
	
	//kept in memory only
	public static class PlayerPrefs
	{
		static Dictionary<string, string> strings = new Dictionary<string, string>();
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		
		public static void SetString(string key, string value)
		{
			strings[key] = value;
		}
		
		public static string GetString(string key)
		{
			string value;
			return strings.TryGetValue(key, out value) ? value : string.Empty;
		}
		
		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
		
		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}
	}
	
	public class GameObject
	{
		List<Component> components = new List<Component>();
		
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		
		public T GetComponent<T>() where T : Component
		{
			for (int a=0; a<components.Count; a++)
			{
				if (components[a] is T)
					return (T)components[a];
			}
			return null;
		}
	}
	
	public class Component
	{
		public GameObject gameObject;
		
		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}
	
	public class MonoBehaviour : Component
	{
	}
}
