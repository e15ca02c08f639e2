/*
 * An empty component; the hunt tests expect activerun to switch it off and on.
 */
using UnityEngine;

public class AICount : MonoBehaviour {
}
