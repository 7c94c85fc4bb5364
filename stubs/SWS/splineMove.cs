// Stand-in for the waypoint-walk asset's splineMove: nothing walks here. The example moves a
// passenger to its end point by touching the end point's trigger with it.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour { }
}
