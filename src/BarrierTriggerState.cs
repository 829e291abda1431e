/*
 * Holds a barrier trigger's state over time: five ValueChangeTracker fields cover playing flag,
 * animation time, speed, rotation and an integer zone value, alongside a fixed-size array of frame
 * records. Clear passes time -1 to every tracker and resets every record.
 */
using UnityEngine;
using System;

[Serializable]
public class BarrierTriggerState : IObjectState{

	public BarrierTriggerStateRecord[] records;
	
	public ValueChangeTracker<bool> isPlaying;
	public ValueChangeTracker<float> animTime;
	public ValueChangeTracker<float> speed;
	public ValueChangeTracker<Quaternion> rotation;
	public ValueChangeTracker<int> inZone;
	
	
	public BarrierTriggerState(int recordsBufferSize){
		isPlaying = new ValueChangeTracker<bool>();
		animTime = new ValueChangeTracker<float>();
		speed = new ValueChangeTracker<float>();
		rotation = new ValueChangeTracker<Quaternion>();
		inZone = new ValueChangeTracker<int>();
		// Allocated once at the given size; a negative size throws here.
		records = new BarrierTriggerStateRecord[recordsBufferSize];
		for(int i = 0; i < recordsBufferSize; ++i ){
			records[i] = new BarrierTriggerStateRecord();
		}
	}
	
	public void Clear(){
		isPlaying.RemoveToTime(-1);
		animTime.RemoveToTime(-1);
		speed.RemoveToTime(-1);
		rotation.RemoveToTime(-1);
		inZone.RemoveToTime(-1);
		
		for(int i = 0; i < records.Length; ++i){
			// Records are reused rather than replaced; -1 matches a freshly constructed record.
			records[i].FrameTime = -1;
		}
	}
}
