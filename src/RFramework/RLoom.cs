using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace RFramework.Tool
{
    /// <summary>
    /// Runs work on a worker thread and queues actions for the main thread's next frame.
    /// </summary>
    public class RLoom : MonoBehaviour
    {
        private static RLoom _driver;
        private static readonly List<Action> _queue = new List<Action>();

        public static void RunAsync(Action action)
        {
            // Made here, on the main thread, so queued actions have a driver.
            if (_driver == null)
            {
                _driver = RCoroutine.Temporary.AddComponent<RLoom>();
            }
            ThreadPool.QueueUserWorkItem(state => action());
        }

        public static void QueueOnMainThread(Action action)
        {
            lock (_queue)
            {
                _queue.Add(action);
            }
        }

        void Update()
        {
            Action[] actions;
            lock (_queue)
            {
                actions = _queue.ToArray();
                _queue.Clear();
            }
            foreach (Action action in actions)
            {
                action();
            }
        }
    }
}
