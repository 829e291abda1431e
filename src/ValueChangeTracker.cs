/*
 * Keeps changes in parallel times and values lists of equal length; RemoveToTime trims both from
 * the end, so it expects times to be recorded in ascending order.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ValueChangeTracker<T>
{
	public List<float> times = new List<float>();
	public List<T> values = new List<T>();

	public void Record(float time, T value)
	{
		times.Add(time);
		values.Add(value);
	}

	// Drops the changes recorded after time; -1 drops them all.
	public void RemoveToTime(float time)
	{
		int keep = times.Count;
		while (keep > 0 && times[keep - 1] > time)
		{
			keep--;
		}
		times.RemoveRange(keep, times.Count - keep);
		values.RemoveRange(keep, values.Count - keep);
	}
}
