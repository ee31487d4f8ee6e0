/*
 * Stores an enrollment by turning the four binary fields 120 to 123 of the request into Base64
 * text. It inserts them, with field 63 as documento and the current date, as a new
 * enrrollment_text row. The response is a copy of the request without those four fields. It
 * carries the generated row id in field 37 and code 00, or code 99 with a message in field 63 when
 * nothing was inserted or any step failed. The constructor opens the static log that erouted
 * writes to, so erouted relies on an instance having been built.
 */
using System;
using System.Text;
using java.io;
using java.text;
using java.util.logging;
using java.sql;
using com.bridator.bigdata.protocol;
using com.bridator.connection;
using com.bridator.util;
using org.apache.commons.codec.binary;
using org.jpos.iso;

namespace com.bridator.bigdata.protocol.formatter
{
	public class SaveFormatter : global::java.lang.Object, IFormatter
	{
		private const int RETURN_GENERATED_KEYS = 1;

		internal VALVIDORConnection aCon;

		private static LogSocketListener logger;

		internal static ReadPropertiesFile prop;

		static SaveFormatter()
		{
			SaveFormatter.logger = null;
			SaveFormatter.prop = ReadPropertiesFile.getInstance();
		}

		public SaveFormatter(VALVIDORConnection aCon)
		{
			this.aCon = aCon;
			// The logger is static and shared, so the file is opened only by the first instance
			// and later instances reuse it.
			SaveFormatter.logger = SaveFormatter.getLog();
		}

		private static LogSocketListener getLog()
		{
			if (SaveFormatter.logger == null)
			{
				try
				{
					SimpleDateFormat simpleDateFormat = new SimpleDateFormat("yyyyMMdd-HHmm");
					// The name carries a minute-resolution stamp, such as yyyyMMdd-HHmm, taken
					// when the log is first opened.
					SaveFormatter.logger = new LogSocketListener(new PrintStream(new FileOutputStream("/var/local/core/logs/VERIFY_" + typeof(SaveFormatter).FullName + "_" + simpleDateFormat.format(new global::java.util.Date()) + ".log")));
				}
				catch (global::java.lang.Exception ex)
				{
					// If the file cannot be opened, a default listener is used so that later log
					// calls still have a target.
					SaveFormatter.logger = new LogSocketListener();
					ex.printStackTrace();
				}
			}
			return SaveFormatter.logger;
		}

		public virtual ISOMsg erouted(ISOMsg msg)
		{
			// The response is built on a clone so the original request keeps fields 120 to 123 for
			// the insert.
			ISOMsg isomsg = (ISOMsg)msg.clone();
			Connection connection = null;
			PreparedStatement preparedStatement = null;
			try
			{
				isomsg.setResponseMTI();
				// Dropping the binary fields keeps the response from echoing the large template
				// and image data.
				isomsg.unset(120);
				isomsg.unset(121);
				isomsg.unset(122);
				isomsg.unset(123);
				connection = this.aCon.getConnection();
				preparedStatement = connection.prepareStatement("insert into enrrollment_text (template_indice_der, template_indice_izq, imagen_indice_der, imagen_indice_izq, documento, fecha_creacion) values(?,?,?,?,?,?)", SaveFormatter.RETURN_GENERATED_KEYS);
				// Each field must hold a byte array; otherwise the cast throws and the response
				// gets code 99. The Base64 output is pure ASCII, so decoding it as ASCII yields
				// the same text.
				preparedStatement.setString(1, Encoding.ASCII.GetString(Base64.encodeBase64((byte[])msg.getValue(120))));
				preparedStatement.setString(2, Encoding.ASCII.GetString(Base64.encodeBase64((byte[])msg.getValue(121))));
				preparedStatement.setString(3, Encoding.ASCII.GetString(Base64.encodeBase64((byte[])msg.getValue(122))));
				preparedStatement.setString(4, Encoding.ASCII.GetString(Base64.encodeBase64((byte[])msg.getValue(123))));
				preparedStatement.setString(5, msg.getString(63));
				preparedStatement.setDate(6, new global::java.sql.Date(new global::java.util.Date().getTime()));
				int rows = preparedStatement.executeUpdate();
				if (rows > 0)
				{
					ResultSet generatedKeys = preparedStatement.getGeneratedKeys();
					generatedKeys.next();
					// Only the first generated key is read, padded to 12 digits: key 42 becomes
					// "000000000042".
					isomsg.set(new ISOField(37, ISOUtil.zeropad(global::java.lang.Integer.toString(generatedKeys.getInt(1)), 12)));
					isomsg.set(new ISOField(39, "00"));
				}
				else
				{
					isomsg.set(new ISOField(39, "99"));
					isomsg.set(new ISOField(63, "NO SE PUDO GUARDAR "));
					SaveFormatter.logger.log("NO SE PUDO GUARDAR ");
				}
			}
			catch (global::System.Exception ex)
			{
				// On any failure the response carries code 99, as when nothing was inserted.
				global::java.lang.Throwable.instancehelper_printStackTrace(ex, SaveFormatter.logger.getPrintStream());
				// Setting ISO fields can itself throw ISOException, hence the nested try.
				try
				{
					isomsg.set(new ISOField(39, "99"));
					isomsg.set(new ISOField(63, "NO SE PUDO GUARDAR "));
					SaveFormatter.logger.log("NO SE PUDO GUARDAR ");
				}
				catch (ISOException isoException)
				{
					isoException.printStackTrace(SaveFormatter.logger.getPrintStream());
				}
			}
			finally
			{
				try
				{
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
					// Close failures go to java.util.logging, not to the file log.
					global::java.util.logging.Logger.getLogger(typeof(SaveFormatter).FullName).log(Level.SEVERE, null, sqlException);
				}
			}
			return isomsg;
		}
	}
}
