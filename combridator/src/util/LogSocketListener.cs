/*
 * LogSocketListener writes timestamped single-line entries to a swappable PrintStream, guarding
 * the stream and a reused Date with the instance lock. It starts on System.out. Once close has
 * run, log calls do nothing until setPrintStream is called again.
 */
using System;
using java.io;
using java.util;

namespace com.bridator.util
{
    public class LogSocketListener: java.lang.Object
    {
        internal PrintStream p;
        private Date d;
        /// <summary>
        /// Lazily created by getInstance under a lock on the type.
        /// </summary>
        private static LogSocketListener instance;

        /// <summary>
        /// The shared listener, writing to System.out until its print stream is set.
        /// </summary>
        public static LogSocketListener getInstance()
        {
            lock (typeof(LogSocketListener))
            {
                if (instance == null)
                {
                    instance = new LogSocketListener();
                }
                return instance;
            }
        }

        /// <summary>
        /// Runs the default constructor first, so the Date exists before the stream is replaced.
        /// </summary>
        public LogSocketListener(PrintStream p)
            : this()
        {
            this.setPrintStream(p);
        }

        public virtual PrintStream getPrintStream()
        {
            return this.p;
        }

        public virtual void log(string log)
        {
            lock (this)
            {
                if (this.p != null)
                {
                    // The single Date is reset for each entry, which is why formatting stays
                    // inside the lock.
                    this.d.setTime(global::java.lang.System.currentTimeMillis());
                    // Newlines are turned into spaces and the text is trimmed, so "a\nb \n" logs
                    // as "[ date ]a b".
                    this.p.println(new global::java.lang.StringBuilder().append("[ ").append(this.d.toString()).append(" ]").append(global::java.lang.String.instancehelper_trim(global::java.lang.String.instancehelper_replaceAll(log, "\n", " "))).toString());
                    this.p.flush();
                }
            }
        }

        public LogSocketListener()
            : base()
        {
            this.p = global::java.lang.System.@out;
            this.d = new Date();
        }

        /// <summary>
        /// Swapping under the same lock as log means an entry is never split between two streams.
        /// </summary>
        public virtual void setPrintStream(PrintStream p)
        {
            lock (this){
                this.p = p;
            }
    }
        /// <summary>
        /// Sets the stream to null, which turns later log calls into no-ops.
        /// </summary>
        public virtual void close()
        {
            lock (this)
            {
                if (this.p != null)
                {
                    this.p.close();
                    this.p = null;
                }
            }
        }
    }
}
