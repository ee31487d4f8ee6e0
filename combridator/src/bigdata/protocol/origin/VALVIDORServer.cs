using com.bridator.bigdata.protocol.packager;
using org.jpos.iso;
using org.jpos.iso.channel;
using org.jpos.util;

namespace com.bridator.bigdata.protocol.origin
{
	/// <summary>
	/// The verification service's ISO server: PADChannel with BDataPackager, as VerifyClient
	/// speaks, on the given port, handing each message to the given listener; it logs to
	/// System.out.
	/// </summary>
	public class VALVIDORServer : java.lang.Object
	{
		private int port;
		private ISORequestListener listener;
		private ISOServer server;

		public VALVIDORServer(int port, ISORequestListener listener)
		{
			this.port = port;
			this.listener = listener;
		}

		public virtual void init()
		{
			Logger logger = new Logger();
			logger.addListener(new SimpleLogListener(java.lang.System.@out));
			ThreadPool threadPool = new ThreadPool(1, 100);
			threadPool.setLogger(logger, "iso-pool-verify");
			server = new ISOServer(port, new PADChannel(new BDataPackager()), threadPool);
			server.setLogger(logger, "iso-server-verify");
			server.addISORequestListener(listener);
			new java.lang.Thread(server).start();
		}

		public virtual void stop()
		{
			if (server != null)
			{
				server.shutdown();
			}
		}
	}
}
