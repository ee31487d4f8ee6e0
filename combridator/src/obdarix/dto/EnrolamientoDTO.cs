/*
 * Holds an enrollment result as three plain fields: estado, mensaje and idHuella. Each setter
 * stores its argument unchecked, and each getter returns the stored value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using IKVM.Attributes;

#pragma warning disable 1591

namespace com.bridator.obdarix.dto
{
	public class EnrolamientoDTO : global::java.lang.Object
	{
		/// <summary>
		/// A new instance starts with null estado and mensaje and an idHuella of 0. A reader that
		/// calls getIdHuella before setIdHuella gets 0, not an error.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			153,
			136,
			103,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EnrolamientoDTO()
		{
			this.estado = null;
			this.mensaje = null;
			this.idHuella = 0;
		}

		public virtual void setEstado([In] string estado)
		{
			this.estado = estado;
		}

		public virtual void setIdHuella([In] int idHuella)
		{
			this.idHuella = idHuella;
		}

		public virtual void setMensaje([In] string mensaje)
		{
			this.mensaje = mensaje;
		}

		public virtual string getEstado()
		{
			return this.estado;
		}

		public virtual int getIdHuella()
		{
			return this.idHuella;
		}

		public virtual string getMensaje()
		{
			return this.mensaje;
		}

		private string estado;

		private string mensaje;

		/// <summary>
		/// This is an int, so it can't be null. 0 is the starting value, but setIdHuella also
		/// accepts 0, so 0 alone doesn't show that no id was set.
		/// </summary>
		private int idHuella;
	}
}
