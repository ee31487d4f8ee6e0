/*
 * Sends a byte payload in field 120 of an ISO 8583 "0220" message with processing code 000000 and
 * reports whether the exchange threw. Both constructors load the LogSocketListener singleton into
 * a static field, so all instances log to the same place; the host/port constructor also connects.
 * enrolar disconnects the channel in its finally block, so a single call uses up the connection.
 */
using System;
using System.Text;
using java.util;
using org.jpos.iso;
using java.lang;
using com.bridator.obdarix.dto;
using com.bridator.obdarix.util;

namespace com.bridator.obdarix
{
    public class FingerPrint : java.lang.Object
    {
        private com.bridator.iso.Channel channel;
        /// <summary>
        /// costructor
        /// </summary>
        public FingerPrint(com.bridator.iso.Channel channel)
        {
            // logger is static, so every constructor reassigns it to the same shared instance.
            logger = com.bridator.util.LogSocketListener.getInstance();
            this.channel = channel;
        }

        /// <summary>
        /// constructor FingerPrint
        /// </summary>
        public FingerPrint(string host, int port)
        {
            java.lang.System.@out.println("INIciando-....");

            logger = com.bridator.util.LogSocketListener.getInstance();
            channel = new com.bridator.iso.Channel(host, port);
            logger.log(new java.lang.StringBuilder().append(getClass()).append(" Conectando ").toString());

            channel.connect();
        }

        /// <summary>
        /// Returns false on success and true when an exception occurred, and the content of the
        /// reply plays no part. A null data throws at the length read below, before the try, so
        /// that exception reaches the caller.
        /// </summary>
        public virtual bool enrolar(byte[] data)
        {
            bool error = false;
            byte[] response = new byte[999];
            byte[] second_response = new byte[System.Math.Max(data.Length - 999, 0)];
            org.jpos.iso.ISOMsg request;

            try
            {
                request = new org.jpos.iso.ISOMsg();
                request.setMTI("0220");
                request.set(new org.jpos.iso.ISOField(3, "000000"));
                request.set(120, data);
                logger.log("ENVIANDO");
                // The reply is not inspected; a send or receive that throws makes enrolar return
                // true, the error flag.
                channel.sendAndReceive(request);
            }
            catch (System.Exception exception)
            {
                error = true;
                logger.log(java.lang.Throwable.instancehelper_getMessage(exception));
                // The stack trace is written to the logger's print stream rather than to stderr.
                java.lang.Throwable.instancehelper_printStackTrace(exception, logger.getPrintStream());
            }
            finally
            {
                if (channel != null)
                {
                    try
                    {
                        // Runs after both success and failure, leaving the channel disconnected;
                        // nothing in this class reconnects it for a later call.
                        channel.disconnect();
                    }
                    catch (java.io.IOException iOException)
                    {
                        // A failed disconnect is logged at SEVERE and swallowed, so it does not
                        // change the returned flag.
                        java.util.logging.Logger.getLogger(ikvm.@internal.ClassLiteral<com.bridator.obdarix.FingerPrint>.Value.getName()).log(java.util.logging.Level.SEVERE, null, iOException);
                    }
                }
            }

            return error;
        }

        private static com.bridator.util.LogSocketListener logger = null;



    }

}
