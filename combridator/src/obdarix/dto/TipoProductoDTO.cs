/*
 * Stores two strings, id and descripcion, with getters and setters and no validation. The Java
 * Serializable path and the .NET ISerializable path both delegate to the Java serialization
 * runtime, so these two fields are the whole serialized state.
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
	/// A product type as an id paired with a description. Both are stored as strings and are
	/// serializable for transfer.
	/// </summary>
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[Serializable]
	public class TipoProductoDTO : global::java.lang.Object, global::System.Runtime.Serialization.ISerializable, global::java.io.Serializable.__Interface
	{
		[LineNumberTable(new byte[]
		{
			159,
			153,
			136,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TipoProductoDTO()
		{
			// Both fields start as null, so a getter called before its setter returns null.
			this.id = null;
			this.descripcion = null;
		}

		// Stores the reference as given. Null and empty strings are accepted, and nothing checks
		// that the id is unique.
		public virtual void setId([In] string id)
		{
			this.id = id;
		}

		public virtual void setDescripcion([In] string descripcion)
		{
			this.descripcion = descripcion;
		}

		public virtual string getDescripcion()
		{
			return this.descripcion;
		}

		public virtual string getId()
		{
			return this.id;
		}

		// Allows implicit conversion to the Java Serializable type where Java APIs expect one.
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(TipoProductoDTO obj)
		{
			return global::java.io.Serializable.Cast(obj);
		}

		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData([In] global::System.Runtime.Serialization.SerializationInfo info, [In] global::System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		// Forwards the explicit interface call to the protected virtual method, so a subclass can
		// override what gets written.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		// This is the deserialization constructor. The fields come from info through the Java
		// runtime, so the null defaults of the public constructor are never applied.
		[HideFromJava]
		protected TipoProductoDTO([In] global::System.Runtime.Serialization.SerializationInfo info, [In] global::System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}

		private string id;

		private string descripcion;
	}
}
