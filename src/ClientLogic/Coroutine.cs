/*
 * Runs IEnumerator coroutines one tick at a time under an outside scheduler, with waits on
 * milliseconds, frame counts, conditions and other coroutines. Each Next(dt) looks at the value
 * last yielded. If that waiter has not run out, it counts it down or checks it and returns;
 * otherwise it advances the enumerator. A yielded IEnumerator is started as a child through
 * sStartCoroutine, which must be assigned first, and the parent stalls until the child finishes.
 * EventWaiter is a separate flag with an optional countdown.
 */
using System;
using System.Collections;
using Common;

namespace ClientLogic
{

    public class ConditionWaiter
    {
        Func<bool> cch;

        public ConditionWaiter(Func<bool> handler)
        {
            this.cch = handler;
        }

        public bool Finished
        {
            get
            {
                return cch();
            }
        }
    }


    public sealed class Coroutine
    {

        public Coroutine(IEnumerator e)
        {
            this.e = e;
        }

        /// <summary>
        /// dt is in milliseconds. Example: yield new WaitForMilliseconds(100) with dt 33 gives t =
        /// 67, 34, 1 and then −32. The fifth call sees t ≤ 0 and advances.
        /// </summary>
        public void Next(int dt)
        {
            C = e.Current;
            if (null != child)
            {
                if (!child.Finished)
                {
                    return;
                }

                // C is cleared so the finished child's enumerator is not treated as an unsupported
                // yield value, and the parent advances.
                child = null;
                C = null;
            }

            if (null == C)
            {
                // nothing to do
            }
            else if (C is WaitForMilliseconds)
            {
                var wfms = (C as WaitForMilliseconds);
                if (wfms.t > 0)
                {
                    wfms.t -= dt;
                    return;
                }

            }
            else if (C is FrameWaiter)
            {
                var fw = C as FrameWaiter;
                // FrameWaiter(n) holds the coroutine for n further calls before it advances.
                if (fw.f > 0)
                {
                    fw.f--;
                    return;
                }
            }
            else if (C is ConditionWaiter)
            {
                if (!(C as ConditionWaiter).Finished)
                {
                    return;
                }
            }
            else if (C is Coroutine)
            {
                if (!(C as Coroutine).Finished)
                {
                    return;
                }
            }
            else
            {
                LogUtils.Error("不支持的 yield return 类型：" + C);
            }

            finished = !e.MoveNext();

            if (!finished && e.Current is IEnumerator)
            {
                // The yielded enumerator is now driven by the child coroutine, not by this one.
                child = sStartCoroutine((IEnumerator)e.Current); // 不需要保存 Coroutine#Next()方法的堆栈现场
            }
        }

        public bool Finished
        {
            get
            {
                return finished;
            }
        }

        public IEnumerator e { get; private set; }
        bool finished;
        object C;
        Coroutine child = null;



        /// <summary>
        /// Hook that the scheduler must assign. It creates and registers a Coroutine for a nested
        /// enumerator.
        /// </summary>
        public static Func<IEnumerator, Coroutine> sStartCoroutine;
    }


    public class EventWaiter
    {
        public EventWaiter() : this(false)
        {
        }

        public EventWaiter(bool autoReset) : this(autoReset, 0)
        {
        }

        public EventWaiter(bool autoReset, int timeout)
        {
            this.arst = autoReset;
            this.interval = timeout;
            this.t = interval;
        }

        public bool Expired
        {
            get
            {
                return expired;
            }
        }

        /// <summary>
        /// Does nothing when interval ≤ 0, which means no timeout. Expired becomes true once the
        /// remaining ticks reach zero and then stays true until Reset restores the countdown.
        /// </summary>
        public void TimeElapsed(int te)
        {
            if (interval <= 0 || expired)
            {
                return;
            }

            t -= te;
            expired = t <= 0;
        }

        public bool IsAutoReset
        {
            get { return arst; }
        }

        public bool IsSet
        {
            get
            {
                return set;
            }
        }

        public void Set()
        {
            set = true;
        }

        public void Reset()
        {
            set = false;
            t = interval;
            expired = false;
        }

        bool set;
        bool arst;
        bool expired;
        int interval;
        int t; // tick
    }


    public class FrameWaiter
    {
        public int f;

        public FrameWaiter(int frame)
        {
            this.f = frame;
        }
    }


    public class WaitForMilliseconds
    {
        public int t;

        public WaitForMilliseconds(int time)
        {
            t = time;
        }
    }
}
