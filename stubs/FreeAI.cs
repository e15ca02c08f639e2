// Stand-ins for the FreeAI and DistanceActive components of the Free AI asset: activerun only switches them on and off.
using UnityEngine;

public class FreeAI : MonoBehaviour {
}

public class DistanceActive : MonoBehaviour {
}
