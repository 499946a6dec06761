/*
 * A third-person follow camera that LateUpdate places behind and above target each frame, damping
 * its yaw toward the target's yaw with SmoothDampAngle and the smooth time. The level from
 * TrackPool picks the aim. On level 0 it damps pitch and yaw separately toward a level view of the
 * target, and on other levels it looks straight at the target. On level 6 it is pinned at
 * bossPosition looking at the target's parent until NimusBattleManager reports the boss defeated,
 * and then it follows again.
 */
using UnityEngine;

public class Camera_FollowPlayer : MonoBehaviour {
	#region Variables

	public static Camera_FollowPlayer instance;

	public float distance = 16.0f;
	public float height = 1.0f;
	public float smooth = 0.15f; 
    
    public Transform target;
    private Transform _transform;
   
	public Transform bossPosition;

	private float _pitchVelocity;
	private float _yawVelocity;
	public float yVelocity;

	#endregion

	#region MonoBehaviour Methods

	private void Awake()
	{
		instance = this;
		_transform = transform;
	}

	private void LateUpdate()
	{

		if (TrackPool.instance.RealLevel != 6)
		{
			float currentAngle = Mathf.SmoothDampAngle(_transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);

			Vector3 desPos = target.position;

			// With yaw 0, distance 16 and height 1, the camera sits at target + (0, 1, -16); the
			// yaw rotates that offset around the target.
			desPos += Quaternion.Euler(0, currentAngle, 0) * new Vector3(0, height, -distance);

			_transform.position = desPos;

			if (TrackPool.instance.RealLevel == 0)
			{
				// Aims at the target at the camera's own height, so the wanted pitch is zero.
				Quaternion lookRot = Quaternion.LookRotation(new Vector3(target.position.x, _transform.position.y, target.position.z) - _transform.position);
				Vector3 lookEuler = lookRot.eulerAngles;

				Vector3 start = _transform.rotation.eulerAngles;

				// Each axis keeps its own damping velocity.
				_transform.rotation = Quaternion.Euler(Mathf.SmoothDampAngle(start.x, lookEuler.x, ref _pitchVelocity, 0.1f, 100), Mathf.SmoothDampAngle(start.y, lookEuler.y, ref _yawVelocity, 0.01f, 1000), start.z);
			}
			else
			{
				_transform.LookAt(target);
			}
		}
		else
		{
			if (!NimusBattleManager.instance.nimusDefeated)
			{
				_transform.position = bossPosition.position;
				_transform.LookAt(target.parent);
			}
			else
			{
				float currentAngle = Mathf.SmoothDampAngle(_transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);

				Vector3 desPos = target.position;

				desPos += Quaternion.Euler(0, currentAngle, 0) * new Vector3(0, height, -distance);

				_transform.position = desPos;			
				_transform.LookAt(target);
			}
		}

	}

	#endregion
}
