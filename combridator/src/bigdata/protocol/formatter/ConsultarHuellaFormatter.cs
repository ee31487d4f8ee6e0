/*
 * Answers a lookup by reading the enrrollment_text row whose id is field 37 of the request, and
 * returns a copy of the request as the response. On a match, the response carries code 00 in field
 * 39, the four template and image columns in fields 120 to 123, and the documento column in field
 * 63. The id is the zero-padded key that SaveFormatter returns after an insert. Each call takes
 * its own connection from the shared VALVIDORConnection and closes it before returning. Failures
 * are printed and answered with code 99 instead of being thrown.
 */
using System;
using java.io;
using java.text;
using java.sql;
using com.bridator.bigdata.protocol;
using com.bridator.connection;
using com.bridator.util;
using org.jpos.iso;

namespace com.bridator.bigdata.protocol.formatter
{
	public class ConsultarHuellaFormatter : global::java.lang.Object, IFormatter
	{
		private static LogSocketListener logger;

		private VALVIDORConnection aCon;

		internal static ReadPropertiesFile prop;

		static ConsultarHuellaFormatter()
		{
			ConsultarHuellaFormatter.logger = null;
			ConsultarHuellaFormatter.prop = ReadPropertiesFile.getInstance();
		}

		public ConsultarHuellaFormatter(VALVIDORConnection aCon)
		{
			this.aCon = aCon;
		}

		private static LogSocketListener getLog()
		{
			if (ConsultarHuellaFormatter.logger == null)
			{
				try
				{
					SimpleDateFormat simpleDateFormat = new SimpleDateFormat("yyyyMMdd-HHmm");
					ConsultarHuellaFormatter.logger = new LogSocketListener(new PrintStream(new FileOutputStream("/var/local/core/logs/VERIFY_" + typeof(ConsultarHuellaFormatter).FullName + "_" + simpleDateFormat.format(new global::java.util.Date()) + ".log")));
				}
				catch (global::java.lang.Exception ex)
				{
					ConsultarHuellaFormatter.logger = new LogSocketListener();
					ex.printStackTrace();
				}
			}
			return ConsultarHuellaFormatter.logger;
		}

		public virtual ISOMsg erouted(ISOMsg msg)
		{
			// Cloning leaves the caller's request unchanged, and the response starts with all of
			// its fields.
			ISOMsg isomsg = (ISOMsg)msg.clone();
			PreparedStatement preparedStatement = null;
			ResultSet resultSet = null;
			Connection connection = null;
			try
			{
				// The MTI is switched before any database work, so error responses also go out as
				// responses.
				isomsg.setResponseMTI();
				connection = this.aCon.getConnection();
				preparedStatement = connection.prepareStatement("select * from enrrollment_text where id=?");
				// Field 37 must parse as an int; the zero padding added on save parses fine,
				// "000000000042" gives 42. Non-numeric text throws and is answered with code 99.
				preparedStatement.setInt(1, global::java.lang.Integer.parseInt(msg.getString(37)));
				resultSet = preparedStatement.executeQuery();
				// Only the first matching row is read.
				if (resultSet.next())
				{
					isomsg.set(new ISOField(39, "00"));
					isomsg.set(new ISOField(120, resultSet.getString("template_indice_der")));
					isomsg.set(new ISOField(121, resultSet.getString("template_indice_izq")));
					isomsg.set(new ISOField(122, resultSet.getString("imagen_indice_der")));
					isomsg.set(new ISOField(123, resultSet.getString("imagen_indice_izq")));
					isomsg.set(new ISOField(63, resultSet.getString("documento")));
				}
				else
				{
					isomsg.set(new ISOField(39, "99"));
					isomsg.set(new ISOField(63, "ERROR- NO SE ENCONTRO REGISTRO"));
				}
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
				// Only field 39 changes here, so field 63 keeps whatever the request carried, or a
				// value set before the failure.
				isomsg.set(new ISOField(39, "99"));
			}
			finally
			{
				try
				{
					// Each resource is null-checked because the failure may have happened before
					// it was assigned.
					if (resultSet != null)
					{
						resultSet.close();
					}
					if (preparedStatement != null)
					{
						preparedStatement.close();
					}
					if (connection != null)
					{
						connection.close();
					}
				}
				catch (SQLException sqlException)
				{
					sqlException.printStackTrace();
				}
			}
			return isomsg;
		}
	}
}
