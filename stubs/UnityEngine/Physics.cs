// Stand-in for the Unity engine (not the engine itself): plain physics. Each collider is a box of
// the given size, lined up with the axes, around its object's position; the ground is the plane
// y = 0.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position;
			Vector3 b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
				&& Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
				&& Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;

		// Moves on the ground plane and stops before a solid collider, telling the mover what it hit.
		public void Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			Vector3 end = start + motion;
			isGrounded = end.y <= 0;
			if (isGrounded)
			{
				end.y = 0;
			}
			transform.position = end;
			Collider solid = Engine.Active<Collider>().FirstOrDefault(c => !c.isTrigger && c != this && Overlaps(c));
			if (solid != null)
			{
				transform.position = new Vector3(start.x, end.y, start.z);
				gameObject.Send("OnControllerColliderHit", new ControllerColliderHit { gameObject = solid.gameObject });
			}
		}
	}
}
