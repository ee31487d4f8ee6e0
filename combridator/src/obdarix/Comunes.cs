/*
 * Builds ISO 8583 requests with jPOS, sends each one over a single Channel, and turns the reply
 * into a DTO, array, string or flag. Every public instance method follows the same path. It fills
 * an ISOMsg with MTI 0220 and a fixed processing code in field 3, then calls
 * channel.sendAndReceive. It then reads response field 39, or splits a delimited string from field
 * 62 or 63, and disconnects the channel in a finally block whatever the outcome. The channel is
 * the only instance state, while the logger is static and shared by all instances. Exceptions that
 * map to Java exceptions are caught, so callers get a default or partly filled result; any others
 * are rethrown.
 */
using com.bridator.iso;
using com.bridator.obdarix.dto;
using com.bridator.obdarix.util;
using IKVM.Runtime;
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;
using java.util.logging;
using org.jpos.iso;

namespace com.bridator.obdarix
{
	/// <summary>
	/// Wraps one Channel. Each request method disconnects it when it finishes, so every call ends
	/// with the channel disconnected.
	/// </summary>
	public class Comunes : java.lang.Object
	{
		/// <summary>
		/// Set once by a constructor and used by every request method both to exchange messages and
		/// to disconnect afterwards.
		/// </summary>
		private Channel channel;

		/// <summary>
		/// Uses a channel supplied by the caller without connecting it, so the caller decides what
		/// state it is in before the first request.
		/// </summary>
		public Comunes(Channel channel)
		{
			// Replaces the static logger for every instance, not just this one.
			logger = com.bridator.util.LogSocketListener.getInstance();
			this.channel = channel;
		}

		/// <summary>
		/// Creates the channel from host and port and connects it at once, so a connection failure
		/// surfaces here rather than in a later request.
		/// </summary>
		public Comunes(string host, int port)
		{
			java.lang.System.@out.println("INIciando-....");
			logger = com.bridator.util.LogSocketListener.getInstance();
			this.channel = new Channel(host, port);
			this.channel.connect();
		}

		/// <summary>
		/// Result cases, taken from field 39. "00" builds the DTO from the string in field 62 and
		/// attaches the binary fields 120 and 121. "50" sets estado "5" and copies fields 62 and 63
		/// into url and mensaje. Any other code sets estado "0" with the same two fields. A null
		/// response sets estado "0" with a fixed message.
		/// </summary>
		public virtual UsuarioDTO login(string user, string pass, string uid, string version)
		{
			UsuarioDTO result = null;
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "900020"));
				isoRequest.set(new ISOField(7, ISODate.getDateTime(new Date())));
				// ISOUtil.zeropad left-pads with zeros to six characters, so "1" becomes "000001".
				isoRequest.set(new ISOField(11, ISOUtil.zeropad("1", 6)));
				isoRequest.set(new ISOField(41, user));
				isoRequest.set(new ISOField(43, pass));
				isoRequest.set(new ISOField(62, version));
				isoRequest.set(new ISOField(63, uid));
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				if (isoResponse != null)
				{
					if (isoResponse.getString(39).Equals("00"))
					{
						// Fields 120 and 121 are read with getValue and cast to byte[], so they
						// must arrive as binary fields. A string value would make the cast fail
						// inside the try block.
						result = new UsuarioDTO(isoResponse.getString(62));
						result.setTemplateVerification((byte[])isoResponse.getValue(120));
						result.setTemplateVerificationI((byte[])isoResponse.getValue(121));
					}
					else if (isoResponse.getString(39).Equals("50"))
					{
						result = new UsuarioDTO();
						result.setEstado("5");
						result.setUrl(isoResponse.getString(62));
						result.setMensaje(isoResponse.getString(63));
					}
					else
					{
						result = new UsuarioDTO();
						result.setEstado("0");
						result.setUrl(isoResponse.getString(62));
						result.setMensaje(isoResponse.getString(63));
					}
				}
				else
				{
					result = new UsuarioDTO();
					result.setEstado("0");
					result.setMensaje("NO HUBO RESPUESTA DEL SERVIDOR DE AUTENTICACION");
				}
			}
			catch (System.Exception ex)
			{
				// Java exceptions are logged and the caller gets null; non-Java exceptions are
				// rethrown.
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				// A null mapping means the exception has no Java equivalent, so it is rethrown
				// after the finally block disconnects the channel.
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace(logger.getPrintStream());
			}
			finally
			{
				// Disconnecting here runs on success, on a caught exception and on a rethrow
				// alike. An IOException from disconnect is logged at SEVERE and does not change
				// the result.
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException ex)
					{
						Logger.getLogger(ClassLiteral<Comunes>.Value.getName()).log(Level.SEVERE, null, ex);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns true only when a response arrives and field 39 equals "00". A null response or a
		/// caught exception leaves the result false.
		/// </summary>
		public virtual bool cambiarClave(UsuarioDTO request)
		{
			bool result = false;
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				// zeropad turns "800" into "000800", a six-digit processing code.
				isoRequest.set(new ISOField(3, ISOUtil.zeropad("800", 6)));
				isoRequest.set(new ISOField(7, ISODate.getDateTime(new Date())));
				// Fields 32, 41 and 42 identify the caller from the DTO. Field 43 carries the
				// current value from getClave and field 63 the new one from getNuevaClave.
				isoRequest.set(new ISOField(32, request.getComercioId()));
				isoRequest.set(new ISOField(41, request.getTerminalId()));
				isoRequest.set(new ISOField(42, request.getPuntodeventaId()));
				isoRequest.set(new ISOField(43, request.getClave()));
				isoRequest.set(new ISOField(63, request.getNuevaClave()));
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				if (isoResponse != null)
				{
					result = isoResponse.getString(39).Equals("00");
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace(logger.getPrintStream());
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException ex)
					{
						Logger.getLogger(ClassLiteral<Comunes>.Value.getName()).log(Level.SEVERE, null, ex);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the raw string in response field 63, or null when there is no response or an
		/// exception occurs.
		/// </summary>
		public virtual string saldo(UsuarioDTO request)
		{
			string result = null;
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				// zeropad turns "40" into "000040".
				isoRequest.set(new ISOField(3, ISOUtil.zeropad("40", 6)));
				isoRequest.set(new ISOField(7, ISODate.getDateTime(new Date())));
				isoRequest.set(new ISOField(11, ISOUtil.zeropad("1", 6)));
				isoRequest.set(new ISOField(32, request.getComercioId()));
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				if (isoResponse != null)
				{
					result = isoResponse.getString(63);
				}
			}
			catch (System.Exception ex)
			{
				// MapFlags.Unused maps the exception only to decide whether to rethrow. Unlike
				// most methods here, a Java exception is dropped without printing, and null is
				// returned.
				if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
				{
					throw;
				}
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException ex)
					{
						Logger.getLogger(ClassLiteral<Comunes>.Value.getName()).log(Level.SEVERE, null, ex);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Sends a semicolon-joined string Base64-encoded in field 63 and expects a Base64 reply in
		/// field 63 of the same shape. Returns "0" when the first reply part is "0". Otherwise it
		/// returns the text before the first "." in the third part, or null when no response
		/// arrives.
		/// </summary>
		public virtual string saldoCellvoz(string cuenta)
		{
			string result = null;
			try
			{
				// The account is appended after the fixed prefix, so an account of "7" gives the
				// fixed prefix followed by "7".
				string trama = "893523456;1;" + cuenta;
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, ISOUtil.zeropad("102", 6)));
				isoRequest.set(new ISOField(7, ISODate.getDateTime(new Date())));
				// getBytes uses the platform default charset before encoding, and the reply is
				// decoded back to a string the same way.
				isoRequest.set(new ISOField(63, java.lang.String.newhelper(org.apache.commons.codec.binary.Base64.encodeBase64(java.lang.String.instancehelper_getBytes(trama)))));
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				if (isoResponse != null)
				{
					// Example: a decoded reply of "1;x;1500.75" splits into three parts. The first
					// is not "0", so the third part "1500.75" is split on "." and "1500" is
					// returned.
					string[] campos = StringUtil.separar(java.lang.String.newhelper(org.apache.commons.codec.binary.Base64.decodeBase64(java.lang.String.instancehelper_getBytes(isoResponse.getString(63)))), ";");
					if (campos[0].Equals("0"))
					{
						result = "0";
					}
					else
					{
						string[] partes = StringUtil.separar(campos[2], ".");
						result = partes[0];
					}
				}
			}
			catch (System.Exception ex)
			{
				// As in saldo, Java exceptions are dropped without printing and the method returns
				// whatever result held at that point.
				if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
				{
					throw;
				}
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException ex)
					{
						Logger.getLogger(ClassLiteral<Comunes>.Value.getName()).log(Level.SEVERE, null, ex);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Sends two templates and two images in binary fields 120 to 123, with the document in
		/// field 63 and the security code in field 62. The result is always a non-null DTO. Field
		/// 39 "00" sets estado "1" and the integer id parsed from field 37. "90" sets estado "2"
		/// with the server's message from field 63. Any other code sets estado "2" with a fixed
		/// error text.
		/// </summary>
		public virtual EnrolamientoDTO responseEnroller(byte[] template1, byte[] template2, byte[] image1, byte[] image2, string documento, string codSeguridadCedula)
		{
			EnrolamientoDTO enrolamientoDTO = new EnrolamientoDTO();
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "780001"));
				isoRequest.set(new ISOField(63, documento));
				isoRequest.set(new ISOField(62, codSeguridadCedula));
				// This overload of set stores the byte arrays as binary fields, unlike the
				// ISOField string fields above.
				isoRequest.set(120, template1);
				isoRequest.set(121, template2);
				isoRequest.set(122, image1);
				isoRequest.set(123, image2);
				// println on a byte[] prints the array's identity, not its contents.
				java.lang.System.@out.println(template1);
				java.lang.System.@out.println(template2);
				java.lang.System.@out.println(image1);
				java.lang.System.@out.println(image2);
				java.lang.System.@out.println(documento);
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				java.lang.System.@out.println(isoResponse);
				// The response is dereferenced without a null check. A null reply raises an
				// exception that is caught below, and the DTO is returned with no estado set.
				if (isoResponse.getString(39).Equals("00"))
				{
					// Integer.parseInt requires field 37 to be a plain decimal integer. A value
					// such as "000123" parses to 123; non-numeric text throws, and the exception
					// is caught.
					int idHuella = Integer.parseInt(isoResponse.getString(37));
					enrolamientoDTO.setEstado("1");
					enrolamientoDTO.setIdHuella(idHuella);
					enrolamientoDTO.setMensaje("LA HUELLA FUÉ ACTUALIZADA EXITOSAMENTE");
				}
				else if (isoResponse.getString(39).Equals("90"))
				{
					enrolamientoDTO.setMensaje(isoResponse.getString(63));
					enrolamientoDTO.setEstado("2");
				}
				else
				{
					enrolamientoDTO.setMensaje("ERROR ACTUALIZANDO LA HUELLA");
					enrolamientoDTO.setEstado("2");
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException)
					{
					}
				}
			}
			return enrolamientoDTO;
		}

		/// <summary>
		/// Same exchange as responseEnroller, with processing code "780002" and the user id in
		/// field 43. Only "00" versus anything else is distinguished, and no id is read back.
		/// </summary>
		public virtual EnrolamientoDTO responseEnrollerUsuario(byte[] template1, byte[] template2, byte[] image1, byte[] image2, string documento, string codSeguridadCedula, string idUsuario)
		{
			EnrolamientoDTO enrolamientoDTO = new EnrolamientoDTO();
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "780002"));
				isoRequest.set(new ISOField(63, documento));
				isoRequest.set(new ISOField(62, codSeguridadCedula));
				isoRequest.set(new ISOField(43, idUsuario));
				isoRequest.set(120, template1);
				isoRequest.set(121, template2);
				isoRequest.set(122, image1);
				isoRequest.set(123, image2);
				java.lang.System.@out.println(template1);
				java.lang.System.@out.println(template2);
				java.lang.System.@out.println(image1);
				java.lang.System.@out.println(image2);
				java.lang.System.@out.println(documento);
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				java.lang.System.@out.println(isoResponse);
				if (isoResponse.getString(39).Equals("00"))
				{
					enrolamientoDTO.setEstado("1");
					enrolamientoDTO.setMensaje("LA HUELLA FUÉ ACTUALIZADA EXITOSAMENTE");
				}
				else
				{
					enrolamientoDTO.setMensaje("ERROR ACTUALIZANDO LA HUELLA");
					enrolamientoDTO.setEstado("2");
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException)
					{
					}
				}
			}
			return enrolamientoDTO;
		}

		/// <summary>
		/// Both "00" and "90" copy the response code and field 63 into the DTO unchanged. Any other
		/// code, and any caught exception, sets estado "99" with a fixed message, so callers can
		/// treat "99" as a local failure.
		/// </summary>
		public virtual ReenrolamientoDTO ReEnrolamiento(string cedula, string idTerminal)
		{
			ReenrolamientoDTO reenrolamientoDTO = new ReenrolamientoDTO();
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "890000"));
				isoRequest.set(new ISOField(63, cedula));
				isoRequest.set(new ISOField(41, idTerminal));
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				// There is no null check on the response. A null reply is caught by the handler
				// below, which then sets the "99" state.
				if (isoResponse.getString(39).Equals("00"))
				{
					reenrolamientoDTO.setEstado(isoResponse.getString(39));
					reenrolamientoDTO.setMensaje(isoResponse.getString(63));
				}
				else if (isoResponse.getString(39).Equals("90"))
				{
					reenrolamientoDTO.setEstado(isoResponse.getString(39));
					reenrolamientoDTO.setMensaje(isoResponse.getString(63));
				}
				else
				{
					reenrolamientoDTO.setEstado("99");
					reenrolamientoDTO.setMensaje("PROBLEMAS DURANTE LA TRANSACCION DE REAUTENTICACION");
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				reenrolamientoDTO.setEstado("99");
				reenrolamientoDTO.setMensaje("PROBLEMAS DURANTE LA TRANSACCION DE REAUTENTICACION");
				exception.printStackTrace();
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (System.Exception ex)
					{
						java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
						if (exception == null)
						{
							throw;
						}
						exception.printStackTrace();
					}
				}
			}
			return reenrolamientoDTO;
		}

		/// <summary>
		/// On "00", field 62 is split on ":" into six values in this order: id, first names, last
		/// names, amount, fingerprint id and document. Binary fields 120 and 121 are also attached.
		/// On "01", the same six values are read along with the message from field 63, but no
		/// templates. Any other code copies only the code and message.
		/// </summary>
		public virtual SubsidioHuellaDTO responseSubsidio(string cedula, string idTerminal)
		{
			java.lang.System.@out.println("Funcion comunes.responseSubsidio");
			SubsidioHuellaDTO subsidioHuellaDTO = new SubsidioHuellaDTO();
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "880000"));
				isoRequest.set(new ISOField(63, cedula));
				isoRequest.set(new ISOField(41, idTerminal));
				java.lang.System.@out.println("Cedula" + cedula);
				java.lang.System.@out.println("IdTerminal" + idTerminal);
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				if (isoResponse.getString(39).Equals("00"))
				{
					java.lang.System.@out.println("Datos Obtenidos [Comunes]");
					// Java split takes a regex and drops trailing empty strings, so a field 62
					// with fewer than six non-empty trailing parts makes the indexing below fail.
					// That exception is caught, and a partly filled DTO is returned.
					string[] datos = java.lang.String.instancehelper_split(isoResponse.getString(62), ":");
					subsidioHuellaDTO.setIdSubsidio(datos[0]);
					subsidioHuellaDTO.setNombres(datos[1]);
					subsidioHuellaDTO.setApellidos(datos[2]);
					subsidioHuellaDTO.setValor(datos[3]);
					subsidioHuellaDTO.setIdhuella(datos[4]);
					subsidioHuellaDTO.setCedula(datos[5]);
					subsidioHuellaDTO.setEstado(isoResponse.getString(39));
					subsidioHuellaDTO.setMensaje("Datos Obtenidos Satisfactoriamente");
					subsidioHuellaDTO.setTemplate1((byte[])isoResponse.getValue(120));
					subsidioHuellaDTO.setTemplate2((byte[])isoResponse.getValue(121));
				}
				else if (isoResponse.getString(39).Equals("01"))
				{
					java.lang.System.@out.println("No se obtuvieron los datos [Comunes]");
					java.lang.System.@out.println("Respuesta:" + isoResponse.getString(39));
					subsidioHuellaDTO.setEstado(isoResponse.getString(39));
					subsidioHuellaDTO.setMensaje(isoResponse.getString(63));
					string[] datos = java.lang.String.instancehelper_split(isoResponse.getString(62), ":");
					subsidioHuellaDTO.setIdSubsidio(datos[0]);
					subsidioHuellaDTO.setNombres(datos[1]);
					subsidioHuellaDTO.setApellidos(datos[2]);
					subsidioHuellaDTO.setValor(datos[3]);
					subsidioHuellaDTO.setIdhuella(datos[4]);
					subsidioHuellaDTO.setCedula(datos[5]);
				}
				else
				{
					subsidioHuellaDTO.setMensaje(isoResponse.getString(63));
					subsidioHuellaDTO.setEstado(isoResponse.getString(39));
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException)
					{
					}
				}
			}
			return subsidioHuellaDTO;
		}

		/// <summary>
		/// Returns true only when field 39 is "00". A null response throws inside the try block,
		/// and the exception is caught, leaving the result false.
		/// </summary>
		public virtual bool PagoCodSeguridadCedula(string documento, string codSeguridadCedula)
		{
			bool result = false;
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "780003"));
				isoRequest.set(new ISOField(7, ISODate.getDateTime(new Date())));
				isoRequest.set(new ISOField(62, codSeguridadCedula));
				isoRequest.set(new ISOField(63, documento));
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				if (isoResponse.getString(39).Equals("00"))
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (System.Exception ex)
					{
						java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
						if (exception == null)
						{
							throw;
						}
						exception.printStackTrace();
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Field 62 holds records separated by "@", each with three "|"-separated parts: product,
		/// count and sum. The array has one element per record. It stays null when the response is
		/// missing or field 39 is not "00".
		/// </summary>
		public virtual TransaccionDiaDTO[] reporteTransacciones(UsuarioDTO dto)
		{
			TransaccionDiaDTO[] array = null;
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "880005"));
				isoRequest.set(new ISOField(7, ISODate.getDateTime(new Date())));
				// Field 11 is the fixed "111111" here rather than the zero-padded "000001" used by
				// login and saldo.
				isoRequest.set(new ISOField(11, "111111"));
				isoRequest.set(new ISOField(32, dto.getInpeId()));
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				if (isoResponse != null && isoResponse.getString(39).Equals("00"))
				{
					string[] registros = StringUtil.separar(isoResponse.getString(62), "@");
					array = new TransaccionDiaDTO[registros.Length];
					// If a record has fewer than three parts, indexing throws partway through, the
					// array is left partly filled, and that array is returned after the exception
					// is caught.
					for (int i = 0; i < registros.Length; i++)
					{
						string[] campos = StringUtil.separar(registros[i], "|");
						TransaccionDiaDTO transaccionDiaDTO = new TransaccionDiaDTO();
						transaccionDiaDTO.setProducto(campos[0]);
						transaccionDiaDTO.setCantidad(campos[1]);
						transaccionDiaDTO.setSumatoria(campos[2]);
						array[i] = transaccionDiaDTO;
					}
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException ex)
					{
						Logger.getLogger(ClassLiteral<Comunes>.Value.getName()).log(Level.SEVERE, null, ex);
					}
				}
			}
			return array;
		}

		/// <summary>
		/// Byte.parseByte accepts only -128 to 127, so "124" parses and prints 124, while a value
		/// such as "200" would throw NumberFormatException.
		/// </summary>
		public static void main(string[] args)
		{
			string texto = "124";
			int valor = java.lang.Byte.parseByte(texto);
			java.lang.System.@out.println("Type cast string to byte :" + valor);
		}

		/// <summary>
		/// Same record format as reporteTransacciones but with six parts per record: transaction
		/// id, date, time, product, value and state. The merchant id from getComercioId is sent in
		/// field 32.
		/// </summary>
		public virtual TransaccionDiaDTO[] reportePrestamosDevoluciones(UsuarioDTO dto)
		{
			TransaccionDiaDTO[] array = null;
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "880006"));
				isoRequest.set(new ISOField(7, ISODate.getDateTime(new Date())));
				isoRequest.set(new ISOField(11, "111111"));
				isoRequest.set(new ISOField(32, dto.getComercioId()));
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				if (isoResponse != null && isoResponse.getString(39).Equals("00"))
				{
					string[] registros = StringUtil.separar(isoResponse.getString(62), "@");
					array = new TransaccionDiaDTO[registros.Length];
					for (int i = 0; i < registros.Length; i++)
					{
						string[] campos = StringUtil.separar(registros[i], "|");
						TransaccionDiaDTO transaccionDiaDTO = new TransaccionDiaDTO();
						transaccionDiaDTO.setIdTransaccion(campos[0]);
						transaccionDiaDTO.setFecha(campos[1]);
						transaccionDiaDTO.setHora(campos[2]);
						transaccionDiaDTO.setProducto(campos[3]);
						transaccionDiaDTO.setValor(campos[4]);
						transaccionDiaDTO.setEstado(campos[5]);
						array[i] = transaccionDiaDTO;
					}
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException ex)
					{
						Logger.getLogger(ClassLiteral<Comunes>.Value.getName()).log(Level.SEVERE, null, ex);
					}
				}
			}
			return array;
		}

		/// <summary>
		/// Splits the barcode using four lengths returned in field 63, which is separated by "|"
		/// after the IAC value at index 0. Indexes 1 to 4 give the lengths of ref1, ref2, the
		/// amount and the date. Parsing starts at offset 16. A 4-character prefix is skipped before
		/// ref1, ref2 and the amount, and 2 characters before the date; segments with length 0 are
		/// skipped. Returns null unless field 39 is "00".
		/// </summary>
		public virtual ConvenioDTO leeIAC(string codigoBarras)
		{
			ConvenioDTO convenioDTO = null;
			int fin = 0;
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "880007"));
				isoRequest.set(new ISOField(7, ISODate.getDateTime(new Date())));
				isoRequest.set(new ISOField(11, "111111"));
				isoRequest.set(new ISOField(63, codigoBarras));
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				if (isoResponse != null && isoResponse.getString(39).Equals("00"))
				{
					convenioDTO = new ConvenioDTO();
					if (isoResponse.hasField(63))
					{
						// The pattern "[|]" is a regex character class, so it splits on a literal
						// pipe.
						string[] longitudes = java.lang.String.instancehelper_split(isoResponse.getString(63), "[|]");
						logger.log(codigoBarras);
						logger.log(isoResponse.getString(63));
						// Only the first element is guaranteed by this check. The later indexes 1
						// to 4 must also exist, or the parse throws, and the exception is caught
						// with convenioDTO partly filled.
						if (longitudes.Length > 0)
						{
							convenioDTO.setIac(longitudes[0]);
							int inicio = 16;
							if (Integer.parseInt(longitudes[1]) > 0)
							{
								logger.log("ref1: " + longitudes[1]);
								inicio += 4;
								// Because fin starts at 0, += gives the same value as =. Example:
								// a ref1 length of 5 gives inicio 20 and fin 25, so ref1 is
								// barcode characters 20 to 24.
								fin += inicio + Integer.parseInt(longitudes[1]);
								logger.log("nPos: " + inicio + " " + fin);
								convenioDTO.setRef1(java.lang.String.instancehelper_substring(codigoBarras, inicio, fin));
								inicio = fin;
							}
							if (Integer.parseInt(longitudes[2]) > 0)
							{
								logger.log("ref2: " + longitudes[2]);
								inicio += 4;
								fin = inicio + Integer.parseInt(longitudes[2]);
								convenioDTO.setRef2(java.lang.String.instancehelper_substring(codigoBarras, inicio, fin));
								inicio = fin;
							}
							if (Integer.parseInt(longitudes[3]) > 0)
							{
								logger.log("valor: " + longitudes[3]);
								logger.log("nPos: " + inicio + " " + fin);
								// The 4-character prefix in front of the amount is kept as
								// tipoMonto to choose how the digits are read, instead of being
								// skipped as for the refs.
								string tipoMonto = java.lang.String.instancehelper_substring(codigoBarras, inicio, inicio + 4);
								logger.log("tipoMonto: " + tipoMonto);
								inicio += 4;
								fin = inicio + Integer.parseInt(longitudes[3]);
								logger.log("nPos: " + inicio + " " + fin);
								string valor;
								// Continuing the example with an amount length of 8 and tipoMonto
								// "3902": inicio is 29 and fin is 37. Digits "00012345" parse to
								// 12345 and divide by 100 to give "123.45". With any other prefix
								// the digits get ".00" appended instead, giving "00012345.00".
								if (tipoMonto.Equals("3902"))
								{
									valor = java.lang.String.instancehelper_substring(codigoBarras, inicio, fin);
									double monto = java.lang.Double.parseDouble(valor) / 100.0;
									valor = java.lang.String.valueOf(monto);
								}
								else
								{
									valor = java.lang.String.instancehelper_substring(codigoBarras, inicio, fin) + "." + "00";
								}
								// zeroUnPad strips the leading zeros left by the fixed-width
								// barcode, so "00012345.00" becomes "12345.00".
								valor = ISOUtil.zeroUnPad(valor);
								convenioDTO.setValor(valor);
								inicio = fin;
							}
							if (Integer.parseInt(longitudes[4]) > 0)
							{
								logger.log("fecha: " + longitudes[4]);
								// Only 2 characters are skipped before the date, unlike the 4
								// skipped before the other segments. inicio is not advanced
								// afterwards because the date is the last segment.
								inicio += 2;
								fin = inicio + Integer.parseInt(longitudes[4]);
								logger.log("nPos: " + inicio + " " + fin);
								convenioDTO.setFecha(java.lang.String.instancehelper_substring(codigoBarras, inicio, fin));
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace(logger.getPrintStream());
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException ex)
					{
						Logger.getLogger(ClassLiteral<Comunes>.Value.getName()).log(Level.SEVERE, null, ex);
					}
				}
			}
			return convenioDTO;
		}

		/// <summary>
		/// The array is built whenever field 63 is present, without checking field 39. Each
		/// "@"-separated record holds an id and a description separated by "|".
		/// </summary>
		public virtual TipoProductoDTO[] consultarTipoProducto(UsuarioDTO usuario)
		{
			TipoProductoDTO[] array = null;
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "999911"));
				isoRequest.set(new ISOField(7, ISODate.getDateTime(new Date())));
				isoRequest.set(new ISOField(11, "111111"));
				isoRequest.set(new ISOField(42, usuario.getPuntodeventaId()));
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				if (isoResponse != null && isoResponse.getString(63) != null)
				{
					string[] registros = StringUtil.separar(isoResponse.getString(63), "@");
					array = new TipoProductoDTO[registros.Length];
					for (int i = 0; i < registros.Length; i++)
					{
						string[] campos = StringUtil.separar(registros[i], "|");
						TipoProductoDTO tipoProductoDTO = new TipoProductoDTO();
						tipoProductoDTO.setId(campos[0]);
						tipoProductoDTO.setDescripcion(campos[1]);
						array[i] = tipoProductoDTO;
					}
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException ex)
					{
						Logger.getLogger(ClassLiteral<Comunes>.Value.getName()).log(Level.SEVERE, null, ex);
					}
				}
			}
			return array;
		}

		/// <summary>
		/// Sends the merchant id in field 32 and the point-of-sale id in field 42. As in
		/// consultarTipoProducto, it parses field 63 whenever present into "@"-separated records of
		/// transaction id and value.
		/// </summary>
		public virtual AceptacionDTO[] consultarAceptacion(UsuarioDTO usuario)
		{
			AceptacionDTO[] array = null;
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "880008"));
				isoRequest.set(new ISOField(7, ISODate.getDateTime(new Date())));
				isoRequest.set(new ISOField(11, "111111"));
				isoRequest.set(new ISOField(32, usuario.getComercioId()));
				isoRequest.set(new ISOField(42, usuario.getPuntodeventaId()));
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				if (isoResponse != null && isoResponse.getString(63) != null)
				{
					string[] registros = StringUtil.separar(isoResponse.getString(63), "@");
					array = new AceptacionDTO[registros.Length];
					for (int i = 0; i < registros.Length; i++)
					{
						string[] campos = StringUtil.separar(registros[i], "|");
						AceptacionDTO aceptacionDTO = new AceptacionDTO();
						aceptacionDTO.setIdTransaccion(campos[0]);
						aceptacionDTO.setValor(campos[1]);
						array[i] = aceptacionDTO;
					}
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException ex)
					{
						Logger.getLogger(ClassLiteral<Comunes>.Value.getName()).log(Level.SEVERE, null, ex);
					}
				}
			}
			return array;
		}

		/// <summary>
		/// Returns true only when a response arrives with field 39 equal to "00". The transaction
		/// id is sent as-is in field 63.
		/// </summary>
		public virtual bool checkAceptacion(UsuarioDTO usuario, string idTransaccion)
		{
			bool result = false;
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "881008"));
				isoRequest.set(new ISOField(7, ISODate.getDateTime(new Date())));
				isoRequest.set(new ISOField(11, "111111"));
				isoRequest.set(new ISOField(32, usuario.getComercioId()));
				isoRequest.set(new ISOField(63, idTransaccion));
				ISOMsg isoResponse = this.channel.sendAndReceive(isoRequest);
				if (isoResponse != null)
				{
					result = isoResponse.getString(39).Equals("00");
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException ex)
					{
						Logger.getLogger(ClassLiteral<Comunes>.Value.getName()).log(Level.SEVERE, null, ex);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Sends the message in field 63 and the phone number in field 123. The reply from
		/// sendAndReceive is not read, and result keeps its initial false.
		/// </summary>
		public virtual bool sendSMS(string celular, string mensaje, string idTransaccion)
		{
			bool result = false;
			try
			{
				ISOMsg isoRequest = new ISOMsg();
				isoRequest.setMTI("0220");
				isoRequest.set(new ISOField(3, "100300"));
				isoRequest.set(new ISOField(7, ISODate.getDateTime(new Date())));
				isoRequest.set(new ISOField(11, "111111"));
				// zeropad pads the transaction id to 12 digits, so "345" becomes "000000000345".
				isoRequest.set(new ISOField(37, ISOUtil.zeropad(idTransaccion, 12)));
				isoRequest.set(new ISOField(63, mensaje));
				isoRequest.set(new ISOField(123, celular));
				this.channel.sendAndReceive(isoRequest);
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
			}
			finally
			{
				if (this.channel != null)
				{
					try
					{
						this.channel.disconnect();
					}
					catch (IOException ex)
					{
						Logger.getLogger(ClassLiteral<Comunes>.Value.getName()).log(Level.SEVERE, null, ex);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// This static field is shared by every instance. It is null until a constructor runs, and
		/// each constructor reassigns it from LogSocketListener.getInstance.
		/// </summary>
		private static com.bridator.util.LogSocketListener logger = null;
	}
}
