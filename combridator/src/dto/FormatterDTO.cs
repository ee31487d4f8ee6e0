/*
 * Holds a formatter record made of an id, a formatter class name and a boolean state, each set and
 * read through plain accessors. It supports .NET ISerializable and is also marked
 * Java-serializable, and both directions hand the whole object to a helper that writes or reads
 * it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace com.bridator.dto
{
	[System.Serializable]
	[ImplementsAttribute(new string[] { "java.io.Serializable" })]
	public class FormatterDTO : global::java.lang.Object, ISerializable, java.io.Serializable.__Interface
	{
		private string id;
		private string formatterClass;
		// Read through isState and false until setState is called.
		private bool state;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 154, 104, 103, 103 })]
		public FormatterDTO()
		{
			id = null;
			formatterClass = null;
			state = false;
		}

		public virtual void setFormatterClass(string formatterClass)
		{
			this.formatterClass = formatterClass;
		}

		public virtual string getFormatterClass()
		{
			return formatterClass;
		}

		public virtual string getId()
		{
			return id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual bool isState()
		{
			return state;
		}

		public virtual void setState(bool state)
		{
			this.state = state;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(43)]
		public override string toString()
		{
			// The text form is only the formatter class name, so it is null until
			// setFormatterClass runs.
			return getFormatterClass();
		}

		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Serialization.writeObject(this, info);
		}

		// This explicit interface member forwards to the protected virtual method, which lets
		// subclasses override how the object is written.
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[HideFromJava]
		protected FormatterDTO(SerializationInfo info, StreamingContext context)
		{
			Serialization.readObject(this, info);
		}
	}
}
