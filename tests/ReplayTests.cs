/*
 * Checks replay state directly, with no scene and no SceneTest cleanup. Clear must empty both
 * trackers and set every record's frame time to −1, even with zero records. RemoveToTime(2) must
 * keep the changes at 1 and 2.
 */
using Xunit;

public class ReplayTests
{
	[Fact]
	public void ClearDropsEveryChangeAndEmptiesEveryRecord()
	{
		BarrierTriggerState state = new BarrierTriggerState(3);
		state.isPlaying.Record(0f, true);
		state.inZone.Record(2f, 1);
		state.records[1].SetRecordValue(1f);
		state.Clear();
		Assert.Empty(state.isPlaying.times);
		Assert.Empty(state.inZone.times);
		Assert.All(state.records, r => Assert.Equal(-1f, r.FrameTime));
		new BarrierTriggerState(0).Clear();
	}

	[Fact]
	public void RemoveToTimeKeepsTheChangesRecordedUpToThatTime()
	{
		ValueChangeTracker<int> tracker = new ValueChangeTracker<int>();
		tracker.Record(1f, 10);
		tracker.Record(2f, 20);
		tracker.Record(3f, 30);
		tracker.RemoveToTime(2f);
		Assert.Equal(new[] { 1f, 2f }, tracker.times);
		Assert.Equal(new[] { 10, 20 }, tracker.values);
	}
}
