/*
 * Converts between date values and fixed digit-string layouts with SimpleDateFormat in the default
 * time zone, and wraps dates as SQL Timestamps. The parsing and formatting helpers catch their
 * exceptions and return null, so callers must check for null. getDate(string) and getDate(Date)
 * share the yyyyMMddHHmm pattern and invert each other to the minute. The Dispositivo methods
 * format the current moment.
 */
namespace com.bridator.util
{
	using global::java.sql;
	using global::java.text;
	using global::java.util;
	using global::System;

	public class TimeFormatter : global::java.lang.Object
	{
		public static global::java.util.Date getDate(string fecha)
		{
			global::java.util.Date date = null;
			try
			{
				SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmm");
				date = format.parse(fecha);
			}
			catch (global::java.lang.Exception e)
			{
				e.printStackTrace();
			}
			return date;
		}

		public static Timestamp convertir(int fecha)
		{
			string text = global::java.lang.Integer.toString(fecha);
			// Expects an eight-digit yyyyMMdd value; shorter input makes Substring throw, and the
			// slash form is parsed in local time by the legacy Date.parse.
			string formatted = text.Substring(0, 4) + "/" + text.Substring(4, 2) + "/" + text.Substring(6, 2);
			long millis = global::java.util.Date.parse(formatted);
			Timestamp timestamp = new Timestamp(millis);
			return timestamp;
		}

		public static Timestamp parseSqlDate(Calendar cal)
		{
			return new Timestamp(cal.getTimeInMillis());
		}

		public static Timestamp parseSqlDate(global::java.util.Date date)
		{
			return new Timestamp(date.getTime());
		}

		public static string getFechaDispositivo()
		{
			string result = null;
			global::java.util.Date now = new global::java.util.Date();
			try
			{
				// Day first, as ddMMyyyy; the hour methods below each read their own now, so
				// separate calls can straddle a minute.
				SimpleDateFormat format = new SimpleDateFormat("ddMMyyyy");
				result = format.format(now);
			}
			catch (global::java.lang.Exception)
			{
			}
			return result;
		}

		public static string getHoraDispositivo()
		{
			string result = null;
			global::java.util.Date now = new global::java.util.Date();
			try
			{
				SimpleDateFormat format = new SimpleDateFormat("HHmmss");
				result = format.format(now);
			}
			catch (global::java.lang.Exception)
			{
			}
			return result;
		}

		public static string getHoraMinDispositivo()
		{
			string result = null;
			global::java.util.Date now = new global::java.util.Date();
			try
			{
				SimpleDateFormat format = new SimpleDateFormat("HHmm");
				result = format.format(now);
			}
			catch (global::java.lang.Exception)
			{
			}
			return result;
		}

		public static global::java.util.Date convertir(string fecha)
		{
			global::java.util.Date date = null;
			try
			{
				// The pattern has no year, so the parsed date falls in 1970, SimpleDateFormat's
				// default.
				SimpleDateFormat format = new SimpleDateFormat("MMddHHmmss");
				date = format.parse(fecha);
			}
			catch (global::java.lang.Exception e)
			{
				e.printStackTrace();
			}
			return date;
		}

		public static string getDate(global::java.util.Date date)
		{
			string result = null;
			try
			{
				SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmm");
				result = format.format(date);
			}
			catch (global::java.lang.Exception e)
			{
				e.printStackTrace();
			}
			return result;
		}

		public static string getDate(Calendar cal)
		{
			string result = null;
			try
			{
				// Goes through the calendar's Date, so the calendar's own time zone is dropped and
				// the default zone is used.
				global::java.util.Date date = cal.getTime();
				SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmm");
				result = format.format(date);
			}
			catch (global::java.lang.Exception e)
			{
				e.printStackTrace();
			}
			return result;
		}
	}
}
