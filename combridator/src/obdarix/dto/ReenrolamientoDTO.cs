/*
 * Holds a re-enrollment result as two strings, Estado and Mensaje, which start null and are set
 * and read through plain setters and getters.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using IKVM.Attributes;

#pragma warning disable 1591

namespace com.bridator.obdarix.dto
{
	public class ReenrolamientoDTO : global::java.lang.Object
	{
		[LineNumberTable(new byte[]
		{
			159,
			153,
			136,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReenrolamientoDTO()
		{
			this.Estado = null;
			this.Mensaje = null;
		}

		/// <summary>
		/// The parameter has the same name as the field, so this. is what sends the value to the
		/// field rather than back to the parameter.
		/// </summary>
		public virtual void setEstado([In] string Estado)
		{
			this.Estado = Estado;
		}

		public virtual void setMensaje([In] string Mensaje)
		{
			this.Mensaje = Mensaje;
		}

		public virtual string getEstado()
		{
			return this.Estado;
		}

		public virtual string getMensaje()
		{
			return this.Mensaje;
		}

		private string Estado;

		private string Mensaje;
	}
}
