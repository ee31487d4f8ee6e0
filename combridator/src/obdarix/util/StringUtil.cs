/*
 * Splits delimited text into arrays of fields and joins arrays back into one string. separar drops
 * empty fields, while separarComplex keeps them: it counts delimiters in a first pass to size the
 * array, then cuts substrings in a second pass that repeats the same search. unir puts a separator
 * between elements, and main prints one sample conversion.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using IKVM.Attributes;
using java.util;
using java.lang;

#pragma warning disable 1591

namespace com.bridator.obdarix.util
{
	/// <summary>
	/// Helpers for splitting and joining delimited text.
	/// </summary>
	public class StringUtil : global::java.lang.Object
	{
		[LineNumberTable(new byte[]
		{
			159,
			166,
			104,
			108,
			98,
			106,
			41,
			230,
			73
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] separar([In] string data, [In] string caracter)
		{
			// StringTokenizer treats every character of caracter as a delimiter and skips empty
			// fields, so "a||b" with "|" gives ["a","b"]; countTokens sizes the array before the
			// loop fills it.
			StringTokenizer stringTokenizer = new StringTokenizer(data, caracter);
			string[] array = new string[stringTokenizer.countTokens()];
			int i = 0;
			while (stringTokenizer.hasMoreTokens())
			{
				array[i] = stringTokenizer.nextToken();
				i++;
			}
			return array;
		}

		[LineNumberTable(new byte[]
		{
			159,
			182,
			98,
			103,
			98,
			98,
			98,
			98,
			100,
			100,
			139,
			136,
			100,
			100,
			230,
			69,
			104,
			98,
			99,
			100,
			100,
			139,
			136,
			100,
			109,
			102,
			134,
			108,
			162
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] separarComplex([In] string data, [In] string caracter)
		{
			// The first pass sizes the array at one more than the number of delimiters found, so
			// "a:b:c" with ":" gives cant 3 and then ["a","b","c"], and an empty data gives [""].
			int length = global::java.lang.String.instancehelper_length(data);
			int i = 0;
			int cant = 1;
			while (i < length)
			{
				int temp;
				if (i > 0)
				{
					temp = global::java.lang.String.instancehelper_indexOf(data, caracter, i);
				}
				else
				{
					temp = global::java.lang.String.instancehelper_indexOf(data, caracter);
				}
				// A delimiter at the very start splits off an empty first field, so ":a" gives
				// ["", "a"].
				if (temp < 0)
				{
					break;
				}
				cant++;
				// Advances by one char, so caracter is assumed to be a single character. Longer
				// delimiters would leave their remaining characters inside the next field.
				i = temp + 1;
			}
			string[] array = new string[cant];
			i = 0;
			int part = 0;
			// After a trailing delimiter, i equals length here, and the <= lets that last empty
			// field still be stored.
			while (i <= length)
			{
				int temp;
				if (i > 0)
				{
					temp = global::java.lang.String.instancehelper_indexOf(data, caracter, i);
				}
				else
				{
					temp = global::java.lang.String.instancehelper_indexOf(data, caracter);
				}
				// A trailing delimiter gives an empty last field: "a:" gives ["a", ""].
				if (temp < 0)
				{
					array[part] = global::java.lang.String.instancehelper_substring(data, i);
					break;
				}
				array[part] = global::java.lang.String.instancehelper_substring(data, i, temp);
				part++;
				i = temp + 1;
			}
			return array;
		}

		[LineNumberTable(new byte[]
		{
			37,
			102,
			103,
			103,
			146,
			234,
			60,
			230,
			71
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string unir([In] string[] data, [In] string separador)
		{
			// The separator goes only between elements, so a one-element array gives that element
			// alone and an empty array gives "".
			StringBuffer stringBuffer = new StringBuffer();
			for (int i = 0; i < data.Length; i++)
			{
				if (i + 1 < data.Length)
				{
					stringBuffer.append(data[i]).append(separador);
				}
				else
				{
					stringBuffer.append(data[i]);
				}
			}
			return stringBuffer.toString();
		}

		[LineNumberTable(new byte[]
		{
			49,
			102,
			98,
			110,
			159,
			29,
			130,
			107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void main([In] string[] args)
		{
			// Only the first dot is removed, so "10000.35" prints "1000035". A dot at index 0
			// fails the > 0 test, and the text is then printed unchanged.
			string text = "10000.35";
			string result;
			if (global::java.lang.String.instancehelper_indexOf(text, ".") > 0)
			{
				result = new global::java.lang.StringBuilder().append(global::java.lang.String.instancehelper_substring(text, 0, global::java.lang.String.instancehelper_indexOf(text, "."))).append(global::java.lang.String.instancehelper_substring(text, global::java.lang.String.instancehelper_indexOf(text, ".") + 1)).toString();
			}
			else
			{
				result = text;
			}
			global::java.lang.System.@out.println(result);
		}

		[LineNumberTable(new byte[]
		{
			159,
			162,
			102
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StringUtil()
		{
		}

		private int contarTokens(string s, string delimitadores)
		{
			int result = 0;
			return result;
		}
	}
}
