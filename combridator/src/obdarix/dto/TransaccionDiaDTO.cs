/*
 * Holds one transaction line as eight strings: producto, cantidad, sumatoria, valor, fecha, hora,
 * estado and idTransaccion. Amounts, date and time stay as text with no format check. The object
 * can be serialized as a Java object and through .NET ISerializable. Both routes go through IKVM's
 * serialization helpers: GetObjectData writes the object into a SerializationInfo, and the
 * protected constructor reads it back.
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
	/// The Implements attribute and the java.io.Serializable interface let Java-side code see this
	/// class as Serializable. [Serializable] plus ISerializable cover the .NET formatters.
	/// </summary>
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[Serializable]
	public class TransaccionDiaDTO : global::java.lang.Object, global::System.Runtime.Serialization.ISerializable, global::java.io.Serializable.__Interface
	{
		// The public constructor starts all eight fields at null. The deserialization constructor
		// below does not run these assignments.
		[LineNumberTable(new byte[]
		{
			159,
			153,
			104,
			103,
			103,
			103,
			103,
			103,
			103,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TransaccionDiaDTO()
		{
			this.producto = null;
			this.cantidad = null;
			this.sumatoria = null;
			this.valor = null;
			this.fecha = null;
			this.hora = null;
			this.estado = null;
			this.idTransaccion = null;
		}

		public virtual void setProducto([In] string producto)
		{
			this.producto = producto;
		}

		public virtual void setCantidad([In] string cantidad)
		{
			this.cantidad = cantidad;
		}

		public virtual void setSumatoria([In] string sumatoria)
		{
			this.sumatoria = sumatoria;
		}

		public virtual void setIdTransaccion([In] string idTransaccion)
		{
			this.idTransaccion = idTransaccion;
		}

		public virtual void setFecha([In] string fecha)
		{
			this.fecha = fecha;
		}

		public virtual void setHora([In] string hora)
		{
			this.hora = hora;
		}

		public virtual void setValor([In] string valor)
		{
			this.valor = valor;
		}

		public virtual void setEstado([In] string estado)
		{
			this.estado = estado;
		}

		public virtual string getIdTransaccion()
		{
			return this.idTransaccion;
		}

		public virtual string getEstado()
		{
			return this.estado;
		}

		public virtual string getFecha()
		{
			return this.fecha;
		}

		public virtual string getHora()
		{
			return this.hora;
		}

		public virtual string getValor()
		{
			return this.valor;
		}

		public virtual string getCantidad()
		{
			return this.cantidad;
		}

		public virtual string getProducto()
		{
			return this.producto;
		}

		public virtual string getSumatoria()
		{
			return this.sumatoria;
		}

		// This implicit conversion lets an instance be passed where a java.io.Serializable is
		// expected, by way of Serializable.Cast. HideFromJava keeps the operator out of the Java
		// view of the class.
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(TransaccionDiaDTO obj)
		{
			return global::java.io.Serializable.Cast(obj);
		}

		// The method is virtual, so a subclass can override what is written. The whole object is
		// handed to writeObject, and the fields go out through it.
		[HideFromJava]
		[SecurityCritical]
		protected virtual void GetObjectData([In] global::System.Runtime.Serialization.SerializationInfo info, [In] global::System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		// This explicit interface member forwards to the protected virtual method, so a formatter
		// calling ISerializable reaches any subclass override.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		// This is the constructor a formatter uses when deserializing. It does not chain to the
		// public constructor, so the field values come only from readObject.
		[HideFromJava]
		protected TransaccionDiaDTO([In] global::System.Runtime.Serialization.SerializationInfo info, [In] global::System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}

		private string producto;

		private string cantidad;

		private string sumatoria;

		private string valor;

		private string fecha;

		private string hora;

		private string estado;

		private string idTransaccion;
	}
}
