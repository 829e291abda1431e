/*
 * Holds one shared performance class, starting at High; PerformanceClassChanged fires only when a
 * set actually changes the value.
 */
using System;

namespace Performance
{
	public enum PerformanceClass { Low, Medium, High }

	public class DevicePerformance
	{
		public static readonly DevicePerformance Instance = new DevicePerformance();

		public event Action PerformanceClassChanged;

		PerformanceClass performanceClass = PerformanceClass.High;

		public PerformanceClass PerformanceClass
		{
			get { return performanceClass; }
			set
			{
				if (performanceClass == value) return;
				performanceClass = value;
				PerformanceClassChanged?.Invoke();
			}
		}
	}
}
