/*
 * Converts between strings, bytes and hexadecimal text, and between Unicode text and an ASCII form
 * that writes non-ASCII characters as backslash-u escapes. hexToByte and byteToHex are the core
 * pair. unicodeToHexString and hexStringToUnicode wrap them around Java's length-prefixed modified
 * UTF-8, so their hex only round-trips through each other. The class also reads a Base64 input
 * stream into a string and builds a lowercase MD5 hex digest; all members are static and share
 * only the two lookup tables.
 */
namespace com.bridator.util
{
	using global::com.lowagie.text.pdf.codec;
	using global::java.io;
	using global::java.lang;
	using global::java.security;

	public class StringConverter : global::java.lang.Object
	{
		private static readonly char[] HEXCHAR = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f' };

		/// <summary>
		/// Lowercase digits sit at 0-15 and uppercase A-F at 26-31, so masking an index with 15
		/// maps both cases to one value: F is at 31, and 31 &amp; 15 is 15.
		/// </summary>
		private const string HEXINDEX = "0123456789abcdef          ABCDEF";

		public static byte[] hexToByte(string s)
		{
			// Each byte takes two characters; an odd trailing character is ignored.
			int length = s.Length / 2;
			byte[] result = new byte[length];
			int pos = 0;
			for (int i = 0; i < length; i++)
			{
				int value = (HEXINDEX.IndexOf(s[pos++]) & 15) << 4;
				value += HEXINDEX.IndexOf(s[pos++]) & 15;
				result[i] = (byte)value;
			}
			return result;
		}

		internal static string byteToHex(byte[] b)
		{
			int length = b.Length;
			StringBuffer buffer = new StringBuffer();
			for (int i = 0; i < length; i++)
			{
				int value = b[i];
				buffer.append(HEXCHAR[value >> 4 & 15]);
				buffer.append(HEXCHAR[value & 15]);
			}
			return buffer.toString();
		}

		public static void main(string[] args)
		{
			byte[] bytes = hexToByte("303134");
			global::java.lang.System.@out.println(global::System.Text.Encoding.Default.GetString(bytes));
		}

		internal static string unicodeToHexString(string s)
		{
			ByteArrayOutputStream bytes = new ByteArrayOutputStream();
			DataOutputStream output = new DataOutputStream(bytes);
			try
			{
				// writeUTF puts a two-byte length before the encoded bytes, and readUTF in
				// hexStringToUnicode needs it to read them back.
				output.writeUTF(s);
				output.close();
				bytes.close();
			}
			catch (IOException)
			{
				return null;
			}
			return byteToHex(bytes.toByteArray());
		}

		public static string hexStringToUnicode(string s)
		{
			byte[] bytes = hexToByte(s);
			ByteArrayInputStream input = new ByteArrayInputStream(bytes);
			DataInputStream data = new DataInputStream(input);
			try
			{
				return data.readUTF();
			}
			catch (IOException)
			{
				return null;
			}
		}

		public static string unicodeToAscii(string s)
		{
			if (s == null || s.Equals(""))
			{
				return s;
			}
			int length = s.Length;
			StringBuffer buffer = new StringBuffer(length);
			for (int i = 0; i < length; i++)
			{
				char c = s[i];
				if (c == '\\')
				{
					// A literal backslash before u is written as the escape of a backslash, so
					// asciiToUnicode won't read the original text as an escape.
					if (i < length - 1 && s[i + 1] == 'u')
					{
						buffer.append(c);
						buffer.append("u005c");
					}
					else
					{
						buffer.append(c);
					}
				}
				else if (c >= ' ' && c <= 127)
				{
					buffer.append(c);
				}
				else
				{
					buffer.append("\\u");
					buffer.append(HEXCHAR[c >> 12 & 15]);
					buffer.append(HEXCHAR[c >> 8 & 15]);
					buffer.append(HEXCHAR[c >> 4 & 15]);
					buffer.append(HEXCHAR[c & 15]);
				}
			}
			return buffer.toString();
		}

		public static string asciiToUnicode(string s)
		{
			if (s == null || s.IndexOf("\\u", global::System.StringComparison.Ordinal) == -1)
			{
				return s;
			}
			int length = s.Length;
			char[] chars = new char[length];
			int count = 0;
			for (int i = 0; i < length; i++)
			{
				char c = s[i];
				if (c != '\\' || i == length - 1)
				{
					chars[count++] = c;
				}
				else
				{
					c = s[++i];
					// A backslash not followed by u, or followed by u as the final character, is
					// kept along with that character.
					if (c != 'u' || i == length - 1)
					{
						chars[count++] = '\\';
						chars[count++] = c;
					}
					else
					{
						// Reads the four hex digits after u, high nibble first; four characters
						// must remain or indexing throws.
						int value = (HEXINDEX.IndexOf(s[++i]) & 15) << 12;
						value += (HEXINDEX.IndexOf(s[++i]) & 15) << 8;
						value += (HEXINDEX.IndexOf(s[++i]) & 15) << 4;
						value += HEXINDEX.IndexOf(s[++i]) & 15;
						chars[count++] = (char)value;
					}
				}
			}
			return new string(chars, 0, count);
		}

		public static string InputStreamToString(Base64.InputStream input)
		{
			InputStreamReader reader = new InputStreamReader(input);
			StringWriter writer = new StringWriter();
			int bufferSize = 8192;
			char[] buffer = new char[bufferSize];
			try
			{
				int read;
				while ((read = reader.read(buffer, 0, bufferSize)) != -1)
				{
					writer.write(buffer, 0, read);
				}
				writer.close();
			}
			catch (IOException e)
			{
				// A failed read gives null, not the part read so far.
				e.printStackTrace();
				return null;
			}
			return writer.toString();
		}

		public static string md5(string data)
		{
			byte[] bytes = global::System.Text.Encoding.Default.GetBytes(data);
			StringBuffer buffer = null;
			try
			{
				MessageDigest digest = MessageDigest.getInstance("MD5");
				digest.reset();
				digest.update(bytes);
				byte[] hash = digest.digest();
				buffer = new StringBuffer();
				for (int i = 0; i < hash.Length; i++)
				{
					// Masking with 255 gives the byte's unsigned value, and one-digit results get
					// a leading zero so every byte yields two characters.
					string hex = Integer.toHexString(255 & hash[i]);
					if (hex.Length == 1)
					{
						buffer.append('0');
					}
					buffer.append(hex);
				}
			}
			catch (global::java.lang.Exception e)
			{
				e.printStackTrace();
			}
			return buffer.toString();
		}
	}
}
