/*
 * Drives a Unity HUD bar that shows a time readout and a row of star icons tracking the star count
 * from GameManager's score. Each VehicleLoaded event resets the bar: it hides it in Comfort
 * scoring mode, otherwise picks the time mode and relights every star. While a level is loaded,
 * Update refreshes the time text and, once the game has started, moves the current star index,
 * turning off stars that are lost. When the star limit value falls below 0.15, the current star's
 * animation plays; otherwise it is parked at its midpoint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ParkingGame.Gameplay;
using ParkingGame.GameConfiguration;
using UnityEngine;


public class StarsBar : MonoBehaviour
{
	public exSpriteFont elapsedTime;
	[Serializable]
	public class Star
	{
		public GameObjectAnimation starAnimation;
		public GameObject starOff;
		public GameObject starOn;
	}
	public Star[] stars;
	
	private TimeFlow timeFlow;
	/// <summary>
	/// Index of the lowest star still lit; set to stars.Length on each vehicle load, so the first
	/// check just records the index (e.g. 3 stars, score of 2 gives index 1).
	/// </summary>
	private int currentStar = -1;
	
	public exSpriteFont medalTime;
	
	void Awake()
	{
		GameManager.Instance.VehicleLoaded += HandleVehicleLoaded;
	}
	
	void OnDestroy()
	{
		if(GameManager.Instance != null)
		{
			GameManager.Instance.VehicleLoaded -= HandleVehicleLoaded;
		}
	}
	
	void Update()
	{	
		if(GameManager.Instance.IsLevelLoaded)
		{
			switch(timeFlow)
			{
			case TimeFlow.Decrease:
				elapsedTime.text = TextUtils.TimeFormater(GameManager.Instance.TimeLeft);
				break;
			case TimeFlow.Increase:
				elapsedTime.text = TextUtils.TimeFormater(GameManager.Instance.ElapsedTime + GameManager.Instance.PenaltyTime);
				break;
			}
			CheckStar();
		}
	}

	private void CheckStar()
	{
		if (GameManager.Instance.IsGameStarted)
		{
			// The 1-based star count becomes an index; a count of 0 gives -1 and is ignored.
			int newStar = GameManager.Instance.Score.CalculateStarsCount() - 1;
			if(newStar < stars.Length && newStar >= 0)
			{
				ManageCurrentStar(newStar);
			}
		}
	}

	private void ManageCurrentStar(int starIndex)
	{
		if (currentStar > starIndex)
		{
			if (currentStar >= 0 && currentStar < stars.Length)
			{
				if(stars[currentStar].starAnimation != null && stars[currentStar].starAnimation.IsPlaying)
				{
					StartCoroutine(StopAnimationInMid(stars[currentStar].starAnimation));
				}
				if(stars[currentStar].starOff != null)
					stars[currentStar].starOff.SetActive(true);
				if(stars[currentStar].starOn != null)
					stars[currentStar].starOn.SetActive(false);
			}
			currentStar = starIndex;
		}
		else if (currentStar < starIndex)
		{
			if (currentStar >= 0 && currentStar < stars.Length)
			{
				if(stars[starIndex].starOff != null)
					stars[starIndex].starOff.SetActive(false);
				if(stars[starIndex].starOn != null)
					stars[starIndex].starOn.SetActive(true);
				if(stars[starIndex].starAnimation != null && stars[starIndex].starAnimation.IsPlaying) 
				{
					stars[starIndex].starAnimation.Stop();
					stars[starIndex].starAnimation.SetAnimationTime(stars[starIndex].starAnimation.animationTime * 0.5f);
				}
			}
			currentStar = starIndex;
		}
		//play-stop animation
		if(GameManager.Instance.Score.CalculateStarsLimit() < 0.15f)
		{
			if(currentStar >= 0 && currentStar < stars.Length && !stars[currentStar].starAnimation.IsPlaying) 
			{
				stars[currentStar].starAnimation.Play(stars[currentStar].starAnimation.animationTime * 0.5f);
			}
		}
		else
		{
			if(currentStar >= 0 && currentStar < stars.Length && stars[currentStar].starAnimation.IsPlaying) 
			{				
				stars[currentStar].starAnimation.Stop();
				stars[currentStar].starAnimation.SetAnimationTime(stars[currentStar].starAnimation.animationTime * 0.5f);
			}
		}
				
	}
	
	/// <summary>
	/// Waits frame by frame until CurrentTime reaches half of animationTime from the side it
	/// started on, then stops there. With animationTime 2 and CurrentTime 1.4, it waits until 1.0
	/// or less.
	/// </summary>
	private IEnumerator StopAnimationInMid(GameObjectAnimation animation)
	{
		float animHalfTime = animation.animationTime * 0.5f;
		bool waitForDown = animation.CurrentTime > animHalfTime;
		if(waitForDown)
		{
			while(animation.CurrentTime > animHalfTime)
			{
				yield return null;
			}
		}
		else
		{
			while(animation.CurrentTime < animHalfTime)
			{
				yield return null;
			}
		}
		animation.Stop();
		animation.SetAnimationTime(animHalfTime);
	}
	
	private void HandleAnimationCycleFinished(GameObjectAnimation obj)
	{
		// Unsubscribes itself before stopping, so each subscription is handled only once.
		obj.AnimationCycleFinished -= HandleAnimationCycleFinished;
		obj.Stop();
	}
	
	private void HandleVehicleLoaded()
	{		
		currentStar = stars.Length;
		// Cancels StopAnimationInMid runs from the previous vehicle so they cannot stop the
		// animations reset below.
		StopAllCoroutines();
		if(GameConfigDataManager.Instance.Config.ScoringMode == ScoringMode.Comfort)
		{
			gameObject.SetActive(false);
		}
		else 
		{
			gameObject.SetActive(true);
			elapsedTime.text = TextUtils.TimeFormater(0f);
			timeFlow = GameConfigDataManager.Instance.Config.TimeSettings.TimeFlow;
			if (GameManager.Instance.IsInfiniteTime)
			{
				if(timeFlow == TimeFlow.Decrease)
				{
					// Disabling the component stops Update, so "NO LIMIT" is not overwritten by
					// the countdown.
					enabled = false;
					elapsedTime.text = "NO LIMIT";
				}
				else
				{
					enabled = true;
				}
			}
			else
			{
				enabled = true;
				elapsedTime.text = string.Empty;
			}
			
			//reset stars
			for(int q = 0; q < stars.Length; q++)
			{
				stars[q].starOn.SetActive(true);
				stars[q].starOff.SetActive(false);
				stars[q].starAnimation.Stop();
				stars[q].starAnimation.SetAnimationTime(stars[q].starAnimation.animationTime * 0.5f);
			}
		}
	}
}
