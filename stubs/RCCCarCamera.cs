// Stand-in for the vehicle asset's follow camera: the car it follows, its height and distance.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour {
	public Transform playerCar;
	public float height;
	public float distance;
}
