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
			StringTokenizer stringTokenizer = new StringTokenizer(data, caracter);
			string[] array = new string[stringTokenizer.countTokens()];
			int num = 0;
			while (stringTokenizer.hasMoreTokens())
			{
				array[num] = stringTokenizer.nextToken();
				num++;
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
			int length = global::java.lang.String.instancehelper_length(data);
			int num = 0;
			int num2 = 1;
			while (num < length)
			{
				int num3;
				if (num > 0)
				{
					num3 = global::java.lang.String.instancehelper_indexOf(data, caracter, num);
				}
				else
				{
					num3 = global::java.lang.String.instancehelper_indexOf(data, caracter);
				}
				// A delimiter at the very start splits off an empty first field, so ":a" gives
				// ["", "a"].
				if (num3 < 0)
				{
					break;
				}
				num2++;
				// Advances by one char, so caracter is assumed to be a single character. Longer
				// delimiters would leave their remaining characters inside the next field.
				num = num3 + 1;
			}
			string[] array = new string[num2];
			num = 0;
			int num5 = 0;
			while (num <= length)
			{
				int num6;
				if (num > 0)
				{
					num6 = global::java.lang.String.instancehelper_indexOf(data, caracter, num);
				}
				else
				{
					num6 = global::java.lang.String.instancehelper_indexOf(data, caracter);
				}
				// A trailing delimiter gives an empty last field: "a:" gives ["a", ""].
				if (num6 < 0)
				{
					array[num5] = global::java.lang.String.instancehelper_substring(data, num);
					break;
				}
				array[num5] = global::java.lang.String.instancehelper_substring(data, num, num6);
				num5++;
				num = num6 + 1;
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
			StringBuffer stringBuffer = new StringBuffer();
			for (int num = 0; num < data.Length; num++)
			{
				if (num + 1 < data.Length)
				{
					stringBuffer.append(data[num]).append(separador);
				}
				else
				{
					stringBuffer.append(data[num]);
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
