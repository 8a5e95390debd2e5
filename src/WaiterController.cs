/*
 * Shuttles this character between the objects tagged food1 and zaotai. Touching a table-tagged
 * collider stops it, and 10 seconds later it heads for zaotai; touching zaotai sends it back the
 * same way. controller stays null until Main assigns it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaiterController : MonoBehaviour
{
	public bool Walktotable=true;
	public bool Walktozaotai=false;
	private CharacterController controller;
	public int moveSpeed;

	public WaiterController() {
		moveSpeed=8;
	}
	public virtual void Start()
	{
		animation["Making"].wrapMode=WrapMode.Loop;
		animation["Making"].layer=2;
		animation.Stop();
	}

	public virtual float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
	{
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		// Atan2 of the local x and z gives the signed yaw to the target in degrees. At 220 and
		// 0.02 s per frame, a 90-degree turn is capped at 4.4 degrees this frame, while 90 is
		// returned.
		float angle = (Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg);
		float maxRotation = rotateSpeed * Time.deltaTime;
		float clampedAngle = Mathf.Clamp(angle, -(maxRotation), maxRotation);
		transform.Rotate(0, clampedAngle, 0);
		return angle;
	}

	public IEnumerator OnControllerColliderHit (ControllerColliderHit collision)
	{
		{
			if (collision.gameObject.tag=="table")
			{
				// Clearing the flag first halts movement during the wait, since Update then moves
				// for neither flag.
				Walktotable=false;
				yield return new WaitForSeconds(10);
				Walktozaotai=true;
			}
			if (collision.gameObject.tag=="zaotai")
			{
				Walktozaotai=false;
				yield return new WaitForSeconds(10);
				Walktotable=true;
			}
		}
	}

	public virtual void Update()
	{
		bool workingpls = true;
		animation.CrossFade("Walk");
		if (Walktotable == workingpls)
		{
			animation.CrossFadeQueued("Making", 0.01f, QueueMode.PlayNow);
			RotateTowardsPosition(GameObject.FindWithTag("food1").transform.position, 220);
			Vector3 forward = transform.TransformDirection(Vector3.forward * moveSpeed);
			controller.SimpleMove(forward);
		}
		if (Walktozaotai == workingpls)
		{
			animation.CrossFadeQueued("Making", 0.01f, QueueMode.PlayNow);
			RotateTowardsPosition(GameObject.FindWithTag("zaotai").transform.position, 220);
			Vector3 forward = transform.TransformDirection(Vector3.forward * moveSpeed);
			controller.SimpleMove(forward);
		};
	}

	public virtual void Main()
	{
		controller = (CharacterController)GetComponent(typeof(CharacterController));
	}
}
