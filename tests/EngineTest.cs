using System;
using UnityEngine;
using Xunit;

// The engine stand-in's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine and builds its scene the way the example host does.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest() => Host.Reset();

	/// <summary>Builds and loads a scene: Awake runs once its objects are wired, as in the engine.</summary>
	protected static void Load(string scene, Action build)
	{
		Host.Register(scene, build);
		Host.Load(scene);
	}

	protected static GameObject Make(string name = "object", bool active = true, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.SetActive(active);
		return g;
	}

	/// <summary>Sets a serialized private field, as the inspector does.</summary>
	protected static void Set(object target, string field, object value) =>
		target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
}
