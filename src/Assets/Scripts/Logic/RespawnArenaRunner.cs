/*
 * Five arena spawners, each instantiating ObjectToThrow at its own position when no copy of its
 * runner exists, RespawnInArena is set and no Bull is inside its trigger. Unity names instantiated
 * copies with a (Clone) suffix, so each class watches one name, Runner(Clone) through
 * Runner4(Clone). The classes differ only in that name and in whether they draw a Scene view icon.
 */
using System;
using UnityEngine;

[Serializable]
public class RespawnArenaRunner : MonoBehaviour
{
	public GameObject ObjectToThrow;
	/// <summary>
	/// Shared with RespawnRunner: true enables these spawners, false hands spawning to
	/// RespawnRunner and RespawnRunner1.
	/// </summary>
	public static bool RespawnInArena = true;
	public bool Spawn = true;
	/// <summary>
	/// Spawn turns off while a Bull is inside the trigger and back on when it leaves, so nothing is
	/// created while the Bull stands here.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Bull")
			Spawn = false;
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Bull")
			Spawn = true;
	}

	public void Update()
	{
		// The search runs every frame, so a new copy appears on the first frame after the old one
		// is gone.
		if (Spawn && RespawnInArena && GameObject.Find("Runner(Clone)") == null)
			Instantiate(ObjectToThrow, transform.position, transform.rotation);
	}
}

[Serializable]
public class RespawnArenaRunner1 : MonoBehaviour
{
	public GameObject ObjectToThrow;
	public bool Spawn = true;
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Bull")
			Spawn = false;
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Bull")
			Spawn = true;
	}

	public void Update()
	{
		if (Spawn && RespawnArenaRunner.RespawnInArena && GameObject.Find("Runner1(Clone)") == null)
			Instantiate(ObjectToThrow, transform.position, transform.rotation);
	}

	public void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "WayPoint.png");
	}
}

[Serializable]
public class RespawnArenaRunner2 : MonoBehaviour
{
	public GameObject ObjectToThrow;
	public bool Spawn = true;
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Bull")
			Spawn = false;
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Bull")
			Spawn = true;
	}

	public void Update()
	{
		if (Spawn && RespawnArenaRunner.RespawnInArena && GameObject.Find("Runner2(Clone)") == null)
			Instantiate(ObjectToThrow, transform.position, transform.rotation);
	}

	public void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "WayPoint.png");
	}
}

[Serializable]
public class RespawnArenaRunner3 : MonoBehaviour
{
	public GameObject ObjectToThrow;
	public bool Spawn = true;
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Bull")
			Spawn = false;
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Bull")
			Spawn = true;
	}

	public void Update()
	{
		if (Spawn && RespawnArenaRunner.RespawnInArena && GameObject.Find("Runner3(Clone)") == null)
			Instantiate(ObjectToThrow, transform.position, transform.rotation);
	}
}

[Serializable]
public class RespawnArenaRunner4 : MonoBehaviour
{
	public GameObject ObjectToThrow;
	public bool Spawn = true;
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Bull")
			Spawn = false;
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Bull")
			Spawn = true;
	}

	public void Update()
	{
		if (Spawn && RespawnArenaRunner.RespawnInArena && GameObject.Find("Runner4(Clone)") == null)
			Instantiate(ObjectToThrow, transform.position, transform.rotation);
	}
}
