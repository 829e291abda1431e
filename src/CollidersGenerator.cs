/*
 * Adds a BoxCollider at start unless the object already has a collider.
 */
using UnityEngine;

public class CollidersGenerator : MonoBehaviour
{
	private void Start()
	{
		if (base.GetComponent<Collider>() == null)
		{
			base.gameObject.AddComponent<BoxCollider>();
		}
	}

	private void Update()
	{
	}
}
