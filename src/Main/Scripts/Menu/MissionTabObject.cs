using UnityEngine;
using System.Collections;

/// <summary>
/// One mission tab of the death menu: the mission's description and progress, and its skip button.
/// </summary>
public class MissionTabObject : MonoBehaviour
{
	private const float COMPLETE_SHOW_TIME = 1f;

	public tk2dUIItem SkipMissionButton;
	public tk2dTextMesh Description;
	public tk2dTextMesh Progress;

	private bool m_IsAnimating = false;

	public bool IsAnimating
	{
		get
		{
			return m_IsAnimating;
		}
	}

	public void UpdateWithMission(Mission mission, bool showProgress)
	{
		// a mission that has just replaced a completed one: show that one complete first
		Mission replaced = mission.TakeReplaced();
		if (replaced != null && !m_IsAnimating && gameObject.activeInHierarchy)
		{
			Description.text = replaced.Description;
			StartCoroutine(AnimateCompleteRoutine(mission));
			return;
		}

		Description.text = mission.Description;

		if (mission.IsComplete())
		{
			Progress.text = "COMPLETE";
		}
		else if (showProgress)
		{
			Progress.text = (int)mission.Progress + "/" + (int)mission.Goal;
		}
		else
		{
			Progress.text = string.Empty;
		}
	}

	public void AnimateComplete(Mission next)
	{
		next.TakeReplaced();
		if (!gameObject.activeInHierarchy)
		{
			UpdateWithMission(next, true);
			return;
		}
		StartCoroutine(AnimateCompleteRoutine(next));
	}

	private IEnumerator AnimateCompleteRoutine(Mission next)
	{
		m_IsAnimating = true;

		Progress.text = "COMPLETE";
		yield return new WaitForSeconds(COMPLETE_SHOW_TIME);

		UpdateWithMission(next, true);

		m_IsAnimating = false;
	}

	// deactivating stops the animation
	private void OnDisable()
	{
		m_IsAnimating = false;
	}
}
