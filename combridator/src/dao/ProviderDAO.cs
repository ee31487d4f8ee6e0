/*
 * Looks up the connection settings of the provider server for a product code and returns them as a
 * ProviderDTO. The JDBC connection comes from the caller through the constructor, and both lookups
 * share it. The merchant-specific lookup first searches servers linked to the given merchant id.
 * If nothing matches, it falls back to the generic lookup, which only considers servers not linked
 * to any merchant. Each lookup returns the first matching row or null. SQL errors are printed
 * rather than thrown, and each method closes its own statement and result set but never the
 * connection.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.sql;
using com.bridator.dto;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.bridator.dao
{
	public class ProviderDAO : Object
	{
		/// <summary>
		/// The caller owns this connection and the DAO never opens or closes it, so it must be open
		/// before either query method runs.
		/// </summary>
		public Connection con;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 172, 98, 98, 130, 113, 104, 103, 107, 102,
			113, 113, 113, 113, 113, 113, 113, byte.MaxValue, 17, 72,
			99, 134, 98, 99, 134, 182, 2, 98, 103, 237,
			54, 99, 134, 98, 99, 134, 182, 5, 98, 135,
			233, 47, 98, 235, 69, 99, 134, 98, 99, 134,
			182, 2, 98, 103, 227, 54, 99, 134, 98, 99,
			134, 182, 5, 98, 135, 233, 49, 98, 171, 99,
			134, 98, 99, 134, 182, 2, 98, 103, 227, 54,
			99, 134, 98, 99, 134, 182, 2, 98, 135, 98
		})]
		public virtual ProviderDTO consultarPorCodigoProducto(string codigoProducto)
		{
			// Stays null when no row matches or when the query fails early, so callers get null in
			// both cases.
			ProviderDTO providerDTO = null;
			PreparedStatement preparedStatement = null;
			ResultSet resultSet = null;
			try
			{
				// The NOT IN subquery drops every server present in the merchant link table, so
				// this lookup only returns servers not assigned to any merchant. DISTINCT removes
				// the repeats the join produces when several product rows share the code and
				// provider.
				string text = "SELECT DISTINCT A.* FROM \"LISTENER\".\"SERVIDORPROVEEDOR\" A, \"PRODUCTO\" B WHERE A.\"PROV_ID\"=B.\"PROV_ID\" AND B.\"PROD_CODIGO\"=? AND \"SEPR_ID\" NOT IN (SELECT \"SEPR_ID\" FROM \"LISTENER\".\"SERVIDORPROVEEDORCOMERCIO\")";
				preparedStatement = con.prepareStatement(text);
				preparedStatement.setString(1, codigoProducto);
				resultSet = preparedStatement.executeQuery();
				// Only the first row is read, and the query has no ORDER BY, so when several
				// servers match, the one returned depends on the database's row order.
				if (resultSet.next())
				{
					providerDTO = new ProviderDTO();
					providerDTO.setId(resultSet.getInt("PROV_ID"));
					providerDTO.setClassChannel(resultSet.getString("SEPR_CLASSCHANNEL"));
					providerDTO.setPuerto(resultSet.getInt("SEPR_PUERTO"));
					providerDTO.setServidor(resultSet.getString("SEPR_SERVIDOR"));
					providerDTO.setTimeOut(resultSet.getInt("SEPR_TIMEOUT"));
					providerDTO.setLogger(resultSet.getString("SEPR_LOGGER"));
					providerDTO.setUsuario(resultSet.getString("SEPR_USUARIO"));
					providerDTO.setClave(resultSet.getString("SEPR_CLAVE"));
				}
			}
			catch (SQLException ex)
			{
				// The SQL error is printed and swallowed, so the method still returns whatever
				// providerDTO holds at that point.
				Throwable.instancehelper_printStackTrace(ex);
			}
			catch (System.Exception ex)
			{
				// Maps the .NET exception to its Java counterpart. If it has none, it is rethrown
				// unchanged; otherwise it is printed and swallowed like an SQL error.
				Exception e = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				Throwable.instancehelper_printStackTrace(e);
			}
			finally
			{
				try
				{
					// Each null check covers a failure before prepareStatement or executeQuery
					// returned, and the result set is closed before its statement.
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
					// A failure while closing is only printed, so it cannot replace the value
					// being returned.
					Throwable.instancehelper_printStackTrace(x);
				}
			}
			return providerDTO;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 167, 8, 167, 103
		})]
		public ProviderDAO(Connection con)
		{
			this.con = con;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			22, 98, 98, 130, 111, 113, 104, 104, 103, 111,
			107, 102, 113, 113, 113, 113, 113, 113, 113, 147,
			111, 136, byte.MaxValue, 36, 71, 99, 134, 98, 99, 134,
			182, 2, 98, 103, 237, 54, 99, 134, 98, 99,
			134, 182, 5, 98, 135, 233, 47, 98, 235, 69,
			99, 134, 98, 99, 134, 182, 2, 98, 103, 227,
			54, 99, 134, 98, 99, 134, 182, 5, 98, 135,
			233, 49, 98, 171, 99, 134, 98, 99, 134, 182,
			2, 98, 103, 227, 54, 99, 134, 98, 99, 134,
			182, 2, 98, 135, 98
		})]
		public virtual ProviderDTO consultarPorCodigoProductoCodigoComercio(string codigoProducto, int codigoComercio)
		{
			ProviderDTO providerDTO = null;
			PreparedStatement preparedStatement = null;
			ResultSet resultSet = null;
			try
			{
				java.lang.System.@out.println("PROVIDERDAO : INIT ");
				string text = "SELECT DISTINCT A.* FROM \"LISTENER\".\"SERVIDORPROVEEDOR\" A, \"LISTENER\".\"SERVIDORPROVEEDORCOMERCIO\" C, \"PRODUCTO\" B WHERE C.\"COME_ID\"=? AND C.\"SEPR_ID\"=A.\"SEPR_ID\" AND A.\"PROV_ID\"=B.\"PROV_ID\" AND B.\"PROD_CODIGO\"=?";
				preparedStatement = con.prepareStatement(text);
				// The indexes follow the order of the ? marks in the query: the merchant id fills
				// the first and the product code the second.
				preparedStatement.setString(2, codigoProducto);
				preparedStatement.setInt(1, codigoComercio);
				resultSet = preparedStatement.executeQuery();
				java.lang.System.@out.println("PROVIDERDAO : EXEC");
				if (resultSet.next())
				{
					providerDTO = new ProviderDTO();
					providerDTO.setId(resultSet.getInt("PROV_ID"));
					providerDTO.setClassChannel(resultSet.getString("SEPR_CLASSCHANNEL"));
					providerDTO.setPuerto(resultSet.getInt("SEPR_PUERTO"));
					providerDTO.setServidor(resultSet.getString("SEPR_SERVIDOR"));
					providerDTO.setTimeOut(resultSet.getInt("SEPR_TIMEOUT"));
					providerDTO.setLogger(resultSet.getString("SEPR_LOGGER"));
					providerDTO.setUsuario(resultSet.getString("SEPR_USUARIO"));
					providerDTO.setClave(resultSet.getString("SEPR_CLAVE"));
				}
				else
				{
					java.lang.System.@out.println("PRODIVERDAO : REINT");
					// This is the fallback when no server is linked to this merchant for the
					// product. It runs the generic lookup on the same connection with its own
					// statement while this result set is still open.
					providerDTO = consultarPorCodigoProducto(codigoProducto);
				}
				// Appending the DTO calls its toString, which prints only the channel class, or
				// "null" when no provider was found.
				java.lang.System.@out.println(new StringBuilder().append("PROVIDERDAO : DTO ").append(providerDTO).toString());
			}
			catch (SQLException ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
			catch (System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				Throwable.instancehelper_printStackTrace(e);
			}
			finally
			{
				try
				{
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
			return providerDTO;
		}
	}
}
