using UnityEngine;

// A pooled copy of a prefab, handed out and taken back by PoolingManager.
public class AVManagedGameObject : MonoBehaviour
{
	public GameObject Prefab;
}
