/*
 * Holds a user's session and connection settings: identity fields, terminalId, comercioId,
 * puntodeventaId, inpeId, ipHost, puerto, timeout, clave, intentos, two verification templates and
 * a trace counter. It can be filled in one step from a colon-separated record, or field by field
 * through setters. getTrace is the one accessor that changes state: each call hands out the next
 * trace number. Serialization works as in TransaccionDiaDTO, with the whole object passed to
 * IKVM's writeObject and readObject.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using IKVM.Attributes;
using System;

#pragma warning disable 1591

namespace com.bridator.obdarix.dto
{
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[Serializable]
	public class UsuarioDTO : global::java.lang.Object, global::System.Runtime.Serialization.ISerializable, global::java.io.Serializable.__Interface
	{
		// Builds the object from a colon-separated record. Fields are taken by position: 0 id, 2
		// inpeId, 3 comercioId, 4 nombre, 5 puntodeventaId, 6 terminalId, 7 estado, 9 ipHost, 10
		// puerto, 11 timeout, 12 idhuella, 13 cedula. Positions 1 and 8 are not read.
		[LineNumberTable(80)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UsuarioDTO([In] string data)
		{
			// The defaults are set first, the same as in the no-argument constructor. Fields the
			// record doesn't carry keep these values: clave, enLinea, nuevaClave, ip, mensaje, url
			// and both templates stay null, intentos stays 0 and trace starts at 1.
			this.nombre = null;
			this.clave = null;
			this.intentos = 0;
			this.enLinea = null;
			this.nuevaClave = null;
			this.terminalId = null;
			this.puntodeventaId = null;
			this.comercioId = null;
			this.inpeId = null;
			this.trace = 1;
			this.ip = null;
			this.id = null;
			this.estado = null;
			this.ipHost = null;
			this.puerto = null;
			this.mensaje = null;
			this.idhuella = null;
			this.timeout = 0;
			this.templateVerification = null;
			this.templateVerificationI = null;
			this.cedula = null;
			this.url = null;
			// Example: "u1:_:i:c:ana:p:t:A:_:h:9000:30:5:99" gives id "u1", nombre "ana", puerto
			// "9000", timeout 30 and cedula "99". If the split yields fewer than 14 parts, the
			// indexing below throws.
			string[] array = global::com.bridator.obdarix.util.StringUtil.separar(data, ":");
			this.inpeId = array[2];
			this.id = array[0];
			this.comercioId = array[3];
			this.puntodeventaId = array[5];
			this.terminalId = array[6];
			this.estado = array[7];
			this.nombre = array[4];
			this.ipHost = array[9];
			this.puerto = array[10];
			// Integer.parseInt throws NumberFormatException when part 11 is not a decimal integer.
			// The exception leaves the constructor, so no object is returned.
			this.timeout = global::java.lang.Integer.parseInt(array[11]);
			this.idhuella = array[12];
			this.cedula = array[13];
		}

		// Stores the caller's array itself, not a copy. getTemplateVerification returns that same
		// array, and setTemplateVerificationI works the same way.
		public virtual void setTemplateVerification(byte[] templateVerification)
		{
			this.templateVerification = templateVerification;
		}

		public virtual void setTemplateVerificationI(byte[] templateVerificationI)
		{
			this.templateVerificationI = templateVerificationI;
		}

		// Same defaults as the parsing constructor, with nothing parsed. Because trace starts at
		// 1, the first getTrace call returns 1.
		[LineNumberTable(78)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UsuarioDTO()
		{
			this.nombre = null;
			this.clave = null;
			this.intentos = 0;
			this.enLinea = null;
			this.nuevaClave = null;
			this.terminalId = null;
			this.puntodeventaId = null;
			this.comercioId = null;
			this.inpeId = null;
			this.trace = 1;
			this.ip = null;
			this.id = null;
			this.estado = null;
			this.ipHost = null;
			this.puerto = null;
			this.mensaje = null;
			this.idhuella = null;
			this.timeout = 0;
			this.templateVerification = null;
			this.templateVerificationI = null;
			this.cedula = null;
			this.url = null;
		}

		public virtual void setEstado([In] string estado)
		{
			this.estado = estado;
		}

		public virtual void setUrl([In] string url)
		{
			this.url = url;
		}

		public virtual void setMensaje([In] string mensaje)
		{
			this.mensaje = mensaje;
		}

		public virtual string getComercioId()
		{
			return this.comercioId;
		}

		public virtual string getTerminalId()
		{
			return this.terminalId;
		}

		public virtual string getPuntodeventaId()
		{
			return this.puntodeventaId;
		}

		public virtual string getClave()
		{
			return this.clave;
		}

		public virtual string getNuevaClave()
		{
			return this.nuevaClave;
		}

		public virtual string getInpeId()
		{
			return this.inpeId;
		}

		// Returns the current value, then increments it. A fresh object yields 1, 2, 3 on
		// successive calls. Every read uses up a number, so calling it just to look at the value
		// shifts later results.
		[LineNumberTable(105)]
		public virtual int getTrace()
		{
			return this.trace++;
		}

		public virtual string getCedula()
		{
			return this.cedula;
		}

		public virtual void setCedula([In] string cedula)
		{
			this.cedula = cedula;
		}

		public virtual byte[] getTemplateVerificationI()
		{
			return this.templateVerificationI;
		}

		public virtual byte[] getTemplateVerification()
		{
			return this.templateVerification;
		}

		public virtual string getIdhuella()
		{
			return this.idhuella;
		}

		public virtual void setIdhuella([In] string idhuella)
		{
			this.idhuella = idhuella;
		}

		public virtual int getTimeout()
		{
			return this.timeout;
		}

		public virtual void setTimeout([In] int timeout)
		{
			this.timeout = timeout;
		}

		public virtual string getMensaje()
		{
			return this.mensaje;
		}

		public virtual string getIpHost()
		{
			return this.ipHost;
		}

		public virtual void setIpHost([In] string ipHost)
		{
			this.ipHost = ipHost;
		}

		public virtual string getPuerto()
		{
			return this.puerto;
		}

		public virtual void setPuerto([In] string puerto)
		{
			this.puerto = puerto;
		}

		public virtual string getEstado()
		{
			return this.estado;
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual void setId([In] string id)
		{
			this.id = id;
		}

		public virtual string getUrl()
		{
			return this.url;
		}

		public virtual string getIp()
		{
			return this.ip;
		}

		public virtual void setIp([In] string ip)
		{
			this.ip = ip;
		}

		// Sets the value the next getTrace call returns. For example, setTrace(100) makes the next
		// call return 100 and leaves trace at 101.
		public virtual void setTrace([In] int trace)
		{
			this.trace = trace;
		}

		public virtual void setInpeId([In] string inpeId)
		{
			this.inpeId = inpeId;
		}

		public virtual void setComercioId([In] string comercioId)
		{
			this.comercioId = comercioId;
		}

		public virtual void setPuntodeventaId([In] string puntodeventaId)
		{
			this.puntodeventaId = puntodeventaId;
		}

		public virtual void setTerminalId([In] string terminalId)
		{
			this.terminalId = terminalId;
		}

		public virtual void setNuevaClave([In] string nuevaClave)
		{
			this.nuevaClave = nuevaClave;
		}

		public virtual void setClave([In] string clave)
		{
			this.clave = clave;
		}

		public virtual string getEnLinea()
		{
			return this.enLinea;
		}

		public virtual void setEnLinea([In] string enLinea)
		{
			this.enLinea = enLinea;
		}

		public virtual int getIntentos()
		{
			return this.intentos;
		}

		public virtual void setIntentos([In] int intentos)
		{
			this.intentos = intentos;
		}

		public virtual string getNombre()
		{
			return this.nombre;
		}

		// The parameter is named usuario, but the value goes into nombre, which getNombre and
		// toString read.
		public virtual void setNombre([In] string usuario)
		{
			this.nombre = usuario;
		}

		// Builds " " + ip + " - " + nombre + " - " + id. Java's StringBuilder appends null strings
		// as "null", so a fresh object prints " null - null - null".
		[LineNumberTable(241)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new global::java.lang.StringBuilder().append(" ").append(this.ip).append(" - ").append(this.nombre).append(" - ").append(this.id).toString();
		}

		// This implicit conversion lets an instance be passed where java.io.Serializable is
		// expected, through Serializable.Cast.
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(UsuarioDTO obj)
		{
			return global::java.io.Serializable.Cast(obj);
		}

		// The method is virtual, so a subclass can override it. writeObject receives the whole
		// object, clave and the templates included.
		[HideFromJava]
		[SecurityCritical]
		protected virtual void GetObjectData([In] global::System.Runtime.Serialization.SerializationInfo info, [In] global::System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		// Forwards the interface call to the protected virtual method, so a subclass override is
		// the one a formatter reaches.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		// This is the constructor a formatter uses when deserializing. It skips the default
		// assignments, so trace and every other field come only from readObject, not from the
		// starting value of 1.
		[HideFromJava]
		protected UsuarioDTO([In] global::System.Runtime.Serialization.SerializationInfo info, [In] global::System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}

		private string cedula;

		private byte[] templateVerificationI;

		private byte[] templateVerification;

		private string idhuella;

		private int timeout;

		private string mensaje;

		private string ipHost;

		private string puerto;

		private string estado;

		private string id;

		private string url;

		private string nombre;

		private string clave;

		private int intentos;

		private string enLinea;

		private string nuevaClave;

		private string terminalId;

		private string puntodeventaId;

		private string comercioId;

		private string inpeId;

		private int trace;

		private string ip;
	}
}
