/*
 * Keeps the list of running coroutines and advances each one by the elapsed milliseconds on
 * Update. The constructor hands Start to Coroutine.sStartCoroutine, so coroutine code can start
 * others through this instance. A coroutine leaves the list when it finishes, throws or is
 * stopped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 逻辑协程调度：ClientMain 每帧以经过的毫秒数推进所有协程
    /// </summary>
    public class CoroutineService : Singleton<CoroutineService>
    {
        private readonly List<Coroutine> running = new List<Coroutine>();

        public CoroutineService()
        {
            Coroutine.sStartCoroutine = Start;
        }

        public Coroutine Start(IEnumerator e)
        {
            Coroutine cor = new Coroutine(e);
            running.Add(cor);
            return cor;
        }

        public void Stop(Coroutine cor)
        {
            running.Remove(cor);
        }

        public void Update(int ms)
        {
            // Iterating over a snapshot lets coroutines start or stop during Next. A coroutine
            // started in this pass waits for the next Update, and the Contains check skips one
            // that was stopped earlier in the pass.
            foreach (Coroutine cor in running.ToArray())
            {
                if (!running.Contains(cor))
                {
                    continue;
                }

                try
                {
                    cor.Next(ms);
                }
                catch (Exception e)
                {
                    // A coroutine that throws is logged and dropped without stopping the others.
                    LogUtils.Error(e.ToString());
                    running.Remove(cor);
                    continue;
                }

                if (cor.Finished)
                {
                    running.Remove(cor);
                }
            }
        }
    }
}
