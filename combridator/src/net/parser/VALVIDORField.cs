/*
 * Holds one fixed-width text field: the caller stores a raw string with setData, pack renders it
 * to the configured width by format code, and unpack turns the stored string back into an Integer,
 * a trimmed string or a Date. A format code other than the three constants packs to an empty
 * string and unpacks to null.
 */
namespace com.bridator.net.parser
{
	using global::org.jpos.iso;
	using global::System;

	[Obsolete]
	public class VALVIDORField : global::java.lang.Object
	{
		public const int STRING = 1;
		public const int NUMBER = 2;
		public const int DATE = 3;

		/// <summary>
		/// Zero or less makes pack copy data unchanged, with no length check or padding.
		/// </summary>
		internal int size = 0;
		internal string data = null;
		internal int FORMAT = STRING;
		internal string descripcion = "VALVIDOR FIELD";

		public VALVIDORField(int size, int FORMAT)
		{
			this.size = size;
			this.FORMAT = FORMAT;
		}

		public VALVIDORField(int size, string descripcion, int FORMAT)
		{
			this.size = size;
			this.descripcion = descripcion;
			this.FORMAT = FORMAT;
		}

		public virtual void setData(string data)
		{
			this.data = data;
		}

		public static int @sizeof(VALVIDORField field)
		{
			return field.size;
		}

		public virtual string pack()
		{
			global::java.lang.StringBuffer buffer = new global::java.lang.StringBuffer();
			if (size > 0)
			{
				if (data.Length > size)
				{
					throw new global::java.lang.Exception("El dato esta por fuera del rango " + descripcion + " valor " + data);
				}
				switch (FORMAT)
				{
					case NUMBER:
						// For example size 5 and data 42 give 00042, while a STRING of ab with
						// size 4 gives ..ab.
						buffer.append(ISOUtil.zeropad(data, size));
						break;
					case STRING:
						buffer.append(ISOUtil.padleft(data, size, '.'));
						break;
					case DATE:
						buffer.append(data);
						break;
				}
			}
			else
			{
				buffer.append(data);
			}
			return buffer.toString();
		}

		public virtual object unpack()
		{
			object result = null;
			switch (FORMAT)
			{
				case NUMBER:
					result = global::java.lang.Integer.valueOf(global::java.lang.Integer.parseInt(data));
					break;
				case STRING:
					// Trims, then strips the leading dots that pack adds.
					result = ISOUtil.unPadLeft(data.Trim(), '.');
					break;
				case DATE:
					result = global::com.bridator.util.TimeFormatter.getDate(data);
					break;
			}
			return result;
		}
	}
}
