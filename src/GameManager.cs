/*
 * Runs one level's clock. LoadLevel stores the vehicle, zeroes elapsed and penalty time, stops the
 * clock, makes a new Score, then raises VehicleLoaded and then LevelLoaded. After StartGame, each
 * Update adds the frame's delta time. The time limit is read from the shared config on every
 * access, so a config change applies at once.
 */
using System;
using ParkingGame.GameConfiguration;
using UnityEngine;

namespace ParkingGame.Gameplay
{
	public class GameManager : MonoBehaviour
	{
		public static GameManager Instance { get; private set; }

		public event Action VehicleLoaded;
		public event Action LevelLoaded;

		public GameObject Vehicle { get; private set; }
		public Score Score { get; private set; }
		public bool IsLevelLoaded { get; private set; }
		public bool IsGameStarted { get; private set; }
		public float ElapsedTime { get; private set; }
		public float PenaltyTime { get; private set; }

		static float TimeLimit { get { return GameConfigDataManager.Instance.Config.TimeSettings.TimeLimit; } }

		public bool IsInfiniteTime { get { return TimeLimit <= 0f; } }
		/// <summary>
		/// Penalties count as used time; with a 120 s limit and 125 s of penalties, this gives 0,
		/// not −5.
		/// </summary>
		public float TimeLeft { get { return Math.Max(0f, TimeLimit - ElapsedTime - PenaltyTime); } }

		void Awake()
		{
			Instance = this;
		}

		void Update()
		{
			if (IsGameStarted)
			{
				ElapsedTime += Time.deltaTime;
			}
		}

		public void LoadLevel(GameObject vehicle)
		{
			Vehicle = vehicle;
			ElapsedTime = PenaltyTime = 0f;
			IsGameStarted = false;
			Score = new Score(this);
			IsLevelLoaded = true;
			VehicleLoaded?.Invoke();
			LevelLoaded?.Invoke();
		}

		public void StartGame()
		{
			IsGameStarted = true;
		}

		public void AddPenalty(float seconds)
		{
			PenaltyTime += seconds;
		}
	}
}
