// Stand-in for the car controller (RCCCarControllerV2, RCCCarCamera) and the waypoint mover
// (SWS.splineMove): plain fields. The host's `set` gives the horse its speed, as the physics would.
using UnityEngine;

public class RCCCarControllerV2 : Component
{
	public float speed;
	public float maxspeed = 100;
	public bool reverseGear;
}

public class RCCCarCamera : Component { public Transform playerCar; }

namespace SWS
{
	public class splineMove : Behaviour
	{
		/// <summary>Stops the mover: it is disabled.</summary>
		public void Stop () { enabled = false; }
	}
}
