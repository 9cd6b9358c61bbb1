/*
 * Spins the attached object continuously around its own vertical axis.
 */
using UnityEngine;

public class whelhorsecart : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		// Turns 6 degrees about local Y each frame; at 60 frames per second that is one full turn
		// per second.
		transform.Rotate(0f, 6f, 0f);
	}
}
