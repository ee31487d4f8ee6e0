/*
 * Records one audit row per ISO 8583 message and hands back a copy of that message. The
 * constructor runs getLog, which lazily opens one static log file shared by all instances, so
 * erouted can write failures there. erouted takes a connection from aCon and inserts field 37 as
 * an integer id, fields 120 and 122 as Base64 text, and the current date. The statement and
 * connection are closed in finally whether or not the insert succeeds.
 */
using com.bridator.connection;
using com.bridator.util;
using IKVM.Attributes;
using IKVM.Runtime;
using org.jpos.iso;
using ikvm.@internal;
using java.io;
using java.lang;
using java.sql;
using java.text;
using java.util.logging;

namespace com.bridator.bigdata.protocol.formatter
{
	[Implements(new string[] { "com.bridator.util.IFormatter" })]
	public class AuditoriaHuellasFormatter : Object, IFormatter
	{
		[LineNumberTable(new byte[]
		{
			0, 232, 44, 231, 85,
			103, 106
		})]
		public AuditoriaHuellasFormatter(VALVIDORConnection aCon)
		{
			this.aCon = aCon;
			// The static field is assigned on every construction, but getLog only opens a file the
			// first time; later instances get the same listener.
			logger = AuditoriaHuellasFormatter.getLog();
		}
    
		[LineNumberTable(new byte[]
		{
			159, 177, 106, 98, 130,
			107, 127, 56, 223, 3,
			226, 61, 97, 106, 166
		})]
		private static LogSocketListener getLog()
		{
			if (AuditoriaHuellasFormatter.logger == null)
			{
				try
				{
					// The name carries minute precision, and the file is opened once per process,
					// so each run writes to a single file.
					SimpleDateFormat simpleDateFormat = new SimpleDateFormat("yyyyMMdd-HHmm");
					PrintStream printStream = new PrintStream(new FileOutputStream(new StringBuilder().append("/var/local/core/logs/VERIFY_").append(ClassLiteral<AuditoriaHuellasFormatter>.Value.getName()).append("_").append(simpleDateFormat.format(new java.util.Date())).append(".log").toString()));
					AuditoriaHuellasFormatter.logger = new LogSocketListener(printStream);
				}
				catch (System.Exception ex)
				{
					Exception exception = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (exception == null)
					{
						throw;
					}
					// When the file can't be opened, a listener without that stream is used and
					// the trace goes to standard error.
					AuditoriaHuellasFormatter.logger = new LogSocketListener();
					exception.printStackTrace();
				}
			}
			return AuditoriaHuellasFormatter.logger;
		}
    
		[LineNumberTable(new byte[]
		{
			7, 108, 98, 98, 98,
			130, 140, 108, 116, 127,
			4, 127, 4, 123, 249,
			74, 99, 102, 99, 186,
			2, 98, 103, 230, 58,
			99, 102, 99, 186, 5,
			98, 135, 233, 48, 98,
			145, 191, 104, 164, 99,
			102, 99, 186, 2, 98,
			103, 238, 53, 98, 223,
			1, 99, 102, 99, 186,
			2, 98, 103, 227, 58,
			99, 102, 99, 186, 2,
			98, 135, 98
		})]
		public virtual ISOMsg erouted(ISOMsg msg)
		{
			// The reply is always this untouched copy of the request, so the sender gets the same
			// answer whether the insert succeeded or failed.
			ISOMsg isomsg = (ISOMsg)msg.clone();
			PreparedStatement preparedStatement = null;
			Connection connection = null;
			try
			{
				connection = this.aCon.getConnection();
				preparedStatement = connection.prepareStatement("insert into auditoria_verify (enrrollment_id, template, imagen, fecha) values(?,?,?,?)");
				// A missing or non-numeric field 37 throws here; the catch below logs it and no
				// row is written.
				preparedStatement.setInt(1, Integer.parseInt(msg.getString(37)));
				// Fields 120 and 122 must hold raw bytes; any other value type fails the cast and
				// ends up in the same catch.
				preparedStatement.setString(2, String.newhelper(org.apache.commons.codec.binary.Base64.encodeBase64((byte[])msg.getValue(120))));
				preparedStatement.setString(3, String.newhelper(org.apache.commons.codec.binary.Base64.encodeBase64((byte[])msg.getValue(122))));
				preparedStatement.setDate(4, new java.sql.Date(new java.util.Date().getTime()));
				preparedStatement.executeUpdate();
			}
			catch (System.Exception ex)
			{
				Exception exception = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				// Throwables that aren't Exceptions are rethrown, after finally has closed the
				// resources.
				if (exception == null)
				{
					throw;
				}
				// Fallback: the stack trace first, then "id:error"; the template and image are not
				// written to the log.
				exception.printStackTrace(AuditoriaHuellasFormatter.logger.getPrintStream());
				try
				{
					// getString can throw ISOException, so a failure while logging is reported
					// through java.util.logging instead.
					AuditoriaHuellasFormatter.logger.log(new StringBuilder().append(msg.getString(37)).append(":").append(exception.toString()).toString());
				}
				catch (ISOException isoException)
				{
					Logger.getLogger(ClassLiteral<AuditoriaHuellasFormatter>.Value.getName()).log(Level.SEVERE, null, isoException);
				}
			}
			finally
			{
				try
				{
					// Both checks are needed because the failure may come before the connection or
					// statement was assigned.
					if (preparedStatement != null)
					{
						preparedStatement.close();
					}
					if (connection != null)
					{
						connection.close();
					}
				}
				catch (SQLException ex)
				{
					ex.printStackTrace();
				}
			}
			return isomsg;
		}
    
		[LineNumberTable(new byte[] { 159, 173, 102 })]
		static AuditoriaHuellasFormatter()
		{
			AuditoriaHuellasFormatter.logger = null;
			AuditoriaHuellasFormatter.prop = ReadPropertiesFile.getInstance();
		}

		private static LogSocketListener logger;

		private VALVIDORConnection aCon;

		internal static ReadPropertiesFile prop;
	}
}
