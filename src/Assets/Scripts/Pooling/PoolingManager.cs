/*
 * Recycle deactivates a copy and files it under the prefab its AVManagedGameObject names. Create
 * hands back the last copy filed for that prefab, reactivated, and instantiates only when none is
 * left. Copies made here always carry an AVManagedGameObject pointing at their prefab, which is
 * what Recycle files them by.
 */
using System.Collections.Generic;
using UnityEngine;

// Keeps recycled copies of prefabs so that they can be handed out again instead of instantiated anew.
public static class PoolingManager
{
	private static Dictionary<GameObject, List<AVManagedGameObject>> m_Recycled = new Dictionary<GameObject, List<AVManagedGameObject>>();

	public static AVManagedGameObject Create(GameObject prefab)
	{
		List<AVManagedGameObject> recycled;
		if (m_Recycled.TryGetValue(prefab, out recycled))
		{
			while (recycled.Count > 0)
			{
				AVManagedGameObject pooled = recycled[recycled.Count - 1];
				recycled.RemoveAt(recycled.Count - 1);
				// Copies destroyed while pooled compare equal to null and are dropped.
				if (pooled != null)
				{
					pooled.gameObject.SetActive(true);
					return pooled;
				}
			}
		}

		GameObject copy = (GameObject)Object.Instantiate(prefab);
		AVManagedGameObject managed = copy.GetComponent<AVManagedGameObject>();
		if (managed == null)
		{
			managed = copy.AddComponent<AVManagedGameObject>();
		}
		managed.Prefab = prefab;
		return managed;
	}

	public static void Recycle(AVManagedGameObject managed)
	{
		managed.gameObject.SetActive(false);

		List<AVManagedGameObject> recycled;
		if (!m_Recycled.TryGetValue(managed.Prefab, out recycled))
		{
			recycled = new List<AVManagedGameObject>();
			m_Recycled.Add(managed.Prefab, recycled);
		}
		recycled.Add(managed);
	}
}
