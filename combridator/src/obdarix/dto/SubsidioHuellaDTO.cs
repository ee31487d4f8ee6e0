/*
 * Holds one record of ten fields: idSubsidio, nombres, apellidos, valor, idhuella, cedula, estado,
 * mensaje and two byte-array templates. Every text field, valor included, is a string, so nothing
 * is parsed or checked here. Each setter stores its argument as given and each getter returns the
 * stored reference. For the two templates, the caller and this object share the same array.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using IKVM.Attributes;

#pragma warning disable 1591

namespace com.bridator.obdarix.dto
{
	public class SubsidioHuellaDTO : global::java.lang.Object
	{
		/// <summary>
		/// The constructor sets all ten fields to null. Code that reads a template must check for
		/// null before using its length or contents.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			153,
			136,
			103,
			103,
			103,
			103,
			103,
			103,
			103,
			103,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SubsidioHuellaDTO()
		{
			this.idSubsidio = null;
			this.nombres = null;
			this.apellidos = null;
			this.valor = null;
			this.idhuella = null;
			this.mensaje = null;
			this.estado = null;
			this.cedula = null;
			this.template1 = null;
			this.template2 = null;
		}

		public virtual void setIdSubsidio([In] string idSubsidio)
		{
			this.idSubsidio = idSubsidio;
		}

		public virtual void setNombres([In] string nombres)
		{
			this.nombres = nombres;
		}

		public virtual void setApellidos([In] string apellidos)
		{
			this.apellidos = apellidos;
		}

		/// <summary>
		/// valor is kept as text, so any arithmetic on it needs a parse outside this class.
		/// </summary>
		public virtual void setValor([In] string valor)
		{
			this.valor = valor;
		}

		public virtual void setIdhuella([In] string idhuella)
		{
			this.idhuella = idhuella;
		}

		public virtual void setCedula([In] string cedula)
		{
			this.cedula = cedula;
		}

		public virtual void setEstado([In] string estado)
		{
			this.estado = estado;
		}

		public virtual void setMensaje([In] string mensaje)
		{
			this.mensaje = mensaje;
		}

		/// <summary>
		/// Stores the caller's array itself, so later writes to that array show through
		/// getTemplate1. setTemplate2 and getTemplate2 work the same way.
		/// </summary>
		public virtual void setTemplate1([In] byte[] template1)
		{
			this.template1 = template1;
		}

		public virtual void setTemplate2([In] byte[] template2)
		{
			this.template2 = template2;
		}

		public virtual byte[] getTemplate1()
		{
			return this.template1;
		}

		public virtual byte[] getTemplate2()
		{
			return this.template2;
		}

		public virtual string getCedula()
		{
			return this.cedula;
		}

		public virtual string getEstado()
		{
			return this.estado;
		}

		public virtual string getMensaje()
		{
			return this.mensaje;
		}

		public virtual string getApellidos()
		{
			return this.apellidos;
		}

		public virtual string getIdSubsidio()
		{
			return this.idSubsidio;
		}

		public virtual string getIdhuella()
		{
			return this.idhuella;
		}

		public virtual string getNombres()
		{
			return this.nombres;
		}

		public virtual string getValor()
		{
			return this.valor;
		}

		/// <summary>
		/// The first five fields are internal, not private. Code in the same assembly can read or
		/// write them directly and skip the setters.
		/// </summary>
		internal string idSubsidio;

		internal string nombres;

		internal string apellidos;

		internal string valor;

		internal string idhuella;

		private string mensaje;

		private string estado;

		private string cedula;

		private byte[] template1;

		private byte[] template2;
	}
}
