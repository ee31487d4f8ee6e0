/*
 * Holds one named property as three strings, an id, a name and a value, with get and set pairs
 * that store and return them unchanged. Serialization works as in the other DTOs, with the .NET
 * ISerializable path forwarding to IKVM's Serialization helpers.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

#pragma warning disable 1591

namespace com.bridator.dto
{
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	public class PropertyDTO : global::java.lang.Object, global::System.Runtime.Serialization.ISerializable, global::java.io.Serializable.__Interface
	{
		// All three fields start null, and nothing here forces a value to be set.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 154, 104, 103, 103 })]
		public PropertyDTO()
		{
			this.id = null;
			this.name = null;
			this.value = null;
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getName()
		{
			return this.name;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual string getValue()
		{
			return this.value;
		}

		public virtual void setValue(string value)
		{
			this.value = value;
		}

		// Converts an instance to java.io.Serializable through Serializable.Cast, so it can go
		// where Java serializable types are expected.
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(global::com.bridator.dto.PropertyDTO value)
		{
			return global::java.io.Serializable.Cast(value);
		}

		[System.Security.SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		// Deserialization constructor: readObject restores the fields from info instead of the
		// public constructor's null assignments running.
		[HideFromJava]
		protected PropertyDTO(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		private string id;

		private string name;

		private string value;
	}
}
