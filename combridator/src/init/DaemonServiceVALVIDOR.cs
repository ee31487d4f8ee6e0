/*
 * Runs the servers as an Apache Commons Daemon, whose runner calls init, start, stop and destroy
 * in turn. init loads the server rows through ServerDAO and wraps each ServerDTO in a
 * VALVIDORServer held in listaServidores. start initializes each of those servers and stop later
 * shuts them down, so both depend on init having filled the list. Optional helpers named by the
 * valvidor.start.helper and valvidor.stop.helper properties run after the servers start and before
 * they stop; they are built through the shared ObjectDynamicCaller and stored in the helper field.
 */
using System;
using System.Runtime.CompilerServices;
using com.bridator.connection;
using com.bridator.dao;
using com.bridator.dto;
using com.bridator.net.server;
using com.bridator.util;
using global::IKVM.Attributes;
using global::IKVM.Runtime;
using global::org.apache.commons.daemon;

#pragma warning disable 1591

namespace com.bridator.init
{
	[Implements(new string[] { "org.apache.commons.daemon.Daemon" })]
	public class DaemonServiceVALVIDOR : global::java.lang.Object, global::org.apache.commons.daemon.Daemon
	{
		// The dynamic caller is built once and reused by start and stop to create helpers; the two
		// lists stay null until init fills them.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 170, 136, 103, 103, 107 })]
		public DaemonServiceVALVIDOR()
		{
			this.lista = null;
			this.listaServidores = null;
			this.objDynCaller = new global::com.bridator.util.ObjectDynamicCaller();
			this.helper = null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.lang.Exception" })]
		[LineNumberTable(new byte[] { 159, 178, 98, 98, 98, 162, 191, 14, 102, 103, 103, 108, 102, 104, 107, 112, 103, 120, 238, 61, 253, 73, 2, 98, 135 })]
		public virtual void init(global::org.apache.commons.daemon.DaemonContext dc)
		{
			// Any Java exception here is printed and passed on, so the daemon does not start.
			try
			{
				global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("Config File = ").append(global::java.lang.System.getProperty("config.file")).toString());
				global::com.bridator.connection.VALVIDORConnection valvidorConnection = global::com.bridator.connection.VALVIDORConnection.getInstance();
				// One connection from the singleton serves only the listar call and is closed
				// right after it.
				global::java.sql.Connection connection = valvidorConnection.getConnection();
				global::com.bridator.dao.ServerDAO serverdao = new global::com.bridator.dao.ServerDAO(connection);
				try
				{
					this.lista = serverdao.listar();
				}
				finally
				{
					// Closed whether or not listar throws.
					connection.close();
				}
				// A null result from listar leaves listaServidores null, and start and stop then
				// skip all server work. For example, three ServerDTOs yield three VALVIDORServer
				// objects, each at the same index as its DTO.
				if (this.lista != null)
				{
					this.listaServidores = new global::java.util.ArrayList();
					for (int i = 0; i < this.lista.size(); i++)
					{
						global::com.bridator.net.server.VALVIDORServer valvidorServer = new global::com.bridator.net.server.VALVIDORServer();
						// The cast expects each list entry to be a ServerDTO; any other entry
						// throws, and the catch below prints and rethrows it.
						valvidorServer.setServerDTO((global::com.bridator.dto.ServerDTO)this.lista.get(i));
						this.listaServidores.add(valvidorServer);
					}
				}
			}
			catch (global::System.Exception ex)
			{
				// MapException gives null when the mapped throwable is not a java.lang.Exception;
				// such throwables are rethrown without printing.
				global::java.lang.Exception exception = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(exception);
				throw;
			}
		}

		[LineNumberTable(new byte[] {
			15, 143, 107, 112, 127, 41, 22, 233, 69, 114, 
			127, 12, 109, 175, 114, byte.MaxValue, 1, 69, 2, 97, 
			134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void start()
		{
			global::java.lang.System.@out.println("VALVIDOR : Iniciando Servidores");
			try
			{
				// When init found no servers, neither server start nor the helper or client checks
				// run.
				if (this.listaServidores != null)
				{
					// Servers start in list order. A Java Exception from one server's init ends
					// the loop, so later servers stay unstarted while start still returns
					// normally.
					for (int i = 0; i < this.listaServidores.size(); i++)
					{
						global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("VALVIDOR : Iniciando Servidor : ").append(((global::com.bridator.net.server.VALVIDORServer)this.listaServidores.get(i)).getServerDTO().getDescription()).append(" : ").toString());
						((global::com.bridator.net.server.VALVIDORServer)this.listaServidores.get(i)).init();
					}
					// getInstance is called ahead of each static getProperty call, and its return
					// value is not used.
					global::com.bridator.util.ReadPropertiesFile.getInstance();
					if (global::com.bridator.util.ReadPropertiesFile.getProperty("valvidor.start.helper") != null)
					{
						global::com.bridator.util.ReadPropertiesFile.getInstance();
						// The helper is named by the raw property value with no trim and receives
						// the connection singleton. An exception from getHelper or process is
						// caught below, after all servers were started.
						this.helper = (global::com.bridator.util.IHelper)this.objDynCaller.getHelper(global::com.bridator.util.ReadPropertiesFile.getProperty("valvidor.start.helper"), global::com.bridator.connection.VALVIDORConnection.getInstance());
						// The result of process only decides whether the message prints; false is
						// not treated as failure.
						if (this.helper.process())
						{
							global::java.lang.System.@out.println("VALVIDOR Inicio :: Productos Habilitados para venta....");
						}
					}
					global::com.bridator.util.ReadPropertiesFile.getInstance();
					// Setting this property always ends start with an error, which is not an
					// Exception: it passes the catch below and leaves start.
					if (global::com.bridator.util.ReadPropertiesFile.getProperty("evertec.client") != null)
					{
						throw new global::java.lang.NoClassDefFoundError("com.raldalix.caribe.client.EvertecClient");
					}
				}
			}
			catch (global::System.Exception ex)
			{
				// Unlike init, Java Exceptions are printed and swallowed here; other throwables
				// leave start.
				global::java.lang.Exception exception = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(exception);
			}
		}

		[LineNumberTable(new byte[] { 40, 114, 127, 17, 109, 175, 127, 9, 107, 127, 9, 107, 115, 127, 41, 118, 234, 61, 254, 73, 2, 97, 134 })]
		[Throws(new string[] { "java.lang.Exception" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void stop()
		{
			// Errors are printed and swallowed so the daemon still reports a completed stop; the
			// servers are shut down either way.
			try
			{
				global::com.bridator.util.ReadPropertiesFile.getInstance();
				if (global::com.bridator.util.ReadPropertiesFile.getProperty("valvidor.stop.helper") != null)
				{
					global::com.bridator.util.ReadPropertiesFile.getInstance();
					// Here the property value is trimmed before the helper is built.
					this.helper = (global::com.bridator.util.IHelper)this.objDynCaller.getHelper(global::java.lang.String.instancehelper_trim(global::com.bridator.util.ReadPropertiesFile.getProperty("valvidor.stop.helper")), global::com.bridator.connection.VALVIDORConnection.getInstance());
					if (this.helper.process())
					{
						global::java.lang.System.@out.println("VALVIDOR Inicio :: Productos Habilitados para venta....");
					}
				}
				global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append(new global::java.util.Date()).append(" - Entra es espera de transacciones por procesar ").toString());
				// Blocks the stop call for 40000 ms, that is 40 seconds, between the two
				// timestamped lines, before any server is shut down. An interrupt raises a Java
				// Exception that the catch prints.
				global::java.lang.Thread.sleep(40000L);
				global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append(new global::java.util.Date()).append(" - Termina la espera de transacciones a procesar ").toString());
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception exception = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					// A throwable that is not a java.lang.Exception is rethrown, though the
					// finally block still stops the servers first.
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(exception);
			}
			finally
			{
				// The servers are shut down even when the stop helper or the wait fails.
				if (this.listaServidores != null)
				{
					// Servers stop in list order. Because this loop sits outside the catch, an
					// exception from one server's stop skips the rest and leaves stop.
					for (int i = 0; i < this.listaServidores.size(); i++)
					{
						global::java.lang.System.@out.print(new global::java.lang.StringBuilder().append("VALVIDOR : Apagando Servidor : ").append(((global::com.bridator.net.server.VALVIDORServer)this.listaServidores.get(i)).getServerDTO().getDescription()).append(" : ").toString());
						((global::com.bridator.net.server.VALVIDORServer)this.listaServidores.get(i)).stop();
						global::java.lang.System.@out.println();
					}
				}
			}
		}

		// Only prints a message; server shutdown happens in stop, not here.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 63, 111 })]
		public virtual void destroy()
		{
			global::java.lang.System.@out.println("Finalizando VALVIDOR Server");
		}

		// Filled by init from ServerDAO.listar and read only while building listaServidores.
		[Signature("Ljava/util/List<Lcom/bridator/dto/ServerDTO;>;")]
		internal global::java.util.List lista;

		[Signature("Ljava/util/List<Lcom/bridator/net/server/VALVIDORServer;>;")]
		internal global::java.util.List listaServidores;

		internal global::com.bridator.util.ObjectDynamicCaller objDynCaller;

		// Overwritten by both start and stop, so it holds whichever helper was built last, or
		// null.
		internal global::com.bridator.util.IHelper helper;
	}
}
