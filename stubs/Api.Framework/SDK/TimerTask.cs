// Stand-in for the host's timer tasks: one periodic task per type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Api.Framework.SDK
{
    public abstract class TimerTask
    {
        private static readonly Dictionary<Type, TimerTask> running = new Dictionary<Type, TimerTask>();
        private Timer timer;
        private object state;

        public bool IsRunning { get; private set; }

        public abstract void Run(object state, bool timedOut);

        /// <summary>
        /// Starts one T that runs every given number of seconds; a T already running is replaced.
        /// </summary>
        public static void NewTimer<T>(int seconds, object state) where T : TimerTask, new()
        {
            Close<T>();
            var task = new T { state = state, IsRunning = true };
            lock (running) running[typeof(T)] = task;
            task.timer = new Timer(_ => task.RunOnce(), null, seconds * 1000, seconds * 1000);
        }

        public static void Close<T>() where T : TimerTask
        {
            TimerTask task;
            lock (running)
            {
                if (!running.TryGetValue(typeof(T), out task)) return;
                running.Remove(typeof(T));
            }
            task.IsRunning = false;
            task.timer.Dispose();
        }

        /// <summary>
        /// Runs every started task once, as their timers would.
        /// </summary>
        public static void RunAll()
        {
            List<TimerTask> tasks;
            lock (running) tasks = running.Values.ToList();
            foreach (var task in tasks) task.RunOnce();
        }

        private void RunOnce()
        {
            // A tick that comes while the last one still runs is skipped.
            if (!Monitor.TryEnter(this)) return;
            try
            {
                if (IsRunning) Run(state, false);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
