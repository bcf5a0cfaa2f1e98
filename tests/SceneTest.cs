using System;
using Prime31;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new scene, with the game's static state as the app has it at launch.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		GoogleIAB.paidInTests.Clear();
		AdMob.started = false;
		SoundButton.musicon = MusicButton.background = true;
		ExitButton.stop = steamers.a = sponges.amount = sponges.stop = CharactersPref.tickss = 0;
	}

	protected static GameObject Make(string name, params Type[] components)
	{
		return new GameObject(name, components);
	}

	protected static GameObject Hidden(string name, params Type[] components)
	{
		GameObject made = Make(name, components);
		made.SetActive(false);
		return made;
	}

	// A sprite the player can press, with its click sound and clip.
	protected static T Tool<T>(string name) where T : Component
	{
		return Make(name, typeof(SpriteRenderer), typeof(AudioSource), typeof(Animation), typeof(T)).GetComponent<T>();
	}

	protected static GameObject Contact(string tag, string name = null)
	{
		return new GameObject(name ?? tag, typeof(Collider2D)) { tag = tag };
	}

	protected static void Touch(Component tool, GameObject other)
	{
		tool.gameObject.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
	}

	protected static void Click(GameObject target)
	{
		target.SendMessage("OnMouseDown");
		target.SendMessage("OnMouseUp");
	}

	protected static void Frames(float seconds)
	{
		for (float t = 0; t <= seconds; t += Time.deltaTime) Engine.Step();
	}

	protected static bool Logged(string line)
	{
		return Engine.log.Contains(line);
	}
}
