/*
 * Moves its camera to trail a target from behind and above. Each LateUpdate it eases the camera's
 * yaw toward the target's yaw and its distance toward TargetDistance, capped at MaxDistance, then
 * aims at the target. SetLerp starts a scripted move to a fixed pose that replaces following until
 * it ends, with GameData.InCutscene true meanwhile. ForceToPosition snaps the position once. Start
 * caches the transform, so neither method may run before Start.
 */
using UnityEngine;

public class csSmoothFollow : MonoBehaviour
{
	public float TargetDistance = 0.6f;

	// We need this in the editor, so we keep it public.
	public Transform target;

	private Transform m_Transform;
	private Vector3 m_TempPosition;

	private float m_Distance = 0.6f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float distanceDamping = 5.0f;
	public float MaxDistance = 4f;

	private bool lerping;
	private Vector3 lerpPos;
	private Quaternion lerpRot;
	private Vector3 startLerpPos;
	private Quaternion startLerpRot;
	private float lerpTime;
	private Vector3 targetOffset;

	private Vector3 startTempPos;
	private Vector3 cameraStartOffset;
	private float offCount;


	void Start()
	{
		m_Distance = TargetDistance;
		m_Transform = transform;
	}

	public void SetNewTarget(Transform camTarget)
	{
		target = camTarget;
		targetOffset = transform.position;
		startTempPos = target.position;
	}

	public void SetLerp(Vector3 LerpPos, Vector3 Rotation)
	{
		lerpPos = LerpPos;
		lerpRot =  Quaternion.Euler(Rotation);
		startLerpPos = m_Transform.position;
		startLerpRot = m_Transform.rotation;
		lerping = true;
		lerpTime = 0f;
		GameData.InCutscene = true;
	}

	public void ForceToPosition(Vector3 pos)
	{
		lerpPos = pos;
		startLerpPos = m_Transform.position;
		m_Transform.position = pos;
		m_Distance = TargetDistance;
	}

	void LateUpdate()
	{
		if (lerping)
		{
			// The fraction grows by elapsed seconds, so the scripted move takes about one second
			// whatever the distance, and following resumes in the frame it finishes.
			lerpTime += Time.deltaTime;
			m_Transform.position = Vector3.Lerp(startLerpPos, lerpPos , lerpTime);
			m_Transform.rotation = Quaternion.Lerp(startLerpRot, lerpRot, lerpTime);
			if (lerpTime >= 1)
			{
				lerping = false;
				GameData.InCutscene = false;
			}
			else return;
		}

		if (!target)
			return;

		m_TempPosition = target.position;

		// Calculate the current rotation angles
		var yawAngleTarget = target.eulerAngles.y;
		var yawAngle = m_Transform.eulerAngles.y;

		float wantedRotationAngle = yawAngle;
		// Damping times frame time is the share of the remaining angle covered this frame: 3 ×
		// 0.016 ≈ 0.05 at 60 fps, about 5% per frame.
		wantedRotationAngle = Mathf.LerpAngle(wantedRotationAngle, yawAngleTarget, rotationDamping * Time.deltaTime); 
		
		// Convert the angle into a rotation, by which we then reposition the camera
		Quaternion currentRotation = Quaternion.Euler(0, wantedRotationAngle, 0);

		m_Distance = Mathf.Lerp(m_Distance, TargetDistance,distanceDamping * Time.deltaTime);

		if (m_Distance > MaxDistance)
		{

			m_Distance = MaxDistance;
		}
		// Steps back from the target along the eased yaw; LookAt then sets the full rotation,
		// including pitch.
		m_TempPosition -= currentRotation * Vector3.forward * m_Distance;

		// Set the height of the camera
		m_TempPosition = new Vector3(m_TempPosition.x, m_TempPosition.y + height, m_TempPosition.z);

		cameraStartOffset = Vector3.Lerp(targetOffset, m_TempPosition, offCount);
		offCount += Time.deltaTime;

		if (offCount != 1)
		{
			offCount = 1;
		}

		// Always look at the target
		m_Transform.position = m_TempPosition;
		m_Transform.LookAt(target);
	}
}
