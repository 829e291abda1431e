/*
 * Each test ends by destroying every scene object and installing a fresh shared config; both are
 * static, so tests run one at a time.
 */
using System;
using ParkingGame.GameConfiguration;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	public void Dispose()
	{
		Engine.UnloadScene();
		GameConfigDataManager.Instance.Config = new GameConfig();
	}

	protected static void Run(int frames)
	{
		for (int i = 0; i < frames; i++) Engine.RunFrame(0.25f);
	}
}
