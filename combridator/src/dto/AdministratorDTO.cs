/*
 * Carries seven string fields describing an administrator through plain get and set pairs that
 * store and return values as given, with no checks, so any field can be null or empty. It is
 * serializable both as java.io.Serializable and through .NET ISerializable. In the .NET path,
 * GetObjectData and the protected constructor hand all field work to IKVM's
 * Serialization.writeObject and readObject, so the declared fields decide what gets written.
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
	public class AdministratorDTO : global::java.lang.Object, global::System.Runtime.Serialization.ISerializable, global::java.io.Serializable.__Interface
	{
		// Every field starts null, so a new instance reports null from every getter until its
		// setter runs.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 154, 104, 103, 103, 103, 103, 103, 103 })]
		public AdministratorDTO()
		{
			this.id = null;
			this.dni = null;
			this.countryId = null;
			this.user = null;
			this.password = null;
			this.names = null;
			this.lastname = null;
		}

		public virtual string getCountryId()
		{
			return this.countryId;
		}

		public virtual void setCountryId(string countryId)
		{
			this.countryId = countryId;
		}

		public virtual string getDni()
		{
			return this.dni;
		}

		public virtual void setDni(string dni)
		{
			this.dni = dni;
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getLastname()
		{
			return this.lastname;
		}

		public virtual void setLastname(string lastname)
		{
			this.lastname = lastname;
		}

		public virtual string getNames()
		{
			return this.names;
		}

		public virtual void setNames(string names)
		{
			this.names = names;
		}

		public virtual string getPassword()
		{
			return this.password;
		}

		public virtual void setPassword(string password)
		{
			this.password = password;
		}

		public virtual string getUser()
		{
			return this.user;
		}

		public virtual void setUser(string user)
		{
			this.user = user;
		}

		// Lets an instance be passed where java.io.Serializable is expected, converting through
		// Serializable.Cast.
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(global::com.bridator.dto.AdministratorDTO value)
		{
			return global::java.io.Serializable.Cast(value);
		}

		[System.Security.SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		// Used when .NET deserializes: readObject fills the fields from info, and the public
		// constructor's null assignments do not run.
		[HideFromJava]
		protected AdministratorDTO(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		// The explicit interface method only forwards to the protected virtual one, so a subclass
		// override of GetObjectData is what the serializer reaches.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		private string id;

		private string dni;

		private string countryId;

		private string user;

		private string password;

		private string names;

		private string lastname;
	}
}
