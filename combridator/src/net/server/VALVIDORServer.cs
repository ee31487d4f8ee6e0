/*
 * Builds and starts a jPOS ISO server from the settings in a ServerDTO and a properties file.
 * setServerDTO must be called before init, which reads the port, the channel, packager and
 * listener class names, the description and the log path from the DTO. Thread-pool sizes come from
 * property keys formed with prefix. init runs the server on its own thread and returns, and stop
 * shuts the server down.
 */
namespace com.bridator.net.server
{
	public class VALVIDORServer : global::java.lang.Object
	{
		/// <summary>
		/// Set through setServerDTO and read throughout init.
		/// </summary>
		private global::com.bridator.dto.ServerDTO serverDTO;

		private global::java.lang.Thread proceso;

		private bool estado;

		/// <summary>
		/// Stays null until init reaches the ISOServer constructor, so stop can tell whether
		/// anything was started.
		/// </summary>
		private global::org.jpos.iso.ISOServer server;

		private global::com.bridator.util.ReadPropertiesFile prop;

		/// <summary>
		/// Leading part of property keys such as "&lt;prefix&gt;.listener.minThread".
		/// </summary>
		private string prefix;

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 181, 232, 57, 103, 103, 103, 103, 107, 171, 119 })]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VALVIDORServer()
		{
			serverDTO = null;
			proceso = null;
			estado = false;
			server = null;
			prop = global::com.bridator.util.ReadPropertiesFile.getInstance();
			prefix = "valvidor";
			// The settings-file value always replaces the "valvidor" default, so property keys are
			// read under whatever "prefix" holds there.
			prefix = global::com.bridator.util.ReadPropertiesFile.getProperty("prefix");
		}

		public virtual void setServerDTO(global::com.bridator.dto.ServerDTO serverDTO)
		{
			this.serverDTO = serverDTO;
		}

		public virtual global::com.bridator.dto.ServerDTO getServerDTO()
		{
			return serverDTO;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			2, 98, 130, 102, 98, 98, 127, 17, 107, 112, 127, 73, 142, 144, 102, 159, 
			15, 127, 72, 127, 13, 127, 0, 159, 17, 127, 8, 118, 223, 5, 2, 98, 
			135
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void init()
		{
			try
			{
				global::org.jpos.util.Logger logger = new global::org.jpos.util.Logger();
				// If any of the three class names is missing, init returns without starting a
				// server and without reporting anything.
				if (serverDTO.getChannelClass() != null && serverDTO.getPackagerClass() != null && serverDTO.getListenerClass() != null)
				{
					global::java.text.SimpleDateFormat simpleDateFormat = new global::java.text.SimpleDateFormat("yyyyMMdd-HHmm");
					if (serverDTO.getLogger() != null)
					{
						// The log path is concatenated without a separator. For example, logger
						// "logs/" and description "atm" give "logs/atm_<yyyyMMdd-HHmm>.log", so a
						// restart in a later minute writes a new file.
						global::java.io.PrintStream printStream = new global::java.io.PrintStream(new global::java.io.FileOutputStream(new global::java.lang.StringBuilder().append(global::java.lang.String.instancehelper_trim(serverDTO.getLogger())).append(global::java.lang.String.instancehelper_trim(serverDTO.getDescription())).append("_").append(simpleDateFormat.format(new global::java.util.Date())).append(".log")
							.toString()));
						logger.addListener(new global::org.jpos.util.SimpleLogListener(printStream));
					}
					else
					{
						// With no log path configured, pool and server events go to standard
						// output.
						logger.addListener(new global::org.jpos.util.SimpleLogListener(global::java.lang.System.@out));
					}
					global::com.bridator.util.ObjectDynamicCaller objectDynamicCaller = new global::com.bridator.util.ObjectDynamicCaller();
					// The packager is created first, because the channel class is instantiated
					// with it.
					global::org.jpos.iso.BaseChannel baseChannel = (global::org.jpos.iso.BaseChannel)objectDynamicCaller.getChannel(serverDTO.getChannelClass(), (global::org.jpos.iso.ISOPackager)objectDynamicCaller.getPackager(serverDTO.getPackagerClass()));
					// A missing or non-numeric value makes parseInt throw NumberFormatException,
					// which is caught below, so no server starts.
					int minThread = global::java.lang.Integer.parseInt(global::com.bridator.util.ReadPropertiesFile.getProperty(new global::java.lang.StringBuilder().append(prefix).append(".listener.minThread").toString()));
					int maxThread = global::java.lang.Integer.parseInt(global::com.bridator.util.ReadPropertiesFile.getProperty(new global::java.lang.StringBuilder().append(prefix).append(".listener.maxThread").toString()));
					global::org.jpos.util.ThreadPool threadPool = new global::org.jpos.util.ThreadPool(minThread, maxThread);
					threadPool.setLogger(logger, new global::java.lang.StringBuilder().append("iso-pool-").append(serverDTO.getDescription()).toString());
					server = new global::org.jpos.iso.ISOServer(serverDTO.getPort(), baseChannel, threadPool);
					server.setLogger(logger, new global::java.lang.StringBuilder().append("iso-server-").append(serverDTO.getDescription()).toString());
					// The listener is created with the DTO as well as its class name.
					server.addISORequestListener((global::org.jpos.iso.ISORequestListener)objectDynamicCaller.getListener(serverDTO.getListenerClass(), serverDTO));
					// ISOServer is Runnable. Running it on a separate thread lets init return
					// while the server accepts connections.
					proceso = new global::java.lang.Thread(server);
					proceso.start();
				}
			}
			catch (global::System.Exception e) when (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) is global::java.lang.Exception exception)
			{
				// Failures are only printed, and the caller is not told. If the failure comes
				// after server was assigned, stop will still shut that instance down.
				exception.printStackTrace();
			}
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 34, 104, 139 })]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void stop()
		{
			// Calling stop before init has created a server does nothing. It does not wait for
			// proceso to end.
			if (server != null)
			{
				server.shutdown();
			}
		}
	}
}
