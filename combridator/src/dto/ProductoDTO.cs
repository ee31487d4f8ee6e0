/*
 * Carries one product: id, tipoProducto, idProveedor and descripcion as strings, plus an int valor
 * and a double facial. ProductoDAO.consultar creates one and fills every field from a PRODUCTO row
 * through the setters, and other code reads it through the getters. Serialization in both
 * directions goes through a helper that writes or reads the whole object.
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
	public class ProductoDTO : global::java.lang.Object, ISerializable, java.io.Serializable.__Interface
	{
		private string id;
		// Holds the TIPR_ID column value as a string when loaded by ProductoDAO.
		private string tipoProducto;
		// Holds the PROV_ID column value as a string.
		private string idProveedor;
		private string descripcion;
		// Filled from PROD_VALOR as an int; stays 0 until set.
		private int valor;
		private double facial;

		// Sets each field to its empty default: strings to null and numbers to zero.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 154, 104, 103, 103, 103, 103, 103 })]
		public ProductoDTO()
		{
			id = null;
			tipoProducto = null;
			idProveedor = null;
			descripcion = null;
			valor = 0;
			facial = 0.0;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual void setDescripcion(string descripcion)
		{
			this.descripcion = descripcion;
		}

		public virtual void setIdProveedor(string idProveedor)
		{
			this.idProveedor = idProveedor;
		}

		public virtual void setTipoProducto(string tipoProducto)
		{
			this.tipoProducto = tipoProducto;
		}

		public virtual void setValor(int valor)
		{
			this.valor = valor;
		}

		public virtual void setFacial(double facial)
		{
			this.facial = facial;
		}

		public virtual double getFacial()
		{
			return facial;
		}

		public virtual string getDescripcion()
		{
			return descripcion;
		}

		public virtual string getId()
		{
			return id;
		}

		public virtual string getIdProveedor()
		{
			return idProveedor;
		}

		public virtual string getTipoProducto()
		{
			return tipoProducto;
		}

		public virtual int getValor()
		{
			return valor;
		}

		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		// Used by the .NET serializer, which restores the fields through the helper instead of
		// running the parameterless constructor's assignments.
		[HideFromJava]
		protected ProductoDTO(SerializationInfo info, StreamingContext context)
		{
			Serialization.readObject(this, info);
		}
	}
}
