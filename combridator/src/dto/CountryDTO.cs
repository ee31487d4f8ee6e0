/*
 * Serializable data holder for one country: id, name, a boolean state and a list of ServerDTO.
 * CountryDAO fills the first three from COUN_ID, COUN_NAME and COUN_STATE, while servers stays
 * null unless set separately. Both Java and .NET serialization are routed through IKVM's internal
 * Serialization helper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using java.io;

using IKVM.Attributes;


namespace com.bridator.dto
{
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[global::System.Serializable]
	public class CountryDTO : global::java.lang.Object, global::System.Runtime.Serialization.ISerializable, global::java.io.Serializable.__Interface
	{
		
		private string id;
		
		private string name;
		
		// Maps to COUN_STATE, true exactly when the stored text is "Y".
		private bool state;
		
		// CountryDAO never fills this field, so DTOs it returns have null here.
		[Signature("Ljava/util/List<Lcom/bridator/dto/ServerDTO;>;")]
		private global::java.util.List servers;
		
		public virtual string getId()
		{
			return this.id;
		}

		public virtual string getName()
		{
			return this.name;
		}

		public virtual bool isState()
		{
			return this.state;
		}

		[LineNumberTable(new byte[]
		{
			159, 156, 104, 103, 103, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CountryDTO()
			: base()
		{
			this.id = null;
			this.name = null;
			this.state = false;
			this.servers = null;
		}
		
		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual void setState(bool state)
		{
			this.state = state;
		}

		[Signature("()Ljava/util/List<Lcom/bridator/dto/ServerDTO;>;")]
		public virtual global::java.util.List getServers()
		{
			return this.servers;
		}

		[Signature("(Ljava/util/List<Lcom/bridator/dto/ServerDTO;>;)V")]
		public virtual void setServers(global::java.util.List servers)
		{
			// The caller's list reference is stored as is, so later changes to that list show
			// through getServers.
			this.servers = servers;
		}

		
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(CountryDTO country)
		{
			// Lets a CountryDTO be passed wherever java.io.Serializable is expected.
			return global::java.io.Serializable.Cast(country);
		}

		[HideFromJava]
		[SecurityCritical]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		// Forwards to the protected virtual method so that subclasses can override what gets
		// written.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[HideFromJava]
		protected CountryDTO(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Serialization constructor paired with GetObjectData, restoring the fields that
			// writeObject stored.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
