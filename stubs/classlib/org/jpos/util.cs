// Stand-in for jPOS's utilities (org.jpos.util): ThreadPool, Logger and SimpleLogListener, as
// this program's servers and listeners use them. Written from its callers: only what they use.
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace org.jpos.util
{
    /// <summary>Runs each job on one of at most max threads, started as jobs come; the threads
    /// wait for more work once started. A job that throws is logged and the thread goes on.</summary>
    public class ThreadPool : java.lang.Object
    {
        private readonly int max;
        private readonly Queue<java.lang.Runnable> jobs = new Queue<java.lang.Runnable>();
        private int threads, idle;
        private Logger logger;
        private string realm = "thread-pool";

        public ThreadPool(int min, int max) { this.max = global::System.Math.Max(1, global::System.Math.Max(min, max)); }

        public virtual void setLogger(Logger logger, string realm)
        {
            this.logger = logger;
            this.realm = realm;
        }

        public virtual void execute(java.lang.Runnable r)
        {
            if (r == null) throw new java.lang.NullPointerException();
            lock (jobs)
            {
                jobs.Enqueue(r);
                if (jobs.Count > idle && threads < max)
                {
                    threads++;
                    new Thread(Work) { IsBackground = true, Name = realm + "-" + threads }.Start();
                }
                Monitor.Pulse(jobs);
            }
        }

        private void Work()
        {
            while (true)
            {
                java.lang.Runnable r;
                lock (jobs)
                {
                    while (jobs.Count == 0)
                    {
                        idle++;
                        Monitor.Wait(jobs);
                        idle--;
                    }
                    r = jobs.Dequeue();
                }
                try { r.run(); }
                catch (global::System.Exception e)
                {
                    string text = "job " + r.GetType().FullName + " failed: " + java.lang.Throwable.instancehelper_toString(e);
                    if (logger != null) Logger.log(logger, realm, text);
                    else java.lang.System.err.println(text);
                }
            }
        }
    }

    /// <summary>Hands each event to its listeners.</summary>
    public class Logger : java.lang.Object
    {
        private readonly List<SimpleLogListener> listeners = new List<SimpleLogListener>();

        public virtual void addListener(SimpleLogListener l) { lock (listeners) listeners.Add(l); }

        /// <summary>Logs through logger when there is one.</summary>
        internal static void log(Logger logger, string realm, string text)
        {
            if (logger == null) return;
            SimpleLogListener[] ls;
            lock (logger.listeners) ls = logger.listeners.ToArray();
            foreach (SimpleLogListener l in ls) l.log(realm, text);
        }
    }

    /// <summary>Writes each event as one line to its stream: time, [realm], text.</summary>
    public class SimpleLogListener : java.lang.Object
    {
        private readonly java.io.PrintStream p;

        public SimpleLogListener(java.io.PrintStream p) { this.p = p; }

        internal void log(string realm, string text)
        {
            string line = global::System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " [" + realm + "] " + text;
            lock (p) p.println(line);
        }
    }
}
