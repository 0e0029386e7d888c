/*
 * Lets any thread queue actions that Update then runs on the main thread.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System;

public class DoOnMainThread : MonoBehaviour
{
	public static readonly ConcurrentQueue<Action> ExecuteOnMainThread = new ConcurrentQueue<Action>();
	
	
	public void Update()
	{
		Action action;
		// Drains the whole queue each frame, including actions added while it drains.
		while (ExecuteOnMainThread.TryDequeue(out action))
		{
			action.Invoke();
		}
	}
}
