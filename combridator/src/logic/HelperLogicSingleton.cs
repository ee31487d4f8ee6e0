using com.bridator.connection;
using com.bridator.dao;
using java.sql;
using java.util;

namespace com.bridator.logic
{
	/// <summary>
	/// Shared lookups of the servers' configuration.
	/// </summary>
	public class HelperLogicSingleton : java.lang.Object
	{
		private static HelperLogicSingleton instance;

		private HelperLogicSingleton()
		{
		}

		public static HelperLogicSingleton getInstance()
		{
			lock (typeof(HelperLogicSingleton))
			{
				if (instance == null)
				{
					instance = new HelperLogicSingleton();
				}
				return instance;
			}
		}

		/// <summary>
		/// The formatters of a server (LISTENER.PROCESOS) keyed by PROC_ID; null when it has none.
		/// </summary>
		public virtual Map getFormatters(int idServidor)
		{
			Connection connection = VALVIDORConnection.getInstance().getConnection();
			try
			{
				return new FormatterDAO(connection).consultar(idServidor);
			}
			finally
			{
				connection.close();
			}
		}
	}
}
