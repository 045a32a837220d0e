using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps the level's IRespawn scripts. RespawnAll (the player's death) calls ReInit on the
/// pre-respawn list first, then on the respawn list by ascending priority, same priority in the
/// order they were added. Destroyed entries, such as those of an unloaded scene, are dropped there.
/// </summary>
public static class Respawn
{
	private static List<IRespawn> preRespawnList = new List<IRespawn>();
	private static List<KeyValuePair<int, IRespawn>> respawnList = new List<KeyValuePair<int, IRespawn>>();

	public static void AddToRespawnList(IRespawn r, int priority = 0)
	{
		respawnList.Add(new KeyValuePair<int, IRespawn>(priority, r));
	}

	public static void AddToPreRespawnList(IRespawn r)
	{
		preRespawnList.Add(r);
	}

	/// <summary>
	/// Takes r off both lists, whatever priority it was added with, so later respawns leave it as
	/// it is (NotifyIRespawn passes 0 for every script).
	/// </summary>
	public static void RemoveFromRespawnList(IRespawn r, int priority)
	{
		respawnList.RemoveAll(e => e.Value == r);
		preRespawnList.Remove(r);
	}

	public static void RespawnAll()
	{
		preRespawnList.RemoveAll(IsDestroyed);
		respawnList.RemoveAll(e => IsDestroyed(e.Value));

		// Copies, so a ReInit that adds or removes entries does not break the loops.
		foreach(IRespawn r in preRespawnList.ToArray())
			r.ReInit();

		foreach(KeyValuePair<int, IRespawn> e in respawnList.OrderBy(e => e.Key).ToArray())
			e.Value.ReInit();
	}

	/// <summary>
	/// A destroyed Unity object is still referenced, but compares equal to null as an Object.
	/// </summary>
	private static bool IsDestroyed(IRespawn r)
	{
		return r == null || (r is Object && (Object)r == null);
	}
}
