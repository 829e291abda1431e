using ParkingGame.GameConfiguration;

namespace ParkingGame.Gameplay
{
	public class Score
	{
		readonly GameManager game;

		public Score(GameManager game)
		{
			this.game = game;
		}

		float UsedTime { get { return game.ElapsedTime + game.PenaltyTime; } }
		static float[] StarTimes { get { return GameConfigDataManager.Instance.Config.TimeSettings.StarTimes; } }

		// All stars up to the first star time, one fewer past each.
		public int CalculateStarsCount()
		{
			int lost = 0;
			while (lost < StarTimes.Length && UsedTime > StarTimes[lost])
			{
				lost++;
			}
			return StarTimes.Length - lost;
		}

		// The share of the current star's time window still left.
		public float CalculateStarsLimit()
		{
			int lost = StarTimes.Length - CalculateStarsCount();
			if (lost == StarTimes.Length)
			{
				return 0f;
			}
			float windowStart = lost == 0 ? 0f : StarTimes[lost - 1];
			return (StarTimes[lost] - UsedTime) / (StarTimes[lost] - windowStart);
		}
	}
}
