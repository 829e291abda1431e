/*
 * Frame record holding only a timestamp; the parameterless constructor sets FrameTime to -1, the
 * same value BarrierTriggerState.Clear uses for reset records.
 */
using UnityEngine;
using System;

[Serializable]
public class BarrierTriggerStateRecord : IFrameRecord{
	
	public BarrierTriggerStateRecord ()
	{
		FrameTime = -1;
	}
	
	public BarrierTriggerStateRecord (float frameTime)
	{
		SetRecordValue (frameTime);
	}

	#region IFrameRecord implementation
	public float FrameTime {
		get;set;
	}
	#endregion
	
	public void SetRecordValue (float frameTime)
	{
		FrameTime = frameTime;
	}
}
