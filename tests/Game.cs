/*
 * Helpers for every test class. New resets statics that would leak between tests and restarts the
 * player, Play joins each command's output, and Heading and Facing measure direction; tests run
 * one at a time because they share that state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	internal static string New(params string[] commands)
	{
		MenuSplash.SplashScreen = true;
		Sound.SoundToggle = true;
		RunnerRagDoll.AngryOn = false;
		return Player.Start() + Play(commands);
	}

	internal static string Play(params string[] commands)
	{
		return string.Concat(commands.Select(Player.Run));
	}

	internal static string[] Lines(string output)
	{
		return output.Split('\n');
	}

	internal static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	internal static float Heading(GameObject go)
	{
		var facing = go.transform.TransformDirection(Vector3.forward);
		return MathF.Atan2(facing.x, facing.z) * 180 / MathF.PI;
	}

	internal static float Facing(Transform from, Vector3 target)
	{
		var way = target - from.position;
		var facing = from.TransformDirection(Vector3.forward);
		// Gives the cosine of the angle between facing and target, so 1 means straight at it.
		return (facing.x * way.x + facing.y * way.y + facing.z * way.z) / way.magnitude;
	}
}
