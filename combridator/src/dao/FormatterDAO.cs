/*
 * Loads the rows of LISTENER.PROCESOS into a map keyed by PROC_ID, each value a FormatterDTO
 * holding the row's PROC_CLASE, either for all rows or only for one SERV_ID. Errors are printed
 * and swallowed rather than thrown, so callers get null both when there are no rows and when the
 * query fails before the first row. The result set and statement are closed in finally, while the
 * connection is left open for the caller.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using com.bridator.dao;
using com.bridator.dto;
using java.sql;

namespace com.bridator.dao
{
	public class FormatterDAO : global::java.lang.Object
	{
		
		/// <summary>
		/// Supplied by the caller; this class never closes it.
		/// </summary>
		private Connection con;
		
		[LineNumberTable(new byte[]
		{
			159, 167, 8, 167, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FormatterDAO(Connection con)
			: base()
		{
			this.con = con;
		}

		[LineNumberTable(new byte[]
		{
			159, 172, 98, 98, 98, 130, 113, 103,
			104, 102, 104, 102, 113, 255, 20, 72,
			99, 134, 98, 99, 134, 182, 2, 98,
			103, 238, 54, 99, 134, 98, 99, 134,
			182, 5, 98, 135, 233, 47, 98, 235,
			69, 99, 134, 98, 99, 134, 182, 2,
			98, 103, 227, 54, 99, 134, 98, 99,
			134, 182, 5, 98, 135, 233, 49, 98,
			171, 99, 134, 98, 99, 134, 182, 2,
			98, 103, 227, 54, 99, 134, 98, 99,
			134, 182, 2, 98, 135, 98
		})]
		[Signature("()Ljava/util/Map<Ljava/lang/String;Lcom/bridator/dto/FormatterDTO;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::java.util.Map consultar()
		{
			global::java.util.HashMap result = null;
			PreparedStatement statement = null;
			ResultSet resultSet = null;
			try
			{
				statement = this.con.prepareStatement("SELECT * FROM \"LISTENER\".\"PROCESOS\"");
				resultSet = statement.executeQuery();
				// With an empty result, the map is never created and null is returned instead of
				// an empty map.
				if (resultSet.isBeforeFirst())
				{
					result = new global::java.util.HashMap();
				}
				while (resultSet.next())
				{
					FormatterDTO formatter = new FormatterDTO();
					formatter.setFormatterClass(resultSet.getString("PROC_CLASE"));
					// HashMap.put replaces an earlier entry, so when two rows share a PROC_ID, the
					// later row in result order wins.
					result.put(resultSet.getString("PROC_ID"), formatter);
				}
			}
			catch (SQLException ex)
			{
				ex.printStackTrace();
			}
			catch (global::System.Exception ex)
			{
				// Any other exception is printed too, and the method returns whatever it held:
				// null, or a map filled up to the failing row.
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			finally
			{
				// The nested try keeps a close failure from escaping, so the method still returns
				// the result.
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
				catch (SQLException ex)
				{
					ex.printStackTrace();
				}
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			16, 98, 98, 98, 130, 113, 104, 103,
			104, 102, 104, 102, 113, 255, 20, 72,
			99, 134, 98, 99, 134, 182, 2, 98,
			103, 238, 54, 99, 134, 98, 99, 134,
			182, 5, 98, 135, 233, 47, 98, 235,
			69, 99, 134, 98, 99, 134, 182, 2,
			98, 103, 227, 54, 99, 134, 98, 99,
			134, 182, 5, 98, 135, 233, 49, 98,
			171, 99, 134, 98, 99, 134, 182, 2,
			98, 103, 227, 54, 99, 134, 98, 99,
			134, 182, 2, 98, 135, 98
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(I)Ljava/util/Map<Ljava/lang/String;Lcom/bridator/dto/FormatterDTO;>;")]
		public virtual global::java.util.Map consultar(int idServidor)
		{
			global::java.util.HashMap result = null;
			PreparedStatement statement = null;
			ResultSet resultSet = null;
			try
			{
				statement = this.con.prepareStatement("SELECT * FROM \"LISTENER\".\"PROCESOS\" WHERE \"SERV_ID\"=?");
				// Same as the parameterless overload, but filtered by SERV_ID, so an unknown
				// server id yields null.
				statement.setInt(1, idServidor);
				resultSet = statement.executeQuery();
				if (resultSet.isBeforeFirst())
				{
					result = new global::java.util.HashMap();
				}
				while (resultSet.next())
				{
					FormatterDTO formatter = new FormatterDTO();
					formatter.setFormatterClass(resultSet.getString("PROC_CLASE"));
					result.put(resultSet.getString("PROC_ID"), formatter);
				}
			}
			catch (SQLException ex)
			{
				ex.printStackTrace();
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			finally
			{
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
				catch (SQLException ex)
				{
					ex.printStackTrace();
				}
			}
			return result;
		}
	}
}
