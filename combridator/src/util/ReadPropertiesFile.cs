/*
 * Loads settings from the file once, on the first getInstance call, into a static map shared by
 * all callers. getProperty reads that map without loading it, so every key gives null until
 * getInstance has run. Both methods lock the same map, so a read cannot see a load half done.
 */
using java.io;
using java.util;

namespace com.bridator.util
{
	/// <summary>
	/// The settings file, a Java properties file named by the system property config.file,
	/// loaded once by getInstance; getProperty returns a key's value, or null when it is absent.
	/// </summary>
	public class ReadPropertiesFile : java.lang.Object
	{
		private static ReadPropertiesFile instance;
		private static readonly HashMap properties = new HashMap();

		private ReadPropertiesFile()
		{
			string file = java.lang.System.getProperty("config.file");
			try
			{
				foreach (string raw in global::System.IO.File.ReadAllLines(file))
				{
					string line = java.lang.String.instancehelper_trim(raw);
					if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("!"))
					{
						continue;
					}
					// The first '=' or ':' splits the line, so "a=b:c" gives key a and value
					// "b:c"; a later line with the same key replaces the earlier value.
					int separator = line.IndexOfAny(new[] { '=', ':' });
					if (separator < 0)
					{
						properties.put(line, "");
						continue;
					}
					properties.put(java.lang.String.instancehelper_trim(line.Substring(0, separator)), line.Substring(separator + 1).TrimStart());
				}
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.ArgumentException || e is global::System.UnauthorizedAccessException)
			{
				// A null, missing or unreadable file is only printed to standard error; the
				// instance is still created, with an empty map.
				new IOException(new java.lang.StringBuilder().append("config.file = ").append(file).append(" : ").append(e.Message).toString()).printStackTrace();
			}
		}

		public static ReadPropertiesFile getInstance()
		{
			lock (properties)
			{
				if (instance == null)
				{
					instance = new ReadPropertiesFile();
				}
				return instance;
			}
		}

		public static string getProperty(string key)
		{
			lock (properties)
			{
				return (string)properties.get(key);
			}
		}
	}
}
