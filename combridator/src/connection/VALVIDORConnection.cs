using com.bridator.util;
using java.sql;

namespace com.bridator.connection
{
	/// <summary>
	/// The one source of database connections, to the database that the settings file names
	/// (&lt;prefix&gt;.jdbc.url, .jdbc.user, .jdbc.password). Each getConnection opens a new
	/// connection that the caller closes; numeroConexiones tells how many were handed out.
	/// </summary>
	public class VALVIDORConnection : java.lang.Object
	{
		private static VALVIDORConnection instance;
		private int conexiones;

		private VALVIDORConnection()
		{
		}

		public static VALVIDORConnection getInstance()
		{
			lock (typeof(VALVIDORConnection))
			{
				if (instance == null)
				{
					instance = new VALVIDORConnection();
				}
				return instance;
			}
		}

		public virtual Connection getConnection()
		{
			ReadPropertiesFile.getInstance();
			string prefix = ReadPropertiesFile.getProperty("prefix");
			Connection connection = DriverManager.getConnection(ReadPropertiesFile.getProperty(prefix + ".jdbc.url"), ReadPropertiesFile.getProperty(prefix + ".jdbc.user"), ReadPropertiesFile.getProperty(prefix + ".jdbc.password"));
			lock (this)
			{
				conexiones++;
			}
			return connection;
		}

		public virtual int numeroConexiones()
		{
			lock (this)
			{
				return conexiones;
			}
		}
	}
}
