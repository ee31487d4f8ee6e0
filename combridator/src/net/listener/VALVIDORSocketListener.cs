/*
 * Receives jPOS ISO requests and answers each one on a pool thread. Every request's field 0 holds
 * pipe-separated text: the first part picks the kind of message and the second part its type or
 * code. Messages of kind 800 are answered directly. Any other kind is routed to a formatter looked
 * up by code in this server's map and loaded with the shared connection. Thread limits are static
 * and read once from properties, while the formatter map is set only by the constructors that take
 * a server.
 */
using System;
using com.bridator.connection;
using com.bridator.dto;
using com.bridator.logic;
using com.bridator.util;
using java.text;
using org.jpos.iso;
using org.jpos.util;


namespace com.bridator.net.listener
{
    public class VALVIDORSocketListener : System.Object, ISORequestListener
    {
        private VALVIDORConnection valvidorConnection;
        private java.util.Map formatters;
        private static int minThread;
        private static int maxThread;
        private ThreadPool poolMessage;
        private int idServidor = 0;
        private static ReadPropertiesFile prop;
        private static string prefix;


        /// <summary>
        /// Reads the prefix first, because both thread-bound keys are built from it; a missing or
        /// non-numeric value makes parseInt throw during type initialization.
        /// </summary>
        static VALVIDORSocketListener()
        {
            prop = ReadPropertiesFile.getInstance();
            prefix = ReadPropertiesFile.getProperty("prefix");
            minThread = java.lang.Integer.parseInt(ReadPropertiesFile.getProperty(prefix + ".listener.minThread"));
            maxThread = java.lang.Integer.parseInt(ReadPropertiesFile.getProperty(prefix + ".listener.maxThread"));
        }

        /// <summary>
        /// Used alone, this constructor leaves formatters null, so every message whose kind is not
        /// 800 is answered "003|".
        /// </summary>
        public VALVIDORSocketListener()
            : base()
        {
            formatters = null;
            valvidorConnection = null;
            /** Inicializar Pool de Thread */
            poolMessage = new ThreadPool(minThread, maxThread);
            /** Inicializar Pool de Connexiones */
            valvidorConnection = VALVIDORConnection.getInstance();
        }

        /// <summary>
        /// The this() call runs first, so the pool and connection exist before the formatter map is
        /// loaded for this id.
        /// </summary>
        public VALVIDORSocketListener(int idServidor)
            : this()
        {
            this.idServidor = idServidor;
            formatters = HelperLogicSingleton.getInstance().getFormatters(idServidor);


        }

        public VALVIDORSocketListener(ServerDTO serverDTO)
            : this()
        {
            // The server id arrives as text; a non-numeric id throws NumberFormatException here.
            idServidor = java.lang.Integer.parseInt(serverDTO.getId());
            formatters = HelperLogicSingleton.getInstance().getFormatters(idServidor);


        }


        /// <summary>
        /// Returns true as soon as the request is queued, before any reply exists; a failure while
        /// queuing is only printed.
        /// </summary>
        public virtual bool process(ISOSource source, ISOMsg msg)
        {

            /** Ingreso de Request al pool de Requerimientos */
            try
            {

                Console.WriteLine("MSG (0) {" + msg.getString(0) + "}");
                poolMessage.execute(new Process(this, source, msg));

            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);

            }



            return true;
        }

        /// <summary>
        /// Carries one request, its source and the listener, whose formatters and connection run()
        /// reads.
        /// </summary>
        internal sealed class Process : java.lang.Object, java.lang.Runnable
        {
            private readonly VALVIDORSocketListener outerInstance;



            private ISOSource source = null;
            private ISOMsg msg = null;



            public Process(VALVIDORSocketListener valvidorSktListener, ISOSource source, ISOMsg msg)
            {
                this.outerInstance = valvidorSktListener;
                this.source = source;
                this.msg = msg;

            }
            public void run()
            {
                IFormatter fmtObj = null;
                ObjectDynamicCaller objLoader = new ObjectDynamicCaller();
                try
                {
                    Console.WriteLine("MSG (2) {" + msg.getString(0) + "}");
                    // With "800|100000|..." this gives mensaje[0]="800" and mensaje[1]="100000";
                    // text with no separator yields one part, and reading mensaje[1] then throws
                    // into the catch, so no reply is sent.
                    string[] mensaje = StringUtil.separarComplex(msg.getString(0), "|");
                    ISOMsg respuesta = new ISOMsg();
                    if (java.lang.Integer.parseInt(mensaje[0]) == 800)
                    {
                        int tipo = java.lang.Integer.parseInt(mensaje[1]);
                        switch (tipo)
                        {
                            case 100000: //Conexion ON
                                SimpleDateFormat df = new SimpleDateFormat("yyyyMMdd");
                                SimpleDateFormat hf = new SimpleDateFormat("HHmm");
                                // The reply echoes the type, then the current date as yyyyMMdd and
                                // the time as HHmm, each followed by "|".
                                respuesta.set(new ISOField(0, "810|" + mensaje[1] + "|" + df.format(new java.util.Date()) + "|" + hf.format(new java.util.Date()) + "|"));
                                break;
                            case 100010: //Indicacion de cierre
                                respuesta.set(new ISOField(0, "810|100010|2@1:CERRADO;2:SIN VENTA|"));
                                break;
                            default:
                                // Any other 800 type gets the same "003|" reply as an unrouted
                                // message.
                                respuesta.set(new ISOField(0, "003|"));
                                break;
                        }
                    }
                    else
                    {
                        if (   outerInstance.formatters != null)
                        {
                            // The formatter map is keyed by the code reparsed to int and back, so
                            // "0123" looks up "123". An unknown code gives a null DTO, no formatter
                            // and the "003|" reply.
                            FormatterDTO formatterDTO = (FormatterDTO)outerInstance.formatters.get(java.lang.Integer.toString(java.lang.Integer.parseInt(mensaje[1])));
                            if (formatterDTO != null)
                            {
                                // A new formatter instance is loaded for every message and is
                                // given the listener's shared connection.
                                fmtObj = (IFormatter)objLoader.getFormatter(formatterDTO.getFormatterClass(),	  outerInstance.valvidorConnection);
                            }
                        }

                        Console.WriteLine("Formatter " + java.lang.String.valueOf(fmtObj));
                        if (fmtObj != null)
                        {
                            // The formatter's returned message replaces the empty reply entirely.
                            respuesta = fmtObj.erouted(msg);


                        }
                        else
                        {
                            respuesta.set(new ISOField(0, "003|"));
                        }

                    }

                    // The reply goes back through the source the request came from; if anything
                    // above throws, nothing is sent.
                    source.send(respuesta);

                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    Console.Error.WriteLine(e);
                }

            }


            }


    }

}
