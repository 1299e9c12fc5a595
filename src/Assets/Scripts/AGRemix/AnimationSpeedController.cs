/*
 * Polls GameData every frame and forwards pause, resume, slow-motion and tutorial-speed changes to
 * every AnimationSpeed in the shared static list. Only one branch runs per frame, so a multiplier
 * change is noticed on the frame after a resume.
 */
using UnityEngine;
using System.Collections.Generic;
using TorriRo.IO;

public class AnimationSpeedController : MonoBehaviour
{	
	/// <summary>
	/// Static, so every controller instance drives the same list of registered animations.
	/// </summary>
	public static List<AnimationSpeed> AnimationPauseList = new List<AnimationSpeed>();
	private bool paused = false;
	private float currentSpeed = 1f;
	
	private void Update()
	{
		if (GameData.GameState == GameState.Pause)
		{
			// The flag makes PauseAnimations fire once on entering the Pause state, not on every
			// paused frame.
			if(!paused)
			{
				paused = true;
				for(int i = 0; i < AnimationPauseList.Count; i++)
				{
					AnimationPauseList[i].PauseAnimations();
				}
			}
		}
		
		else if (paused)
		{
			paused = false;
			for(int i = 0; i < AnimationPauseList.Count; i++)
			{
				AnimationPauseList[i].ResumeAnimations();
			}
		}
		
        else if (currentSpeed != GameData.UpdateTimeMultiplier)
		{
            currentSpeed = GameData.UpdateTimeMultiplier;
			for(int i = 0; i < AnimationPauseList.Count; i++)
			{
                AnimationPauseList[i].SlowMoAnimations();
			}
		}

        else if (!PlayerData.CompletedTutorial)
        {
            if (GameData.TutorialSpeed != 1f)
            {
                for (int i = 0; i < AnimationPauseList.Count; i++)
                {
                    AnimationPauseList[i].UpdateTutorialSpeed();
                }
            }

            else
            {
                for (int i = 0; i < AnimationPauseList.Count; i++)
                {
                    AnimationPauseList[i].UpdateNormalSpeed();
                }
            }

        }
	}
}
