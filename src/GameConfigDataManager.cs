namespace ParkingGame.GameConfiguration
{
	public enum ScoringMode { Stars, Comfort }

	public enum TimeFlow { Increase, Decrease }

	public class TimeSettings
	{
		public TimeFlow TimeFlow { get; set; } = TimeFlow.Decrease;
		// Seconds; 0 means no time limit.
		public float TimeLimit { get; set; } = 120f;
		// Ascending: within the first all stars are kept, past each one star is lost.
		public float[] StarTimes { get; set; } = { 30f, 60f, 90f };
	}

	public class GameConfig
	{
		public ScoringMode ScoringMode { get; set; } = ScoringMode.Stars;
		public TimeSettings TimeSettings { get; set; } = new TimeSettings();
	}

	public class GameConfigDataManager
	{
		public static readonly GameConfigDataManager Instance = new GameConfigDataManager();

		public GameConfig Config { get; set; } = new GameConfig();
	}
}
