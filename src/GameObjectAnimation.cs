/*
 * A looping clock that advances only while playing. Each Update adds the delta time; on reaching
 * animationTime it subtracts one cycle, keeping the overshoot, and raises AnimationCycleFinished.
 * Stop freezes CurrentTime.
 */
using System;
using UnityEngine;

public class GameObjectAnimation : MonoBehaviour
{
	public float animationTime = 1f;

	public event Action<GameObjectAnimation> AnimationCycleFinished;

	public float CurrentTime { get; private set; }
	public bool IsPlaying { get; private set; }

	void Update()
	{
		if (!IsPlaying)
		{
			return;
		}
		CurrentTime += Time.deltaTime;
		if (CurrentTime >= animationTime)
		{
			CurrentTime -= animationTime;
			AnimationCycleFinished?.Invoke(this);
		}
	}

	public void Play(float time)
	{
		CurrentTime = time;
		IsPlaying = true;
	}

	public void Stop()
	{
		IsPlaying = false;
	}

	public void SetAnimationTime(float time)
	{
		CurrentTime = time;
	}
}
