/*
 * Tracks named, weighted tasks and reports their combined progress. currentProgress holds the
 * weighted sum of task progress, rebuilt in AddTask and adjusted by difference in SetProgress.
 * TotalProgress divides it by the total weight, so weights 1 and 3 at progress 1 and 0.5 give 2.5
 * / 4 = 0.625. Finishing a task fires SingleTaskDone, and AllTaskDone fires once every task has
 * reached 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiTaskManager : MonoBehaviour {
	public System.Action<string> SingleTaskDone;
	public System.Action AllTaskDone;

	Dictionary<string, task> allTasks = new Dictionary<string, task>();
	float currentProgress;
	class task{
		public float progress;
		public float weight = 1f;
	}
	public void AddTask(string name, float weight = 1f){
		if (allTasks.Count > 0) {
			float weightedProgress = 0f;
			foreach (var v in allTasks) {
				weightedProgress += v.Value.weight * v.Value.progress;
			}
			// Kept as the weighted sum of task progress: one weight-1 task at 0.5
			// stays 0.5 out of 2.
			currentProgress = weightedProgress;
		}

		task t = new task();
		t.weight = weight;
		// Dictionary.Add throws on a name that is already present.
		allTasks.Add(name, t);
		_run = true;
	}
	
	public float TotalProgress{
		get {
			float totalWeight = 0f;
			foreach (var v in allTasks) {
				totalWeight += v.Value.weight;
			}
			return currentProgress / totalWeight;
		}
	}

	public void reset() {
		allTasks.Clear();
		currentProgress = 0f;
		_run = false;
	}

	public void SetProgress(string taskName, float p) {
		if(!allTasks.ContainsKey(taskName)) {
			return;
		}
		// Adds only the change: weight 2 going from 0.25 to 0.75 adds 1.
		currentProgress += allTasks[taskName].weight * (p - allTasks[taskName].progress);
		allTasks[taskName].progress = p;
		if (p >= 1f) {
			allTasks[taskName].progress = 1f;
			if (SingleTaskDone != null) {
				SingleTaskDone(taskName);
			}
			foreach (var v in allTasks) {
				if(v.Value.progress < 1f) {
					return;
				}
			}

			if (AllTaskDone != null) {
				AllTaskDone();
			}
		}
	}

	public bool IsTaskDone(string taskName) {
		// Names that were never added count as done.
		if(allTasks.ContainsKey(taskName) && allTasks[taskName].progress < 1f) {
			return false;
		}
		return true;
	}

	bool _run = false;
	public bool Running{
		get{
			return _run;
		}
	}
}
