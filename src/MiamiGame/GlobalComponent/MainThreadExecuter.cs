/*
 * A scene-persistent singleton queues delegates from any thread and runs them in Update on Unity's
 * main thread, first in first out, at most RunsPerFrame per frame. Awake keeps the first instance
 * and destroys later ones. Run needs Awake to have created the queue.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MiamiGame.GlobalComponent
{
	public class MainThreadExecuter : MonoBehaviour
	{
		private static MainThreadExecuter instance;
		private Queue<Runnable> runnables; // Locked: Run may be called from other threads.
		
		public int RunsPerFrame = 5; // Max number of smalls tasks to run per frame.
		
		public static MainThreadExecuter Instance
		{
			get { return instance; }
		}
		
		#region Monobehaviour shit:
		
		private void Awake()
		{
			if(instance == null)
			{
				DontDestroyOnLoad(this);
				instance = this;
				this.runnables = new Queue<Runnable>();
			}
			else
			{
				Destroy(this.gameObject);
			}
		}
		
		private void Update()
		{
			// Leftover tasks wait for later frames. For example, 12 queued tasks with RunsPerFrame
			// 5 run as 5, 5, 2.
			for(int i=0; i < this.RunsPerFrame; i++)
			{
				if(this.runnables.Count > 0)
				{
					Runnable toCall;
					lock(this.runnables)
					{
						toCall = this.runnables.Dequeue();
					}
					// Runs after the lock is released, so other threads can enqueue while the task
					// runs.
					toCall();
				}
				else
				{
					break;
				}
			}
		}
		
		#endregion Monobehaviour:
		
		#region Main methods...
		
		public void Run(Runnable runnable)
		{
			lock(this.runnables)
			{
				this.runnables.Enqueue(runnable);
			}
		}
		
		public delegate void Runnable();
		
		#endregion Main methods:
	}
}
