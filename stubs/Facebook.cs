// Stand-in for the Facebook SDK: a loader, a component factory and an iOS Facebook that logs feed stories; no network, no login.
using System.Collections.Generic;
using UnityEngine;

namespace FB
{
	public interface IFacebook
	{
		void Feed(string linkName, string linkDescription);
	}

	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		// The Facebook that the last loader to start supplied.
		public static IFacebook Loaded;

		protected abstract IFacebook fb { get; }

		void Start()
		{
			Loaded = fb;
		}
	}

	public static class FBComponentFactory
	{
		const string keptName = "FacebookComponents";

		// Finds or adds T on one object kept across scene loads (made again if it was destroyed).
		public static T GetComponent<T>() where T : MonoBehaviour
		{
			GameObject kept = GameObject.Find(keptName);
			if (kept == null)
			{
				kept = new GameObject(keptName);
				Object.DontDestroyOnLoad(kept);
			}
			T component = kept.GetComponent<T>();
			if (component == null)
				component = kept.AddComponent<T>();
			return component;
		}
	}

	public class IOSFacebook : MonoBehaviour, IFacebook
	{
		public static readonly List<string> Posted = new List<string>();

		public void Feed(string linkName, string linkDescription)
		{
			string story = linkName + " - " + linkDescription;
			Debug.Log("Facebook story: " + story);
			Posted.Add(story);
		}
	}
}
