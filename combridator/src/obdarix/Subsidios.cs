/*
 * Turns one cash amount and a user's identifiers into an ISO 8583 request, sends it over the
 * channel, and folds every outcome into the returned DTO instead of throwing, whether that outcome
 * is a reply or a failure. The host and port constructor calls connect itself, while the other
 * constructor stores the given channel without calling connect. Each call builds a new message, so
 * calls share only the channel.
 */
using org.jpos.iso;
using com.bridator.obdarix.dto;

namespace com.bridator.obdarix {
    /// <summary>
    /// Registers cash with an ISO 8583 0220 message, processing code 880012 in field 3. The
    /// channel is opened once and stays open across calls.
    /// </summary>
    public class Subsidios : java.lang.Object {
        private com.bridator.iso.Channel channel;

        public Subsidios(com.bridator.iso.Channel channel) {
            this.channel = channel;
        }

        public Subsidios(string host, int port) {
            channel = new com.bridator.iso.Channel(host, port);
            // connect runs before the object exists, and nothing here catches an exception from
            // it, so such an exception escapes the constructor.
            channel.connect();
        }

        public virtual RegistroEfectivoResponseDTO registroEfectivo(string valor, UsuarioDTO usuario) {
            RegistroEfectivoResponseDTO registroEfectivoResponseDTO = new RegistroEfectivoResponseDTO();

            try {
                ISOMsg request = new ISOMsg();
                request.setMTI("0220");
                request.set(new ISOField(3, "880012"));
                request.set(new ISOField(4, valor));
                request.set(new ISOField(7, ISODate.getDateTime(new java.util.Date())));
                request.set(new ISOField(32, usuario.getComercioId()));
                request.set(new ISOField(41, usuario.getTerminalId()));
                request.set(new ISOField(42, usuario.getPuntodeventaId()));
                request.set(new ISOField(43, usuario.getClave()));
                ISOMsg response = channel.sendAndReceive(request);

                if (response != null) {
                    // Only an exact "00" in field 39 counts as success; every other code collapses
                    // to "99", with field 63, possibly null, as the error text.
                    if (java.lang.String.instancehelper_equals(response.getString(39), "00")) {
                        registroEfectivoResponseDTO.setResponse("00");
                    } else {
                        registroEfectivoResponseDTO.setResponse("99");
                        registroEfectivoResponseDTO.setError(response.getString(63));
                    }
                } else {
                    registroEfectivoResponseDTO.setResponse("99");
                    registroEfectivoResponseDTO.setError("NO se establecio conexion con el servidor");
                }
            }
            catch (System.Exception)
            {
                // Any exception while building, sending or reading ends here, including one caused
                // by a null usuario; the cause is dropped and only this fixed text remains.
                registroEfectivoResponseDTO.setResponse("99");
                registroEfectivoResponseDTO.setError("Ocurrio un problema durante el registro de efectivo");
            }
            return registroEfectivoResponseDTO;
        }
    }
}
