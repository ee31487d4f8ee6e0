/*
 * Holds six strings for one agreement payment: nombre, fecha, iac, ref1, ref2 and valor. Every
 * setter stores its argument unchanged except setFecha. setFecha parses a year-month-day string
 * and stores it reordered as day-month-year; when the input cannot be parsed, the previous value
 * is kept. For both Java and .NET, serialization goes through the Java serialization runtime and
 * copies the stored fields directly.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using IKVM.Attributes;
using System;

#pragma warning disable 1591

namespace com.bridator.obdarix.dto
{
	/// <summary>
	/// Bill payment under an agreement. It reformats the date on input and keeps the other values
	/// as given.
	/// </summary>
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[Serializable]
	public class ConvenioDTO : global::java.lang.Object, global::System.Runtime.Serialization.ISerializable, global::java.io.Serializable.__Interface
	{
		// All six fields stay null until their setters run.
		[LineNumberTable(13)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConvenioDTO()
		{
		}

		public virtual void setIac([In] string iac)
		{
			this.iac = iac;
		}

		public virtual void setRef1([In] string ref1)
		{
			this.ref1 = ref1;
		}

		public virtual void setRef2([In] string ref2)
		{
			this.ref2 = ref2;
		}

		public virtual void setValor([In] string valor)
		{
			this.valor = valor;
		}

		[LineNumberTable(new byte[]
		{
			159,
			177,
			107,
			139,
			159,
			9,
			34,
			129
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setFecha([In] string fecha)
		{
			// Both formatters are created on each call, so no formatter state is shared between
			// calls or threads.
			global::java.text.SimpleDateFormat simpleDateFormat = new global::java.text.SimpleDateFormat("ddMMyyyy");
			// The argument is read in year, month, day order with no separators.
			global::java.text.SimpleDateFormat simpleDateFormat2 = new global::java.text.SimpleDateFormat("yyyyMMdd");
			try
			{
				// Parsing and then formatting reorders the fields, so input in yyyyMMdd order
				// comes out in ddMMyyyy order. SimpleDateFormat is lenient by default, so an
				// out-of-range month or day rolls over into a later date instead of failing.
				this.fecha = simpleDateFormat.format(simpleDateFormat2.parse(fecha));
			}
			catch (global::System.Exception ex)
			{
				// Java exceptions such as a ParseException are swallowed, leaving fecha as it was,
				// which is null if never set. Non-Java exceptions are rethrown.
				if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.Unused) == null)
				{
					// Rethrows with the original stack trace intact.
					throw;
				}
			}
		}

		public virtual string getNombre()
		{
			return this.nombre;
		}

		public virtual void setNombre([In] string nombre)
		{
			this.nombre = nombre;
		}

		// Returns the day-month-year form built by setFecha, not the string passed in, or null if
		// no parse has succeeded.
		public virtual string getFecha()
		{
			return this.fecha;
		}

		public virtual string getIac()
		{
			return this.iac;
		}

		public virtual string getRef1()
		{
			return this.ref1;
		}

		public virtual string getRef2()
		{
			return this.ref2;
		}

		public virtual string getValor()
		{
			return this.valor;
		}

		[HideFromJava]
		public static implicit operator global::java.io.Serializable(ConvenioDTO obj)
		{
			return global::java.io.Serializable.Cast(obj);
		}

		[HideFromJava]
		[SecurityCritical]
		protected virtual void GetObjectData([In] global::System.Runtime.Serialization.SerializationInfo info, [In] global::System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		// Deserializing restores fecha exactly as it was stored, without passing it through
		// setFecha again.
		[HideFromJava]
		protected ConvenioDTO([In] global::System.Runtime.Serialization.SerializationInfo info, [In] global::System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}

		private string nombre;

		private string fecha;

		private string iac;

		private string ref1;

		private string ref2;

		private string valor;
	}
}
