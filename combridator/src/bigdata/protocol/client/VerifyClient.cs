/*
 * VerifyClient sends fingerprint requests as ISO messages over a PADChannel and turns the replies
 * into return values. A caller must build it, call connect, then use guardarHuella,
 * consultarHuella or auditoria, and finally call disconnect. All three operations reuse one
 * channel and overwrite the shared request field. None of them throw: failures are written to a
 * static LogSocketListener and show up only as a 0 result, an error on the value object, or false.
 * The listener is created once per process, on the first constructor call.
 */
using org.jpos.iso.channel;
using org.jpos.iso;
using com.bridator.bigdata.protocol.packager;
using java.io;
using com.bridator.util;
using java.util.logging;
using java.text;
using java.lang;
using org.apache.commons.codec.binary;
using IKVM.Attributes;

namespace com.bridator.bigdata.protocol.client
{
    public class VerifyClient: java.lang.Object
    {
        /// <summary>
        /// Set only by connect; operations before connect dereference it while it is still null.
        /// </summary>
        private PADChannel channel;
        private string host;
        private int port;
        /// <summary>
        /// Rebuilt by every operation, so concurrent calls on one instance would overwrite each
        /// other's message.
        /// </summary>
        private ISOMsg request;
        /// <summary>
        /// Shared by every instance; getLogger fills it lazily.
        /// </summary>
        private static LogSocketListener logger = null;

        /// <summary>
        /// Opens the log file once and keeps it for the life of the process; later calls return
        /// without doing anything.
        /// </summary>
        private static void getLogger()
        {
            if (logger == null)
            {
                // Minute-resolution timestamp, so a process started in another minute writes to a
                // new file.
                SimpleDateFormat dt = new SimpleDateFormat("yyyyMMdd-HHmm");
                try
                {
                    PrintStream ps = new PrintStream(new FileOutputStream(@"/var/local/core/logs/VERIFYCLIENT__" +
                                    dt.format(new java.util.Date()) + ".log"));
                    logger = new LogSocketListener(ps);
                }
                catch (FileNotFoundException ex)
                {
                    // If the file cannot be opened, the error goes to java.util.logging and the
                    // listener falls back to System.out.
                    Logger.getLogger(typeof(VerifyClient).FullName).
                                     log(Level.SEVERE, null, ex);
                    logger = new LogSocketListener();
                }
            }
        }

        public VerifyClient(string host, int port)
            : base()
        {
            this.host = host;
            this.port = port;
            VerifyClient.getLogger();
        }

        /// <summary>
        /// Opens a new channel with the BDataPackager on every call, so reconnecting replaces the
        /// old channel without closing it.
        /// </summary>
        [Throws(new string[] {
            "java.net.SocketException",
            "java.io.IOException"
        })]
        public virtual bool connect()
        {
            channel = new PADChannel(host, port, new BDataPackager());
            // 20000 ms timeout on channel operations; a server that stays silent longer makes
            // receive fail.
            channel.setTimeout(20000);
            channel.connect();
            return channel.isConnected();
        }

        /// <summary>
        /// Returns the number parsed from field 37 of the reply, or 0 when anything fails, since
        /// result is only assigned after a reply whose field 39 is "00".
        /// </summary>
        public virtual int guardarHuella(string documento, byte[] template1, byte[] template2, byte[] imagen1, byte[] imagen2)
        {
            int result = 0;
            request = new ISOMsg();
            try
            {
                request.setMTI("0220");
                request.set(new ISOField(3, "708001"));
                request.set(120, template1);
                request.set(121, template2);
                request.set(122, imagen1);
                request.set(123, imagen2);
                request.set(new ISOField(63, documento));
                // Only a connected channel is used; otherwise the exception below is raised and
                // then caught by the same method.
                if (channel.isConnected())
                {
                    channel.send(request);
                    ISOMsg response = channel.receive();
                    if (response != null)
                    {
                        // Any code other than "00" raises an exception whose message is the text
                        // from field 63 of the reply.
                        if (!String.instancehelper_equals(response.getString(39), "00"))
                        {
                            string message = response.getString(63);
                            throw new Exception(message);
                        }
                        // A non-numeric field 37 throws during parsing, which also leaves the
                        // result at 0.
                        result = java.lang.Integer.parseInt(response.getString(37));
                    }
                    else
                    {
                        throw new Exception("ERROR NO SE RECIBIO RESPUESTA DEL SERVIDOR");
                    }
                }
                else
                {
                    throw new Exception("ERROR NO ESTA CONECTADO CON EL SISTEMA DE VERIFICACION");
                }
            }
            catch (Exception ex)
            {
                // The stack trace is printed first so that it is kept even if the log call below
                // fails.
                ex.printStackTrace(logger.getPrintStream());
                try
                {
                    logger.log(new StringBuilder().append("err:").append(ex.toString()).toString());
                }
                catch (Exception ex2)
                {
                    ex2.printStackTrace(logger.getPrintStream());
                }
            }
            return result;
        }

        /// <summary>
        /// Always returns a value object: on success it holds the id, document and the four payload
        /// fields; otherwise only the error is set.
        /// </summary>
        public virtual VerifyResponseVO consultarHuella(string idHuella)
        {
            VerifyResponseVO vo = new VerifyResponseVO();
            request = new ISOMsg();
            try
            {
                request.setMTI("0220");
                request.set(new ISOField(3, "708002"));
                request.set(new ISOField(37, idHuella));
                if (channel.isConnected())
                {
                    channel.send(request);
                    ISOMsg response = channel.receive();
                    if (response != null)
                    {
                        // Any code other than "00" is reported as a missing id, whatever the
                        // actual cause.
                        if (String.instancehelper_equals(response.getString(39), "00"))
                        {
                            // An idHuella that is not numeric throws here and ends up in the
                            // generic catch below.
                            vo.setId(java.lang.Integer.parseInt(idHuella));
                            vo.setDocumento(response.getString(63));
                            vo.setTemplate1(response.getString(120));
                            vo.setTemplate2(response.getString(121));
                            vo.setImagen1(response.getString(122));
                            vo.setImagen2(response.getString(123));
                        }
                        else
                        {
                            vo.setError("NO EXISTE EL ID DE HUELLA");
                        }
                    }
                    else
                    {
                        vo.setError("ERROR NO SE RECIBIO RESPUESTA");
                    }

                }
                else
                {
                    vo.setError("ERROR NO ESTA CONECTADO CON EL SISTEMA DE VERIFICACION");
                }
            }
            catch (Exception ex)
            {
                ex.printStackTrace(logger.getPrintStream());
                vo.setError("ERROR CONSULTANDO LA HUELLA");
            }
            return vo;
        }

        /// <summary>
        /// Returns true whenever any reply arrives; the content of the reply is not inspected.
        /// </summary>
        public virtual bool auditoria(string idHuella, byte[] template, byte[] imagen)
        {
            bool answered = false;
            request = new ISOMsg();
            try
            {
                request.setMTI("0220");
                request.set(new ISOField(3, "708003"));
                request.set(new ISOField(37, idHuella));
                request.set(120, template);
                request.set(122, imagen);
                if (channel.isConnected())
                {
                    channel.send(request);
                    ISOMsg response = channel.receive();
                    if (response != null)
                    {
                        answered = true;
                    }
                    else
                    {
                        throw new Exception("NO SE RECIBIO RESPUESTA");
                    }
                }
                else
                {
                    throw new Exception("ERROR NO ESTA CONECTADO CON EL SISTEMA DE VERIFICACION");
                }
            }
            catch (Exception ex)
            {
                ex.printStackTrace(logger.getPrintStream());
                // The id is prefixed so that audit failures can be matched to a fingerprint in the
                // log.
                logger.log(new StringBuilder().append(idHuella).append(":").append(ex.toString()).toString());
            }
            return answered;
        }

        /// <summary>
        /// Closes the channel only if it is still connected, so repeated calls are harmless once
        /// connect has been called.
        /// </summary>
        [Throws(new string[] {
            "java.io.IOException"
        })]
        public virtual void disconnect()
        {
            if (channel.isConnected())
            {
                channel.disconnect();
            }
        }
    }
}
