/*
 * Runs a verification service through the commons-daemon lifecycle. init and destroy only print a
 * message. start reads the port from the config.port system property, builds a VALVIDORServer with
 * a new ListenerFingerprint and calls that server's init. stop shuts the server down if one was
 * created, so the host must call start before stop has anything to stop.
 */
using com.bridator.bigdata.protocol.origin;
using IKVM.Attributes;
using org.apache.commons.daemon;
using java.lang;

namespace com.bridator.bigdata.protocol
{
	[Implements(new string[] { "org.apache.commons.daemon.Daemon" })]
	public class VerificationService : Object, Daemon
	{
		[LineNumberTable(new byte[] { 159, 156, 136 })]
		public VerificationService()
		{
			server = null;
		}

		[LineNumberTable(new byte[] { 159, 161, 111 })]
		[Throws(new string[] { "java.lang.Exception" })]
		public virtual void init(DaemonContext dc)
		{
			java.lang.System.@out.println("Iniciando Servicio de Verificacion");
		}

		[LineNumberTable(new byte[] { 159, 165, 111, 127, 0, 107 })]
		[Throws(new string[] { "java.lang.Exception" })]
		public virtual void start()
		{
			java.lang.System.@out.println("Iniciando el Servicio Verificacion");
			// config.port must be set and numeric, or start throws NumberFormatException and no
			// server is created.
			this.server = new VALVIDORServer(Integer.parseInt(java.lang.System.getProperty("config.port")), new ListenerFingerprint());
			// The server is assigned before init runs, so if init throws, a later stop still
			// reaches and stops it.
			this.server.init();
		}

		[LineNumberTable(new byte[] { 159, 171, 111, 104, 139 })]
		[Throws(new string[] { "java.lang.Exception" })]
		public virtual void stop()
		{
			java.lang.System.@out.println("Deteniendo el servicio Verificacion");
			// Guards against stop being called after a start that failed before server was
			// assigned.
			if (this.server != null)
			{
				this.server.stop();
			}
		}

		[LineNumberTable(new byte[] { 159, 178, 111 })]
		public virtual void destroy()
		{
			java.lang.System.@out.println("Finalizado Verificacion");
		}

		// Stays null until start constructs a server; stop reads it.
		private VALVIDORServer server;
	}
}
