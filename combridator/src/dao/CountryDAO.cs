/*
 * Reads and writes rows of the TRANSACTIONAL.COUNTRY table through a JDBC connection passed in at
 * construction, mapping each row to a CountryDTO with an id, a name and a Y/N state flag. Each
 * write method prepares a parameterized statement, binds values taken from the DTO, executes it
 * and returns true when at least one row was affected. The read methods build DTOs from the result
 * set. Statements are closed in finally blocks, but the connection stays open until close is
 * called; after that the field is null, so any later call fails when it dereferences it.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using com.bridator.dto;
using java.sql;
using java.util;

namespace com.bridator.dao
{
	public class CountryDAO : global::java.lang.Object
	{
		
		/// <summary>
		/// Shared by every method and owned by this object, because close shuts it down.
		/// </summary>
		private Connection con;
		
		[LineNumberTable(new byte[]
		{
			159, 168, 8, 167, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CountryDAO(Connection con)
			: base()
		{
			this.con = con;
		}

		[LineNumberTable(new byte[]
		{
			159, 173, 98, 98, 98, 113, 109, 109,
			123, 103, 100, 98, 102, 98
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool insert(CountryDTO dto)
		{
			bool value = false;
			// Values are bound by position with no column list, so the table's columns must be in
			// the order id, name, state.
			PreparedStatement statement = this.con.prepareStatement("INSERT INTO \"TRANSACTIONAL\".\"COUNTRY\" VALUES(?,?,?)");
			try
			{
				statement.setString(1, dto.getId());
				statement.setString(2, dto.getName());
				// The flag is stored as the text "Y" or "N"; searchById and searchAll read back
				// only "Y" as true.
				statement.setString(3, dto.isState() ? "Y" : "N");
				int rows = statement.executeUpdate();
				// If execution fails, the SQLException leaves the method after finally closes the
				// statement, so false only means that no row was affected.
				if (rows > 0)
				{
					value = true;
				}
			}
			finally
			{
				statement.close();
			}
			return value;
		}

		[LineNumberTable(new byte[]
		{
			159, 189, 98, 98, 98, 113, 109, 109,
			123, 109, 103, 100, 98, 102, 98
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool update(CountryDTO dto)
		{
			bool value = false;
			// The id is bound both as the new value and as the WHERE key, so this method cannot
			// change a country's id; when no row has that id, zero rows change and the result is
			// false.
			PreparedStatement statement = this.con.prepareStatement("UPDATE \"TRANSACTIONAL\".\"COUNTRY\" SET \"COUN_ID\"=?,\"COUN_NAME\"=?,\"COUN_STATE\"=? WHERE \"COUN_ID\"=?");
			try
			{
				statement.setString(1, dto.getId());
				statement.setString(2, dto.getName());
				statement.setString(3, dto.isState() ? "Y" : "N");
				statement.setString(4, dto.getId());
				int rows = statement.executeUpdate();
				if (rows > 0)
				{
					value = true;
				}
			}
			finally
			{
				statement.close();
			}
			return value;
		}

		[LineNumberTable(new byte[]
		{
			14, 98, 98, 98, 113, 109, 103, 100,
			98, 102, 98
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool delete(CountryDTO dto)
		{
			bool value = false;
			// Only the DTO's id is used; its name and state are ignored.
			PreparedStatement statement = this.con.prepareStatement("DELETE FROM \"TRANSACTIONAL\".\"COUNTRY\" WHERE \"COUN_ID\"=?");
			try
			{
				statement.setString(1, dto.getId());
				int rows = statement.executeUpdate();
				if (rows > 0)
				{
					value = true;
				}
			}
			finally
			{
				statement.close();
			}
			return value;
		}

		[LineNumberTable(new byte[]
		{
			28, 98, 98, 98, 113, 104, 103, 104,
			102, 113, 113, 159, 2
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual CountryDTO searchById(string id)
		{
			CountryDTO result = null;
			PreparedStatement statement = this.con.prepareStatement("SELECT * FROM \"TRANSACTIONAL\".\"COUNTRY\" WHERE \"COUN_ID\"=?");
			try
			{
				statement.setString(1, id);
				ResultSet resultSet = statement.executeQuery();
				// At most one row is read; when nothing matches, result stays null and the caller
				// gets null.
				if (resultSet.next())
				{
					result = new CountryDTO();
					result.setId(resultSet.getString("COUN_ID"));
					result.setName(resultSet.getString("COUN_NAME"));
					// The flag is true only when the stored text equals "Y", as insert and update
					// write it.
					result.setState(global::java.lang.String.instancehelper_equals(resultSet.getString("COUN_STATE"), "Y"));
				}
				resultSet.close();
			}
			finally
			{
				statement.close();
			}
			return result;
		}

		[Signature(new string[]
		{
			"()Ljava/util/List<Lcom/bridator/dto/CountryDTO;>;"
		})]
		[LineNumberTable(new byte[]
		{
			44, 98, 98, 98, 98, 113, 103, 104,
			102, 104, 102, 113, 113, 127, 2, 141
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List searchAll()
		{
			ArrayList list = null;
			PreparedStatement statement = this.con.prepareStatement("SELECT * FROM \"TRANSACTIONAL\".\"COUNTRY\"");
			try
			{
				ResultSet resultSet = statement.executeQuery();
				// isBeforeFirst is false for an empty result, so with no rows the list is never
				// created and null is returned instead of an empty list.
				if (resultSet.isBeforeFirst())
				{
					list = new ArrayList();
				}
				while (resultSet.next())
				{
					CountryDTO country = new CountryDTO();
					country.setId(resultSet.getString("COUN_ID"));
					country.setName(resultSet.getString("COUN_NAME"));
					country.setState(global::java.lang.String.instancehelper_equals(resultSet.getString("COUN_STATE"), "Y"));
					list.add(country);
				}
				resultSet.close();
			}
			finally
			{
				statement.close();
			}
			return list;
		}

		[LineNumberTable(new byte[]
		{
			63, 107, 103
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void close()
		{
			// Clearing the field means a later method call fails instead of using a closed
			// connection.
			this.con.close();
			this.con = null;
		}
	}
}
