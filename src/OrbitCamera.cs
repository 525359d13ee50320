/*
 * Holds one public Vector3, DiffValue, and has no behaviour.
 */
using UnityEngine;

public class OrbitCamera : MonoBehaviour {
	public Vector3 DiffValue;
}
