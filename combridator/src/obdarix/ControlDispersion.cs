/*
 * Sends two kinds of ISO 8583 "0220" messages over one channel and turns each reply into a
 * ControlDispersionDTO. One carries a program id, terminal id and key under processing code
 * 880011; the other carries only a terminal id under 880010. Both methods build the request, block
 * on sendAndReceive, and reduce every outcome to response "00" or "99" with either a payload or an
 * error text, so no exception reaches the caller. The channel is either handed in or created and
 * connected by the host/port constructor, and it stays open across calls.
 */
using System;
using java.util;
using org.jpos.iso;
using java.lang;
using com.bridator.obdarix.dto;
using com.bridator.obdarix.util;

namespace com.bridator.obdarix {
    public class ControlDispersion : java.lang.Object {
        /// <summary>
        /// Shared by both methods and never closed here, so the same connection serves repeated
        /// calls.
        /// </summary>
        private com.bridator.iso.Channel channel;

        /// <summary>
        /// constructor
        /// </summary>
        public ControlDispersion(com.bridator.iso.Channel channel) {
            this.channel = channel;
        }

        /// <summary>
        /// Connects at construction, so each instance built this way has its own connection.
        /// </summary>
        public ControlDispersion(string host, int port) {
            channel = new com.bridator.iso.Channel(host, port);
            channel.connect();
        }

        /// <summary>
        /// A reply whose field 39 is "00" gives response "00", and any other reply gives "99".
        /// Field 63 of the reply is copied into the error text in both cases, even on success.
        /// </summary>
        public virtual ControlDispersionDTO GuardarDispersion(string idPrograma, string idTerminal, string clave) {
            ControlDispersionDTO controlDispersionDTO = new ControlDispersionDTO();

            try {
                ISOMsg request = new ISOMsg();
                request.setMTI("0220");
                request.set(new org.jpos.iso.ISOField(3, "880011"));
                // Field 7 is stamped with the current time at the moment of sending.
                request.set(new org.jpos.iso.ISOField(7, org.jpos.iso.ISODate.getDateTime(new java.util.Date())));
                request.set(new org.jpos.iso.ISOField(41, idPrograma));
                request.set(new org.jpos.iso.ISOField(42, idTerminal));
                request.set(new org.jpos.iso.ISOField(43, clave));
                // A null reply is treated the same as a failed connection further down.
                ISOMsg response = channel.sendAndReceive(request);

                if (response != null) {
                    if (java.lang.String.instancehelper_equals(response.getString(39), "00")) {
                        controlDispersionDTO.setResponse("00");
                        controlDispersionDTO.setError(response.getString(63));
                    } else {
                        controlDispersionDTO.setResponse("99");
                        controlDispersionDTO.setError(response.getString(63));
                    }
                } else {
                    controlDispersionDTO.setResponse("99");
                    controlDispersionDTO.setError("NO se establecio conexion con el servidor");
                }
            }
            catch (System.Exception)
            {
                // Any exception while building, sending or reading is reduced to "99" with a fixed
                // message, and the exception itself is discarded.
                controlDispersionDTO.setResponse("99");
                controlDispersionDTO.setError("Ocurrio un problema durante la consulta de la dispersion");
            }
            return controlDispersionDTO;
        }

        /// <summary>
        /// Follows the same flow as GuardarDispersion with processing code 880010 and only the
        /// terminal id, in field 41. On success the payload comes from field 124 instead of field
        /// 63.
        /// </summary>
        public virtual ControlDispersionDTO ConsultarDispersion(string idTerminal) {
            ControlDispersionDTO controlDispersionDTO = new ControlDispersionDTO();

            try {
                ISOMsg request = new ISOMsg();
                request.setMTI("0220");
                request.set(new org.jpos.iso.ISOField(3, "880010"));
                request.set(new org.jpos.iso.ISOField(7, org.jpos.iso.ISODate.getDateTime(new java.util.Date())));
                request.set(new org.jpos.iso.ISOField(41, idTerminal));
                ISOMsg response = channel.sendAndReceive(request);

                if (response != null) {
                    if (java.lang.String.instancehelper_equals(response.getString(39), "00")) {
                        controlDispersionDTO.setResponse("00");
                        // Field 124 is cast to raw bytes and decoded with the platform default
                        // charset. If the field is missing or not a byte array, the cast or the
                        // String construction throws, and the catch below turns that into "99".
                        controlDispersionDTO.setDataresponse(java.lang.String.newhelper((byte[])response.getValue(124)));

                    } else {
                        controlDispersionDTO.setResponse("99");
                        controlDispersionDTO.setError(response.getString(63));
                    }
                } else {
                    controlDispersionDTO.setResponse("99");
                    controlDispersionDTO.setError("NO se establecio conexion con el servidor");
                }
            }
            catch (System.Exception)
            {
                controlDispersionDTO.setResponse("99");
                controlDispersionDTO.setError("Ocurrio un problema durante la consulta de la dispersion");
            }
            return controlDispersionDTO;
        }

        private static com.bridator.util.LogSocketListener logger = null;
    }
}
