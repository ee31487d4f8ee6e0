/*
 * Reads every row of the listener server table through a caller-supplied JDBC connection and maps
 * each row to a ServerDTO. Unlike the provider lookups, failures are printed and then rethrown to
 * the caller. The statement and result set are closed in finally, while the connection stays open
 * for its owner.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.sql;
using com.bridator.dto;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.bridator.dao
{
	/// <summary>
	/// Lists the configured listener servers: a list, or null for an empty table; errors are
	/// printed and passed on to the caller.
	/// </summary>
	public class ServerDAO : Object
	{
		/// <summary>
		/// This connection is shared with the caller and is never closed here.
		/// </summary>
		public Connection con;

		[LineNumberTable(new byte[]
		{
			159, 168, 232, 61, 199, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ServerDAO(Connection con)
		{
			this.con = con;
		}

		[LineNumberTable(new byte[]
		{
			159, 173, 98, 98, 98, 130, 113, 103, 104, 102,
			107, 102, 113, 113, 113, 113, 113, 113, 113, 177,
			byte.MaxValue, 12, 72, 99, 134, 98, 99, 134, 182, 2,
			98, 103, 238, 54, 99, 134, 98, 99, 134, 182,
			5, 98, 135, 233, 47, 98, 235, 69, 99, 134,
			98, 99, 134, 182, 2, 98, 103, 227, 54, 99,
			134, 98, 99, 134, 182, 5, 98, 135, 233, 49,
			98, 171, 99, 134, 98, 99, 134, 182, 2, 98,
			103, 227, 54, 99, 134, 98, 99, 134, 182, 2,
			98, 135, 98
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/List<Lcom/bridator/dto/ServerDTO;>;")]
		public virtual java.util.List listar()
		{
			java.util.ArrayList arrayList = null;
			PreparedStatement preparedStatement = null;
			ResultSet resultSet = null;
			try
			{
				preparedStatement = con.prepareStatement("SELECT * FROM \"LISTENER\".\"SERVIDOR\"");
				resultSet = preparedStatement.executeQuery();
				// isBeforeFirst is true only when the result has at least one row, so the list is
				// created only then. On an empty table next() is false at once, and add is never
				// reached on a null list.
				if (resultSet.isBeforeFirst())
				{
					arrayList = new java.util.ArrayList();
				}
				while (resultSet.next())
				{
					ServerDTO serverDTO = new ServerDTO();
					// Server ids are read as strings here, while ProviderDTO keeps an int id.
					serverDTO.setId(resultSet.getString("SERV_ID"));
					serverDTO.setDescription(resultSet.getString("SERV_NOMBRE"));
					serverDTO.setPort(resultSet.getInt("SERV_PUERTO"));
					serverDTO.setTipo(resultSet.getInt("SERV_TIPO"));
					serverDTO.setChannelClass(resultSet.getString("SERV_CHANNELCLASS"));
					serverDTO.setLogger(resultSet.getString("SERV_LOGGER"));
					serverDTO.setPackagerClass(resultSet.getString("SERV_PACKAGERCLASS"));
					serverDTO.setListenerClass(resultSet.getString("SERV_LISTENERCLASS"));
					arrayList.add(serverDTO);
				}
			}
			catch (SQLException ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
				// A bare throw rethrows the original exception with its stack trace intact.
				throw;
			}
			catch (System.Exception ex)
			{
				// Exceptions with no Java counterpart are rethrown; the rest are printed first.
				Exception e = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				Throwable.instancehelper_printStackTrace(e);
				throw;
			}
			finally
			{
				try
				{
					// Close failures are printed but not thrown, so an exception already being
					// rethrown is not replaced by one from cleanup.
					if (resultSet != null)
					{
						resultSet.close();
					}
					if (preparedStatement != null)
					{
						preparedStatement.close();
					}
				}
				catch (SQLException x)
				{
					Throwable.instancehelper_printStackTrace(x);
				}
			}
			// Returns null only for an empty table; any failure leaves through the rethrow
			// instead.
			return arrayList;
		}
	}
}
