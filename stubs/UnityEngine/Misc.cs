// Stand-in for the game engine, written for this project: resources, sound, particles, cameras, UI and scenes.
using System;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>
		/// Any path gives a new inactive empty object named after it, unlike Unity, which loads the
		/// asset or returns null.
		/// </summary>
		public static GameObject Load(string path)
		{
			GameObject placeholder = new GameObject(path);
			placeholder.SetActive(false);
			return placeholder;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying;

		public void Play() => isPlaying = true;
	}

	public class ParticleSystem : Component
	{
		internal int frames;

		public int particleCount => frames * Time.deltaTime < 1f ? 10 : 0;
	}

	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static Action<int> builder;

		internal static int pending = -1;

		public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
	}
}
