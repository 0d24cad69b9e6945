/*
 * Measures seconds since StartTimer on Time.timeSinceLevelLoad, minus time spent between pause and
 * resume. Toggle fires once per timeDelay interval from SetTimeDuration and counts each firing.
 * While paused or not started, the getters return the last computed value, which is -1 before any
 * reading.
 */
using UnityEngine;

public class Timer{
	
	//	public variables
	private int toggleCounter;
	public bool isStarted = false;
	public bool isPaused = false;
	//	private variables
	private double start=-1, startTime=-1, seconds=-1, start_paused_seconds=-1, paused_seconds=-1;
	private float timeDelay;
	
    
	//--------------------------UTILITY METHODS--------------------------	
	public void ResetTimer(){ 
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
		toggleCounter = 0;
    }
	public void ResetToggleCounter(){ 
		toggleCounter = 0;
    }
	public void Stop(){
		ResetTimer ();
		isPaused = false;
		isStarted = false;
	}
	public int GetToggleCount() {
		return toggleCounter;
    }
	//--------------------------/UTILITY METHODS--------------------------
	public void StartTimer(){
		if (isStarted) {
			return;
		}
	    ResetTimer();
	    startTime = 0;
		start = Time.timeSinceLevelLoad;
	    isStarted = true;
		isPaused = false;
	}
	
	public void pause(){
		start_paused_seconds = Time.timeSinceLevelLoad; 
		isPaused = true;
	}
	
	public void resume(){
		isPaused = false;
	 	paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds);
	}
	public void SetTimeDuration(float t){
		timeDelay = t;
	}
	/// <summary>
	/// Moving start later shortens the elapsed time; if start passes the current level time, the
	/// timer resets, which also clears isStarted.
	/// </summary>
	public void Increment(float t){
		start += t;
		if (start > Time.timeSinceLevelLoad) {
			ResetTimer();
		}
	}
	public void Decrement(float t){
		start -= t;
		if (start < 0) {
			ResetTimer();
		}
	}
    public int GetElapsedTime()
    {
		if (!isPaused && isStarted) {
			seconds=(Time.timeSinceLevelLoad - start - paused_seconds);
			return (int)seconds;
		}
		return (int)seconds;
    }
    
	public float GetElapsedSeconds()
	{
		if (!isPaused && isStarted) {
			seconds=(Time.timeSinceLevelLoad - start - paused_seconds);
			return (float)seconds;
		}
		return (float)seconds;
	}
	
	/// <summary>
	/// With timeDelay 2 and a start at 10, a call at 13 gives seconds 3, returns true and sets
	/// startTime to 3; a call at 14 is 1 second past that and returns false.
	/// </summary>
	public bool Toggle(){
		if (!isPaused && isStarted) {
			seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
			if ((seconds - startTime) >= timeDelay) {
				startTime = seconds;
				toggleCounter ++;
				return true;
			} else {
				return false;
			}
		}
		return false;
	}
	
}
