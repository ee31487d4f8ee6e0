/*
 * Holds the connection settings of one provider server. The DAO fills it row by row through the
 * setters, and callers read it through the getters. It is marked serializable for both Java and
 * .NET, and the .NET path hands the field state to IKVM's serialization helper in both directions.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using ikvm.@internal;
using java.io;
using IKVM.Attributes;

namespace com.bridator.dto
{
	[Implements(new string[] { "java.io.Serializable" })]
	[System.Serializable]
	public class ProviderDTO : java.lang.Object, ISerializable, Serializable.__Interface
	{
		private int id;

		private string servidor;

		private int puerto;

		private string classChannel;

		private string logger;

		private int timeOut;

		private string clave;

		private string usuario;

		private bool preaprobar;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 154, 104, 103, 103, 103, 103, 103, 103, 103,
			103
		})]
		public ProviderDTO()
		{
			// These are the same values the runtime would give by default, so a DTO that is only
			// constructed reports id, port and timeout as 0 and its strings as null.
			id = 0;
			servidor = null;
			puerto = 0;
			classChannel = null;
			logger = null;
			timeOut = 0;
			clave = null;
			usuario = null;
			preaprobar = false;
		}

		public virtual void setId(int id)
		{
			this.id = id;
		}

		public virtual void setClassChannel(string classChannel)
		{
			this.classChannel = classChannel;
		}

		public virtual void setPuerto(int puerto)
		{
			this.puerto = puerto;
		}

		public virtual void setServidor(string servidor)
		{
			this.servidor = servidor;
		}

		public virtual void setTimeOut(int timeOut)
		{
			this.timeOut = timeOut;
		}

		public virtual void setLogger(string logger)
		{
			this.logger = logger;
		}

		public virtual void setUsuario(string usuario)
		{
			this.usuario = usuario;
		}

		public virtual void setClave(string clave)
		{
			this.clave = clave;
		}

		public virtual string getClassChannel()
		{
			return classChannel;
		}

		public virtual string getClave()
		{
			return clave;
		}

		public virtual int getId()
		{
			return id;
		}

		public virtual string getLogger()
		{
			return logger;
		}

		public virtual int getPuerto()
		{
			return puerto;
		}

		public virtual string getServidor()
		{
			return servidor;
		}

		public virtual int getTimeOut()
		{
			return timeOut;
		}

		public virtual string getUsuario()
		{
			return usuario;
		}

		[LineNumberTable((ushort)88)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Only the channel class is returned, so logging a DTO shows that value alone, or
			// "null" when it was never set.
			return getClassChannel();
		}

		[HideFromJava]
		public static implicit operator Serializable(ProviderDTO value)
		{
			// The implicit conversion lets a ProviderDTO be passed wherever the Java Serializable
			// interface type is expected.
			return global::java.io.Serializable.Cast(value);
		}

		[HideFromJava]
		[SecurityCritical]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Writes the field state through IKVM's Java serialization bridge, so the format
			// follows Java serialization rules rather than .NET member names.
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The explicit interface member forwards to the protected virtual one, so subclasses
			// can override serialization.
			GetObjectData(info, context);
		}

		[HideFromJava]
		protected ProviderDTO(SerializationInfo info, StreamingContext context)
		{
			// Restores the state written by GetObjectData, so the two must stay in step when
			// fields change.
			Serialization.readObject(this, info);
		}
	}
}
