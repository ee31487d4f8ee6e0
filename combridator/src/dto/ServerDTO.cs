/*
 * Carries the settings of one server: identifiers and a description, a port, a boolean state, an
 * integer tipo, a logger name, three class names held as strings, a raw tpdu byte array and a map
 * of properties. Setters and getters store and hand back references unchanged. The tpdu array and
 * properties map that come back are the very ones held here, so edits made through them change
 * this object. Serialization follows the same IKVM-backed path as the other DTOs.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

#pragma warning disable 1591

namespace com.bridator.dto
{
	/// <summary>
	/// Holds one configured transaction server. Instances are built by the DAO and handed to
	/// VALVIDORServer; this class only carries the values.
	/// </summary>
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	public class ServerDTO : global::java.lang.Object, global::System.Runtime.Serialization.ISerializable, global::java.io.Serializable.__Interface
	{
		// Numeric fields start at 0, state at false and every reference, including tpdu and
		// properties, at null. Callers of getTpdu and getProperties must therefore handle null
		// until the setters run.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 157, 104, 103, 103, 103, 103, 103, 103, 103, 103, 103, 103, 135 })]
		public ServerDTO()
		{
			this.id = null;
			this.countryId = null;
			this.description = null;
			this.port = 0;
			this.state = false;
			this.tipo = 0;
			this.logger = null;
			this.channelClass = null;
			this.packagerClass = null;
			this.listenerClass = null;
			this.tpdu = null;
			this.properties = null;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual void setDescription(string description)
		{
			this.description = description;
		}

		public virtual void setPort(int port)
		{
			this.port = port;
		}

		public virtual void setTipo(int tipo)
		{
			this.tipo = tipo;
		}

		public virtual void setChannelClass(string channelClass)
		{
			this.channelClass = channelClass;
		}

		public virtual void setLogger(string logger)
		{
			this.logger = logger;
		}

		public virtual void setPackagerClass(string packagerClass)
		{
			this.packagerClass = packagerClass;
		}

		public virtual void setListenerClass(string listenerClass)
		{
			this.listenerClass = listenerClass;
		}

		public virtual string getChannelClass()
		{
			return this.channelClass;
		}

		public virtual byte[] getTpdu()
		{
			return this.tpdu;
		}

		// Stores the caller's array itself, so later changes to that array show through getTpdu.
		public virtual void setTpdu(byte[] tpdu)
		{
			this.tpdu = tpdu;
		}

		public virtual string getListenerClass()
		{
			return this.listenerClass;
		}

		public virtual string getLogger()
		{
			return this.logger;
		}

		public virtual string getPackagerClass()
		{
			return this.packagerClass;
		}

		public virtual int getTipo()
		{
			return this.tipo;
		}

		// The Signature attribute records the Java generic type, a map from String to PropertyDTO.
		// The C# type is a raw Map, so nothing here checks keys or values on insert.
		[Signature("()Ljava/util/Map<Ljava/lang/String;Lcom/bridator/dto/PropertyDTO;>;")]
		public virtual global::java.util.Map getProperties()
		{
			return this.properties;
		}

		[Signature("(Ljava/util/Map<Ljava/lang/String;Lcom/bridator/dto/PropertyDTO;>;)V")]
		public virtual void setProperties(global::java.util.Map properties)
		{
			this.properties = properties;
		}

		public virtual string getCountryId()
		{
			return this.countryId;
		}

		public virtual void setCountryId(string countryId)
		{
			this.countryId = countryId;
		}

		public virtual string getDescription()
		{
			return this.description;
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual int getPort()
		{
			return this.port;
		}

		// Getter for state in Java boolean naming; there is no getState.
		public virtual bool isState()
		{
			return this.state;
		}

		public virtual void setState(bool state)
		{
			this.state = state;
		}

		[HideFromJava]
		public static implicit operator global::java.io.Serializable(global::com.bridator.dto.ServerDTO value)
		{
			return global::java.io.Serializable.Cast(value);
		}

		[System.Security.SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		// Deserialization constructor: readObject restores the fields from info rather than
		// running the public constructor's defaults.
		[HideFromJava]
		protected ServerDTO(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		// Null until setProperties is called; key and value types are fixed only by the Signature
		// attribute.
		[Signature("Ljava/util/Map<Ljava/lang/String;Lcom/bridator/dto/PropertyDTO;>;")]
		private global::java.util.Map properties;

		private string id;

		private string countryId;

		private string description;

		private int port;

		private bool state;

		private int tipo;

		private string logger;

		private string channelClass;

		private string packagerClass;

		private string listenerClass;

		// Kept as given, with no length check.
		private byte[] tpdu;
	}
}
