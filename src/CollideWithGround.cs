using UnityEngine;
/// <summary>
/// Sits on each loose snow piece that a vehicle carries and counts the pieces that reach the
/// ground; GameLogicScript ends the run at three and clears the count.
/// </summary>
public class CollideWithGround : MonoBehaviour {

	public static int countDropedSnow;

	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "Ground") {
			countDropedSnow++;
		}
	}
}
