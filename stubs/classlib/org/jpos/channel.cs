// Stand-in for jPOS's channels and server (org.jpos.iso, org.jpos.iso.channel): BaseChannel and
// PADChannel over .NET sockets, ISOSource, ServerChannel, ISOServer and its request listeners.
// Written from its callers: only what they use. On the wire each message is its packed bytes
// after a 4-byte big-endian length.
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using org.jpos.util;

namespace org.jpos.iso
{
    /// <summary>Where a request came from; the answer goes back through it.</summary>
    public interface ISOSource
    {
        void send(ISOMsg m);
        bool isConnected();
    }

    public interface ISORequestListener
    {
        /// <summary>true when this listener took the message; the server then asks no other.</summary>
        bool process(ISOSource source, ISOMsg m);
    }

    /// <summary>A channel that can serve the accepted connections of an ISOServer.</summary>
    public interface ServerChannel { }

    /// <summary>
    /// One connection that sends and receives whole messages with its packager: as a client
    /// (connect to host and port) or, given to an ISOServer, as the template of which each
    /// accepted connection gets a copy. Every send and receive failure closes the connection.
    /// </summary>
    public abstract class BaseChannel : java.lang.Object, ISOSource, ServerChannel
    {
        internal const int MaxMessage = 16 * 1024 * 1024;

        private string host;
        private int port;
        private ISOPackager packager;
        private int timeout;
        private TcpClient socket;
        private NetworkStream stream;
        private object sendLock = new object(), receiveLock = new object();
        private Logger logger;
        private string realm;

        protected BaseChannel(string host, int port, ISOPackager p)
        {
            this.host = host;
            this.port = port;
            packager = p;
        }

        /// <summary>Milliseconds that connect, send and receive wait; 0 waits for ever.</summary>
        public virtual void setTimeout(int timeout)
        {
            this.timeout = timeout;
            TcpClient s = socket;
            if (s != null) { s.ReceiveTimeout = timeout; s.SendTimeout = timeout; }
        }

        public virtual void connect()
        {
            if (host == null) throw new java.io.IOException("no host to connect to");
            Close();
            var client = new TcpClient();
            try
            {
                var connecting = client.ConnectAsync(host, port);
                if (!connecting.Wait(timeout > 0 ? timeout : -1)) throw new SocketException((int)SocketError.TimedOut);
            }
            catch (global::System.Exception e) when (e is SocketException || e is global::System.AggregateException)
            {
                client.Dispose();
                var cause = e is global::System.AggregateException a ? a.InnerException : e;
                throw new java.net.SocketException("connect to " + host + ":" + port + ": " + cause.Message);
            }
            Attach(client);
        }

        private void Attach(TcpClient client)
        {
            client.NoDelay = true;
            client.ReceiveTimeout = timeout;
            client.SendTimeout = timeout;
            stream = client.GetStream();
            socket = client;
        }

        public virtual bool isConnected() { TcpClient s = socket; return s != null && s.Connected; }

        public virtual void send(ISOMsg m)
        {
            NetworkStream s = stream;
            if (s == null || !isConnected()) throw new ISOException("unconnected ISOChannel");
            if (packager == null) throw new ISOException("no packager");
            byte[] body = packager.pack(m);
            if (body.Length > MaxMessage) throw new ISOException("a message of " + body.Length + " bytes is too long");
            // This 4-byte big-endian length before every message is this stub's own framing.
            // jPOS's BaseChannel sends no length by default and leaves that to its subclasses.
            byte[] frame = new byte[4 + body.Length];
            frame[0] = (byte)(body.Length >> 24);
            frame[1] = (byte)(body.Length >> 16);
            frame[2] = (byte)(body.Length >> 8);
            frame[3] = (byte)body.Length;
            body.CopyTo(frame, 4);
            lock (sendLock)
            {
                try
                {
                    s.Write(frame, 0, frame.Length);
                    s.Flush();
                }
                catch (global::System.Exception e) when (IsSocketFault(e)) { throw Broken(e); }
            }
            Log("send " + m.toString());
        }

        /// <summary>The next message; an end of stream fails with EOFException.</summary>
        public virtual ISOMsg receive()
        {
            NetworkStream s = stream;
            if (s == null || !isConnected()) throw new ISOException("unconnected ISOChannel");
            if (packager == null) throw new ISOException("no packager");
            byte[] body;
            lock (receiveLock)
            {
                byte[] header = Read(s, 4);
                int length = header[0] << 24 | header[1] << 16 | header[2] << 8 | header[3];
                if (length < 0 || length > MaxMessage)
                {
                    Close();
                    throw new ISOException("bad message length " + length);
                }
                body = Read(s, length);
            }
            var m = new ISOMsg();
            int used = packager.unpack(m, body);
            if (used != body.Length) throw new ISOException((body.Length - used) + " bytes left after the message");
            Log("receive " + m.toString());
            return m;
        }

        private byte[] Read(NetworkStream s, int count)
        {
            byte[] b = new byte[count];
            int done = 0;
            try
            {
                while (done < count)
                {
                    int n = s.Read(b, done, count - done);
                    if (n <= 0)
                    {
                        Close();
                        throw new java.io.EOFException();
                    }
                    done += n;
                }
            }
            catch (global::System.Exception e) when (IsSocketFault(e)) { throw Broken(e); }
            return b;
        }

        public virtual void disconnect() { Close(); }

        private void Close()
        {
            TcpClient s;
            lock (this)
            {
                s = socket;
                socket = null;
                stream = null;
            }
            try { s?.Dispose(); }
            catch (global::System.Exception e) when (IsSocketFault(e)) { }
        }

        private static bool IsSocketFault(global::System.Exception e)
        {
            return e is global::System.IO.IOException || e is SocketException || e is global::System.ObjectDisposedException || e is global::System.InvalidOperationException;
        }

        private java.io.IOException Broken(global::System.Exception e)
        {
            Close();
            var socketFault = e as SocketException ?? e.InnerException as SocketException;
            // A timeout surfaces here as java.net.SocketException. Java sockets throw
            // SocketTimeoutException, which is an InterruptedIOException and not a
            // SocketException, so code that catches SocketException sees timeouts only with this
            // stub.
            if (socketFault != null && socketFault.SocketErrorCode == SocketError.TimedOut) return new java.net.SocketException("Read timed out");
            return new java.io.IOException(e.Message);
        }

        /// <summary>A copy of this template for a connection an ISOServer accepted.</summary>
        internal BaseChannel Accepted(TcpClient client, Logger logger, string realm)
        {
            var copy = (BaseChannel)MemberwiseClone();
            copy.sendLock = new object();
            copy.receiveLock = new object();
            var remote = client.Client.RemoteEndPoint as IPEndPoint;
            copy.host = remote?.Address.ToString();
            copy.port = remote?.Port ?? 0;
            copy.logger = logger;
            copy.realm = realm;
            copy.Attach(client);
            return copy;
        }

        internal string Peer() { return host + ":" + port; }

        private void Log(string text) { Logger.log(logger, realm, text); }
    }

    /// <summary>
    /// Listens on a port (all local addresses) from the moment it is built, so a client can connect
    /// as soon as the constructor returns; run accepts the connections. Each one gets a copy of the
    /// channel and is read on a thread of the pool; each message goes to the request listeners in
    /// turn until one takes it. shutdown closes the port and every connection.
    /// </summary>
    public class ISOServer : java.lang.Object, java.lang.Runnable
    {
        private readonly int port;
        private readonly BaseChannel template;
        private readonly ThreadPool pool;
        private readonly List<ISORequestListener> listeners = new List<ISORequestListener>();
        private readonly HashSet<BaseChannel> sessions = new HashSet<BaseChannel>();
        private readonly TcpListener serverSocket;
        private volatile bool stopped;
        private Logger logger;
        private string realm = "iso-server";

        public ISOServer(int port, ServerChannel clientSide, ThreadPool pool)
        {
            this.port = port;
            template = clientSide as BaseChannel ?? throw new java.lang.IllegalArgumentException("the server channel must be a BaseChannel");
            this.pool = pool;
            // The port is bound here in the constructor, so a port already in use fails at
            // construction. jPOS's ISOServer opens its server socket only when run starts.
            serverSocket = new TcpListener(IPAddress.Any, port);
            try { serverSocket.Start(); }
            catch (SocketException e) { throw new java.net.SocketException("port " + port + ": " + e.Message); }
        }

        public virtual void addISORequestListener(ISORequestListener l) { lock (listeners) listeners.Add(l); }

        public virtual void setLogger(Logger logger, string realm)
        {
            this.logger = logger;
            this.realm = realm;
        }

        public virtual void run()
        {
            Logger.log(logger, realm, "listening on port " + port);
            while (!stopped)
            {
                TcpClient client;
                try { client = serverSocket.AcceptTcpClient(); }
                catch (global::System.Exception e) when (e is SocketException || e is global::System.ObjectDisposedException || e is global::System.InvalidOperationException)
                {
                    if (!stopped) Logger.log(logger, realm, "accept failed: " + e.Message);
                    break;
                }
                BaseChannel channel = template.Accepted(client, logger, realm);
                lock (sessions)
                {
                    if (stopped) { channel.disconnect(); break; }
                    sessions.Add(channel);
                }
                Logger.log(logger, realm, "accepted " + channel.Peer());
                try { pool.execute(new Session(this, channel)); }
                catch (global::System.Exception e)
                {
                    Logger.log(logger, realm, "cannot serve " + channel.Peer() + ": " + java.lang.Throwable.instancehelper_toString(e));
                    End(channel);
                }
            }
        }

        public virtual void shutdown()
        {
            stopped = true;
            serverSocket.Stop();
            BaseChannel[] open;
            lock (sessions)
            {
                open = new BaseChannel[sessions.Count];
                sessions.CopyTo(open);
                sessions.Clear();
            }
            foreach (BaseChannel channel in open) channel.disconnect();
            Logger.log(logger, realm, "shutdown, port " + port + " closed");
        }

        private void End(BaseChannel channel)
        {
            lock (sessions) sessions.Remove(channel);
            channel.disconnect();
            Logger.log(logger, realm, "disconnect " + channel.Peer());
        }

        private sealed class Session : java.lang.Object, java.lang.Runnable
        {
            private readonly ISOServer server;
            private readonly BaseChannel channel;

            public Session(ISOServer server, BaseChannel channel)
            {
                this.server = server;
                this.channel = channel;
            }

            public void run()
            {
                try
                {
                    while (channel.isConnected())
                    {
                        ISOMsg m;
                        try { m = channel.receive(); }
                        catch (java.io.EOFException) { break; }
                        catch (global::System.Exception e) when (e is java.io.IOException || e is ISOException)
                        {
                            if (!server.stopped) Logger.log(server.logger, server.realm, "receive from " + channel.Peer() + ": " + java.lang.Throwable.instancehelper_toString(e));
                            continue;
                        }
                        ISORequestListener[] ls;
                        lock (server.listeners) ls = server.listeners.ToArray();
                        foreach (ISORequestListener l in ls)
                        {
                            try
                            {
                                if (l.process(channel, m)) break;
                            }
                            catch (global::System.Exception e)
                            {
                                Logger.log(server.logger, server.realm, "listener " + l.GetType().FullName + ": " + java.lang.Throwable.instancehelper_toString(e));
                            }
                        }
                    }
                }
                finally { server.End(channel); }
            }
        }
    }
}

namespace org.jpos.iso.channel
{
    /// <summary>The channel the program names; BaseChannel's framing.</summary>
    public class PADChannel : BaseChannel
    {
        /// <summary>
        /// This uses BaseChannel's length-prefixed framing. jPOS's PADChannel sends no length and
        /// lets the packager read each message straight from the stream.
        /// </summary>
        public PADChannel(string host, int port, ISOPackager p) : base(host, port, p) { }

        /// <summary>A server-side template for an ISOServer.</summary>
        public PADChannel(ISOPackager p) : base(null, 0, p) { }
    }
}
