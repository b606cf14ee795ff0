// Stand-in for the motion blur image effect: the enabled flag is the effect.
using UnityEngine;

public class MotionBlur : MonoBehaviour {
}
