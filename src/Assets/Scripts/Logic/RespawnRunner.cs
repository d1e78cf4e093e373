/*
 * Spawners used when RespawnArenaRunner.RespawnInArena is false: each recreates ObjectToThrow at
 * its position whenever Runner(Clone) or Runner1(Clone) is absent.
 */
using System;
using UnityEngine;

[Serializable]
public class RespawnRunner : MonoBehaviour
{
	public GameObject ObjectToThrow;
	public void Update()
	{
		if (!RespawnArenaRunner.RespawnInArena && GameObject.Find("Runner(Clone)") == null)
			Instantiate(ObjectToThrow, transform.position, transform.rotation);
	}
}

[Serializable]
public class RespawnRunner1 : MonoBehaviour
{
	public GameObject ObjectToThrow;
	public void Update()
	{
		if (!RespawnArenaRunner.RespawnInArena && GameObject.Find("Runner1(Clone)") == null)
			Instantiate(ObjectToThrow, transform.position, transform.rotation);
	}
}
