/*
 * Holds two strings for an approved transaction behind plain getters and setters, with no checks
 * or conversion. It can be serialized as a Java object and through .NET ISerializable. Both .NET
 * paths hand the whole object to the Java serialization runtime, so the two fields make up the
 * serialized form.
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
	/// Approval of a transaction. It pairs the transaction id with the approved amount as text.
	/// </summary>
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[Serializable]
	public class AceptacionDTO : global::java.lang.Object, global::System.Runtime.Serialization.ISerializable, global::java.io.Serializable.__Interface
	{
		[LineNumberTable(new byte[]
		{
			159,
			153,
			104,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AceptacionDTO()
		{
			// Both fields start as null, so a getter called before its setter returns null.
			this.idTransaccion = null;
			this.valor = null;
		}

		// Stores the reference as given. Null and empty strings are accepted.
		public virtual void setIdTransaccion([In] string idTransaccion)
		{
			this.idTransaccion = idTransaccion;
		}

		public virtual void setValor([In] string valor)
		{
			this.valor = valor;
		}

		public virtual string getIdTransaccion()
		{
			return this.idTransaccion;
		}

		public virtual string getValor()
		{
			return this.valor;
		}

		// Lets an instance be passed where the Java Serializable type is expected.
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(AceptacionDTO obj)
		{
			return global::java.io.Serializable.Cast(obj);
		}

		// Writes the object through the Java serialization runtime. Renaming or removing
		// idTransaccion or valor changes the serialized form that writer and reader must share.
		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData([In] global::System.Runtime.Serialization.SerializationInfo info, [In] global::System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		// The explicit interface member forwards to the protected virtual overload, so a subclass
		// override is the one .NET serialization calls.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		// The .NET deserializer calls this. The Java runtime fills the fields from info instead of
		// the public constructor setting them to null.
		[HideFromJava]
		protected AceptacionDTO([In] global::System.Runtime.Serialization.SerializationInfo info, [In] global::System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}

		private string idTransaccion;

		private string valor;
	}
}
