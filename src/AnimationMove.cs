/*
 * Turns a walk animation's playback into the distance moved each frame. Interpolation mode scales
 * a direction by frame time, speed and blend weight, and plays a step sound every half cycle.
 * Keyframed mode uses cumulative per-frame distances from SetupMove.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationMove
{
	public AnimationMoveMode MoveMode;
	public String AnimationName;
	public float[] Moves;
	
	// Precalculated
	public Transform	CharacterMove;
	public Animation    CharacterAnimation;
	public float		walkLen;
	public float		fFrameCnt;
	public float		Magnifier;
	
	protected AnimationState AnimState;
	protected float		prevFlrNT;
	protected int       prevFrame;

	public int			thisMove = -1;
	public int			thisMoveHalf = 0;
	
	private Vector3 lastMove = Vector3.zero;
	private int stepSfx = SoundSystemEvents.TasksSpeech.Tasks.snd_krok1;
	
	
	public void SetupMove(GameObject ch, String animName, float magn, float[] moves)
	{
		Magnifier = magn;
		CharacterMove = ch.transform;
		CharacterAnimation = CharacterMove.GetChild(0).animation;
		AnimState = CharacterAnimation[animName];
		AnimState.speed = Magnifier;
		AnimationName = animName;
		// Per-frame distances become running sums, so {0,1,2,1} becomes {0,1,3,4}, with walkLen 4
		// and fFrameCnt 3. A null or empty array selects interpolation mode.
		if (moves != null && moves.Length > 0)
		{
	        Moves = new float[moves.Length];
	        Moves[0] = moves[0];
	        for (int i = 1; i < moves.Length; i++)
	        {
	            Moves[i] = Moves[i - 1] + moves[i];
	        }
			CharacterMove = ch.transform;
			fFrameCnt = Moves.Length-1;
			walkLen = Moves[Moves.Length-1];
			MoveMode = AnimationMoveMode.Keyframed;
		}
		else
		{
			MoveMode = AnimationMoveMode.Interpolation;
		}
	}
	
	// if assigned via editor, this is called
	// replaces consturctor due to work only at editor time.
	public void Initialize()
	{
		// CharacterAnimation and AnimationName must be set before this call.
		AnimState = CharacterAnimation[AnimationName];
		if (!Application.isEditor || (Application.isEditor && Application.isPlaying))
		{
			// only in game really
			stepSfx = GetStepSoundFromLocation(AdventureManager.Instance.CurrentLocation);
		}
		else 
		{
			// in editor used to get reference
			stepSfx = SoundSystemEvents.TasksSpeech.Tasks.snd_krok1;
		}
	}
	
	private int GetStepSoundFromLocation(Location location)
	{
		return SoundSystemEvents.TasksSpeech.Tasks.snd_drewno1;
	}
	
	public Vector3 GetVector( Vector3 dir )
	{
		lastMove = GameConfig.V3Zero;
		
		if (MoveMode == AnimationMoveMode.Interpolation)
		{
			// Step sounds play only at full weight: once when the whole cycle count rises and once
			// after the cycle's midpoint. thisMove starts at -1, so the first cycle sounds at
			// once. For example, going from 1.9 to 2.6 plays both sounds.
			if (Mathf.Approximately(AnimState.weight, 1.0f))
			{
				int rnt = Mathf.FloorToInt(AnimState.normalizedTime);
				if (rnt > thisMove)
				{
					SoundSystem.Instance.PlayEvent(stepSfx);
					thisMove = rnt;
					thisMoveHalf = 0;
				}
				
				if (thisMoveHalf == 0 && AnimState.normalizedTime - rnt > 0.5f)
				{
					SoundSystem.Instance.PlayEvent(stepSfx);
					thisMoveHalf = 1;
				}
				
			}

			lastMove = dir * (Time.deltaTime * Magnifier * AnimState.weight);
		}
		else
		{
			float radiansPerFrame;
			float flrNT = Mathf.Floor( AnimState.normalizedTime );
			float fGoalTime = Mathf.Repeat( AnimState.normalizedTime, 1.0f );
	
			int frame = Mathf.FloorToInt( fGoalTime * fFrameCnt );
			float move = 0.0f;
			
			if (AnimState.weight > 0.0f) 
			{
				radiansPerFrame = Mathf.Round(flrNT - prevFlrNT);
				// Uses whole cycles completed since the last call times walkLen, plus the change
				// in cumulative distance. For example, with Moves {0,1,3,4}, going from 0.9 (frame
				// 2) to 1.2 (frame 0) gives 1*4+0-3 = 1 before the scale factors are applied.
				move = (radiansPerFrame * walkLen + Moves[frame] - Moves[prevFrame]) * Magnifier * AnimState.weight * CharacterMove.transform.lossyScale.x;
				
				lastMove = dir * move;
			}		
			
			// These update even at zero weight, so a later blend-in starts from the current frame.
			prevFrame = frame;
			prevFlrNT = flrNT;
		}
		
		return lastMove;
	}
}
