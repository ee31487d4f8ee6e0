using System;
using java.lang;
using java.util;

namespace com.bridator.util
{
	public class StringUtil : java.lang.Object
	{

		/*
		 * Separa segun el caracter indicado considerando si y solo si se repite un caracter
		 */
		public static string[] separarComplex(string data, string caracter)
		{
			int L = data.Length;
			int i = 0;
			int cant = 1;
			int temp;
			while (i < L)
			{
				if (i > 0)
				{
					temp = data.IndexOf(caracter, i, StringComparison.Ordinal);
				}
				else
				{
					temp = data.IndexOf(caracter, StringComparison.Ordinal);
				}

				// Each separator found adds one slot; the second loop fills the slots in the same
				// order.
				if (temp >= 0)
				{
					cant++;
					i = temp + 1;
				}
				else
				{
					break;
				}

			}

			string[] partes = new string[cant];
			i = 0;
			int part = 0;
			while (i < L)
			{

				if (i > 0)
				{
					temp = data.IndexOf(caracter, i, StringComparison.Ordinal);
				}
				else
				{
					temp = data.IndexOf(caracter, StringComparison.Ordinal);
				}

				// Empty fields between adjacent separators are kept, for example
				// "009|500|123||05331496|1" gives 6 parts with an empty fourth.
				if (temp >= 0)
				{
					partes[part] = data.Substring(i, temp - i);
					part++;
					i = temp + 1;
				}
				else
				{
					break;
				}


			}
			// A trailing separator leaves an empty last part, so "810|100|" yields
			// {"810","100",""}.
			if (i <= L)
			{
				partes[part] = data.Substring(i);
			}
			return partes;
		}


		/*
		 * Recibe un arreglo de string y los une segun el separador
		 */
		public static string unir(string[] data, string separador)
		{
			StringBuffer str = new StringBuffer();
			for (int i = 0; i < data.Length; i++)
			{
				if (i + 1 < data.Length)
				{
					str.append(data[i]).append(separador);
				}
				else
				{
					str.append(data[i]);
				}
			}
			return str.toString();
		}


		/// <summary>
		/// StringTokenizer drops empty fields and treats every character of caracter as a
		/// delimiter, unlike separarComplex.
		/// </summary>
		public static string[] separar(string data, string caracter)
		{

			StringTokenizer st = new StringTokenizer(data,caracter);
			string[] dataArray = new string[st.countTokens()];

			int i=0;
			while (st.hasMoreTokens())
			{
				string tmpStr = st.nextToken();
				dataArray[i]=tmpStr;
				i++;
			}
			return dataArray;
		}

		private int contarTokens(string data, string caracter)
		{
			int contador=0;
			return contador;
		}

		public static void main(string[] args)
		{

			string data = "009|500|123||05331496|1";

			string[] partes = StringUtil.separarComplex(data,"|");
			for (int i = 0; i < partes.Length; i++)
			{
				java.lang.System.@out.println("---> [ " +partes[i]+" ]");
			}

			string d = StringUtil.unir(partes,"|");

			java.lang.System.@out.println(" >>> " + d);

		}
	}


}
