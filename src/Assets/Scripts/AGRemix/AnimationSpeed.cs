/*
 * Lets a global controller pause, resume and rescale the legacy Animation on this object. Start
 * captures every AnimationState into InternalAnimationStates and registers the component in
 * AnimationSpeedController.AnimationPauseList, and OnDestroy removes it. Each entry's prevSpeed is
 * the remembered speed that resume and the speed updates restore from. animationPaused stops pause
 * and resume from acting twice.
 */
using UnityEngine;
using System.Collections.Generic;
using TorriRo.IO;

public class AnimationSpeed : MonoBehaviour
{
	public Animation m_Animation;

    public List<InternalAnimationStates> animationStates = new List<InternalAnimationStates>();

    public Animation Animation
    {
        get
        {
            if (m_Animation == null)
            {
                // Falls back to the Animation component on the same GameObject when none was
                // assigned in the inspector.
                m_Animation = animation;
            }

            return m_Animation;
        }
    }
	
	public void Start()
	{
        // States are captured once, so clips added to the Animation after Start are not tracked.
        foreach (AnimationState animationState in Animation)
		{
            InternalAnimationStates internalState = new InternalAnimationStates();
            internalState.state = animationState;
            animationStates.Add(internalState);
		}
		
		AnimationSpeedController.AnimationPauseList.Add(this);
	}
	
	public void OnDestroy()
	{
		AnimationSpeedController.AnimationPauseList.Remove(this);
	}
	
	public void SlowMoAnimations()
	{
        for (int i = 0; i < animationStates.Count; i++)
        {
            // prevSpeed is overwritten for every state, paused or not, so a later ResumeAnimations
            // restores the slow-motion multiplier; states at speed zero only get the stored value.
            animationStates[i].prevSpeed = GameData.UpdateTimeMultiplier;

            if (!animationStates[i].animationPaused && animationStates[i].state.speed != 0f)
            {
                animationStates[i].state.speed = animationStates[i].prevSpeed;
            }
        }
	}
	
	public void PauseAnimations()
	{
        for (int i = 0; i < animationStates.Count; i++)
        {
            if (!animationStates[i].animationPaused)
            {
                animationStates[i].animationPaused = true;

                // While a tutorial scale is active the current speed is already scaled, so
                // capturing it would compound: with prevSpeed 1 and TutorialSpeed 0.5 the speed is
                // 0.5, and storing that would make the next UpdateTutorialSpeed give 0.25.
                if (GameData.TutorialSpeed == 1f)
                {
                    animationStates[i].prevSpeed = animationStates[i].state.speed;
                }

                animationStates[i].state.speed = 0f;
            }
        }
	}
	
	public void ResumeAnimations()
	{
        for (int i = 0; i < animationStates.Count; i++)
        {
            if (animationStates[i].animationPaused)
            {
                animationStates[i].animationPaused = false;
                animationStates[i].state.speed = animationStates[i].prevSpeed;
            }
        }
	}

    public void UpdateTutorialSpeed()
    {
        for (int i = 0; i < animationStates.Count; i++)
        {
            animationStates[i].state.speed = animationStates[i].prevSpeed * GameData.TutorialSpeed;
        }
    }

    public void UpdateNormalSpeed()
    {
        for (int i = 0; i < animationStates.Count; i++)
        {
			// A prevSpeed of zero is treated as never captured, so the current speed is recorded
			// instead of being overwritten with zero.
			if (animationStates[i].prevSpeed != 0)
			{
				animationStates[i].state.speed = animationStates[i].prevSpeed;
			}
			else
			{
				animationStates[i].prevSpeed = animationStates[i].state.speed;
			}
        }
    }

    public class InternalAnimationStates
    {
        public bool animationPaused; 
        public float animationSpeed;
        public AnimationState state;
        public float prevSpeed;
    }
}
