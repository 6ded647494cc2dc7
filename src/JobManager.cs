/*
 * Unity component that runs delayed callbacks and a tenth-second tick. Each job stores its
 * callback as a plain Delegate plus up to four typed arguments. Each AddJobEventHandler overload
 * pairs a handler with the matching JobEventInfo subclass, so the cast in DoEvent succeeds. Update
 * walks the queue once per frame, running due jobs and requeueing the rest. Start launches a
 * coroutine that calls Global.MeManager1.Update every 0.1 seconds, and Awake and OnDestroy set and
 * clear the static Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Common;

using UnityEngine;
using System.Linq;

public class JobManager : MonoBehaviour
{
    public static JobManager Instance;
    public delegate void JobEventHandler(JobManager.JobEventInfo jobEvent);
    public delegate void JobEventHandler<T0>(JobManager.JobEventInfo jobEvent, T0 Arg0);
    public delegate void JobEventHandler<T0, T1>(JobManager.JobEventInfo jobEvent, T0 Arg0, T1 Arg1);
    public delegate void JobEventHandler<T0, T1, T2>(JobManager.JobEventInfo jobEvent, T0 Arg0, T1 Arg1, T2 Arg2);
    public delegate void JobEventHandler<T0, T1, T2, T3>(JobManager.JobEventInfo jobEvent, T0 Arg0, T1 Arg1, T2 Arg2, T3 Arg3);

    /// <summary>
    /// Time holds the absolute due time, in the same seconds as Time.time.
    /// </summary>
    public class JobEventInfo
    {
        public float Start;
        public float Time;
        public Delegate JobEvent;
        /// <summary>
        /// The cast requires JobEvent to be a parameterless JobEventHandler; each generic subclass
        /// overrides this to cast to its own handler type.
        /// </summary>
        public virtual void DoEvent()
        {
            //event handler default has no parameters
            JobManager.JobEventHandler eventHandler = (JobManager.JobEventHandler)JobEvent;
            eventHandler(this);
        }
    }

    public sealed class JobEventInfo<T0> : JobManager.JobEventInfo
    {
        public T0 Arg0;
        public override void DoEvent()
        {
            JobManager.JobEventHandler<T0> eventHandler = (JobManager.JobEventHandler<T0>)JobEvent;
            eventHandler(this, Arg0);
        }
    }

    public sealed class JobEventInfo<T0, T1> : JobManager.JobEventInfo
    {
        public T0 Arg0;
        public T1 Arg1;
        public override void DoEvent()
        {
            JobManager.JobEventHandler<T0, T1> eventHandler = (JobManager.JobEventHandler<T0, T1>)JobEvent;
            eventHandler(this, Arg0, Arg1);
        }
    }

    public sealed class JobEventInfo<T0, T1 ,T2> : JobManager.JobEventInfo
    {
        public T0 Arg0;
        public T1 Arg1;
        public T2 Arg2;
        public override void DoEvent()
        {
            JobManager.JobEventHandler<T0, T1, T2> eventHandler = (JobManager.JobEventHandler<T0, T1, T2>)JobEvent;
            eventHandler(this, Arg0, Arg1, Arg2);
        }
    }
    public sealed class JobEventInfo<T0, T1, T2, T3> : JobManager.JobEventInfo
    {
        public T0 Arg0;
        public T1 Arg1;
        public T2 Arg2;
        public T3 Arg3;
        public override void DoEvent()
        {
            JobManager.JobEventHandler<T0, T1, T2, T3> eventHandler = (JobManager.JobEventHandler<T0, T1, T2, T3>)JobEvent;
            eventHandler(this, Arg0, Arg1, Arg2, Arg3);
        }
    }

    /// <summary>
    /// Pending jobs; jobs due on the same frame run in queue order.
    /// </summary>
    Queue<JobManager.JobEventInfo> QueueJobEventInfo = new Queue<JobManager.JobEventInfo>();

    void Awake()
    {
        Instance = this;
    }

    void Start () 
    {
        StartCoroutine(OneTenthUpdate());
    }

    public void AddJobEventHandler<T0, T1, T2, T3>(float t, JobManager.JobEventHandler<T0, T1, T2, T3> jobEvent, T0 Arg0, T1 Arg1, T2 Arg2, T3 Arg3)
    {
        // t is a delay in seconds added to the current Time.time, so t = 2 at time 10 makes the
        // job due at 12.
        JobManager.JobEventInfo eventInfo = new JobManager.JobEventInfo<T0, T1, T2, T3>()
        {
            Time = t + Time.time,
            JobEvent = jobEvent,
            Arg0 = Arg0,
            Arg1 = Arg1,
            Arg2 = Arg2,
            Arg3 = Arg3
        };
        QueueJobEventInfo.Enqueue(eventInfo);
    }

    public void AddJobEventHandler<T0, T1, T2>(float t, JobManager.JobEventHandler<T0, T1, T2> jobEvent, T0 Arg0, T1 Arg1, T2 Arg2)
    {
        JobManager.JobEventInfo eventInfo = new JobManager.JobEventInfo<T0, T1, T2>()
        {
            Time = t + Time.time,
            JobEvent = jobEvent,
            Arg0 = Arg0,
            Arg1 = Arg1,
            Arg2 = Arg2
        };
        QueueJobEventInfo.Enqueue(eventInfo);
    }

    public void AddJobEventHandler<T0, T1>(float t, JobManager.JobEventHandler<T0, T1> jobEvent, T0 Arg0, T1 Arg1)
    {
        JobManager.JobEventInfo eventInfo  = new JobManager.JobEventInfo<T0, T1>()
        {
            Time = t + Time.time,
            JobEvent = jobEvent,
            Arg0 = Arg0,
            Arg1 = Arg1,
        };
        QueueJobEventInfo.Enqueue(eventInfo);
    }

    public void AddJobEventHandler<T0>(float t, JobManager.JobEventHandler<T0> jobEvent, T0 Arg0)
    {
        JobManager.JobEventInfo eventInfo = new JobManager.JobEventInfo<T0>()
        {
            Time = t + Time.time,
            JobEvent = jobEvent,
            Arg0 = Arg0,
        };
        QueueJobEventInfo.Enqueue(eventInfo);
    }

    public void AddJobEventHandler(float t, JobManager.JobEventHandler jobEvent)
    {
        JobManager.JobEventInfo eventInfo = new JobManager.JobEventInfo()
        {
            Time = t + Time.time,
            JobEvent = jobEvent
        };
        QueueJobEventInfo.Enqueue(eventInfo);
    }
    public void Update()
    {
        if (QueueJobEventInfo.Count <= 0)
        {
            return;
        }
        // iEnd is read once, so each job queued at the start is examined once this frame. Jobs
        // requeued here, or added by a handler during DoEvent, wait for the next frame.
        for(int ii=0, iEnd = QueueJobEventInfo.Count; ii < iEnd;ii++)
        {
            JobManager.JobEventInfo ei = QueueJobEventInfo.Dequeue();
            if (Time.time >= ei.Time)
            {
                ei.DoEvent();
                //if job set to repeat then enqueue again
                if (ei.Time > Time.time)
                {
                    QueueJobEventInfo.Enqueue(ei);
                }
            }
            else
            {
                // A job not yet due goes back to the tail, keeping its order relative to the other
                // waiting jobs.
                QueueJobEventInfo.Enqueue(ei);
            }
        }
    }

    /// <summary>
    /// One shared WaitForSeconds is reused on every iteration instead of creating a new one each
    /// loop.
    /// </summary>
    static WaitForSeconds waitOneTenth = new WaitForSeconds(0.1f);
    IEnumerator OneTenthUpdate()
    {
        while (true)
        {
            yield return waitOneTenth;
            // The catch keeps the coroutine alive: an exception from the tick is logged and the
            // loop goes on, instead of ending the coroutine.
            try
            {
                Global.MeManager1.Update();
            }
            catch (Exception ex)
            {
                LogUtils.Error(ex.ToString());
            }
        }
    }

    void OnDestroy()
    {
        // Clears the static reference, so code checking Instance finds null once this component is
        // destroyed.
        Instance = null;
    }
}
