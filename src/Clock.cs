using UnityEngine;

namespace mygui{
	public class Clock {  

		/// <summary>
		/// 	Clock modes: STOP = 0, RUNNING = 1
		/// </summary>
		public enum ClockMode {stopped = 0, running = 1};
	
		public ClockMode mode;
	
		//-----------------------------------------------------------------------------	

		private float startTime;  
		private float startPauseTime;  
		private float pausedTime;  
		/// <summary>
		/// Set by Stop while already stopped, so the matching Continue is skipped and the pause is
		/// not counted twice.
		/// </summary>
		private bool isContinueIgnored; 

		public Clock() { }

		/// <summary>
		/// Start the clock
		/// </summary>
		public void Start() {	
			Reset();
			Continue();
		}

		/// <summary>
		/// Reset the clock
		/// </summary>
		public void Reset() {
			startTime = Time.time;			
			startPauseTime = Time.time;
			pausedTime = 0.0f;	
			mode = ClockMode.stopped;			
			isContinueIgnored = false;
		}


		/// <summary>
		/// Returns the running time of the clock 
		/// </summary>
		/// <returns></returns>
		public float GetTimeRunning() {
			// Example: started at 10, paused from 12 to 15, now 20 gives 20 - 10 - 3 = 7. While
			// stopped the value keeps growing until Continue.
			return Time.time - startTime - pausedTime ;
		}

		/// <summary>
		/// Stop the clock
		/// </summary>
		public void Stop() {			
			if(mode == ClockMode.running){
				startPauseTime = Time.time;
				mode = ClockMode.stopped;	
			}else{
				isContinueIgnored = true;
			}
		}

		/// <summary>
		/// Continue the clock
		/// </summary>
		public void Continue() {
			if(!isContinueIgnored){
				// Adds the pause just ended; after Reset, startPauseTime equals startTime, so
				// Start adds nothing.
				pausedTime = pausedTime + (Time.time - startPauseTime);
				mode = ClockMode.running;
			}else{
				isContinueIgnored = false;
			}
		}


	}


}
