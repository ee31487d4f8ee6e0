/*
 * Looks up one product row by its code and copies its columns into a ProductoDTO, using a
 * JDBC-style connection held in a static field that every ProductoDAO shares. A constructor must
 * run before consultar, which uses that field without checking it. The parameterless constructor
 * asks VALVIDORConnection for a connection only while none is set. The other constructor replaces
 * the shared connection for all instances.
 */
using System;
using System.Runtime.CompilerServices;
using com.bridator.connection;
using com.bridator.dto;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.sql;

namespace com.bridator.dao
{
	public class ProductoDAO : global::java.lang.Object
	{
		/// <summary>
		/// Static, so every instance sees the same connection; it stays null until a constructor
		/// sets it.
		/// </summary>
		private static Connection con = null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 166, 104, 104 })]
		public ProductoDAO(Connection con)
		{
			// Assigns the shared static field, so this also changes the connection used by every
			// existing instance.
			ProductoDAO.con = con;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 170, 102, 103, 111 })]
		[ThrowsAttribute(new string[] { "java.lang.ClassNotFoundException" })]
		public ProductoDAO()
		{
			// Keeps any connection already set by either constructor instead of fetching another
			// one.
			if (con == null)
			{
				con = VALVIDORConnection.getInstance().getConnection();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 176, 98, 98, 130, 112, 104, 103, 107, 102, 113, 113, 113, 113, 113, byte.MaxValue, 17, 73, 99, 134, 98, 99,
			134, 182, 2, 98, 103, 237, 54, 99, 134, 98, 99, 134,
			182, 5, 98, 167, 233, 46, 98, 235, 69, 99, 134,
			98, 99, 134, 182, 2, 98, 103, 227, 54, 99, 134,
			98, 99, 134, 182, 5, 98, 167, 233, 48, 98, 171,
			99, 134, 98, 99, 134, 182, 2, 98, 103, 227, 54,
			99, 134, 98, 99, 134, 182, 2, 98, 167, 98
		})]
		public virtual ProductoDTO consultar(string codigoProducto)
		{
			// Stays null when no row matches or the query fails, so callers get null in both
			// cases.
			ProductoDTO productoDTO = null;
			PreparedStatement statement = null;
			ResultSet resultSet = null;
			try
			{
				// The placeholder binds codigoProducto as a parameter value instead of splicing it
				// into the SQL text.
				statement = con.prepareStatement("SELECT * FROM \"PRODUCTO\" WHERE \"PROD_CODIGO\"=?");
				statement.setString(1, codigoProducto);
				resultSet = statement.executeQuery();
				// Only the first matching row is read; any later rows are ignored.
				if (resultSet.next())
				{
					productoDTO = new ProductoDTO();
					productoDTO.setId(resultSet.getString("PROD_ID"));
					productoDTO.setDescripcion(resultSet.getString("PROD_DESCRIPCION"));
					productoDTO.setIdProveedor(resultSet.getString("PROV_ID"));
					productoDTO.setTipoProducto(resultSet.getString("TIPR_ID"));
					// A SQL NULL in PROD_VALOR or PROD_FACIAL comes back from these getters as 0,
					// not as an error.
					productoDTO.setValor(resultSet.getInt("PROD_VALOR"));
					productoDTO.setFacial(resultSet.getDouble("PROD_FACIAL"));
				}
			}
			catch (SQLException sqlException)
			{
				sqlException.printStackTrace();
			}
			catch (global::System.Exception exception)
			{
				// A non-SQL exception is converted to a Java exception and printed; if it cannot
				// be converted, the original is rethrown.
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				mapped.printStackTrace();
			}
			finally
			{
				// Closes the result set before its statement; a close failure is printed rather
				// than thrown, so the DTO built above is still returned.
				try
				{
					if (resultSet != null)
					{
						resultSet.close();
					}
					if (statement != null)
					{
						statement.close();
					}
				}
				catch (SQLException closeException)
				{
					closeException.printStackTrace();
				}
			}
			return productoDTO;
		}
	}
}
