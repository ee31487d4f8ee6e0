/*
 * Receives ISO 8583 requests through the jPOS request-listener callback and answers each one
 * asynchronously. The listener queues every incoming message as a Process task on its own thread
 * pool, so the receiving thread returns at once. Each task reads the processing code from field 3
 * and picks one of three formatters, all built on the same VALVIDORConnection held by the
 * listener. The task then sends the reply back through the original ISOSource. When the code is
 * unknown or processing throws, the reply carries "99" in field 39.
 */
using System;
using com.bridator.bigdata.protocol.formatter;
using com.bridator.connection;
using com.bridator.util;
using org.jpos.iso;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.bridator.bigdata.protocol
{
    
    
    [Implements(new string[] {
            "org.jpos.iso.ISORequestListener"})]
    public class ListenerFingerprint : java.lang.Object, ISORequestListener
    {
        
        // Each listener instance builds its own pool from these two sizes: at least 100 and at
        // most 200 worker threads.
        private static int minThread = 100;
        
        private static int maxThread = 200;
        
        // Set once in the constructor and read by every queued task through connectionOf.
        private VALVIDORConnection valvidorConnection;
        
        private org.jpos.util.ThreadPool poolMessage;
        
        [LineNumberTable(new byte[] {
                159, 173, 232, 61, 117, 167, 111, 107})]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
                "java.lang.Exception"})]
        public ListenerFingerprint()
        {
            // The pool must exist before process is called, because process hands every message to
            // it.
            poolMessage = new org.jpos.util.ThreadPool(minThread, maxThread);
            java.lang.System.@out.println("Iniciando Listener ISO");
            this.valvidorConnection = VALVIDORConnection.getInstance();
        }
        
        [LineNumberTable(new byte[] {
                159, 179, 130, 111, 191, 11, 2, 97, 134})]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool process(ISOSource source, ISOMsg msg)
        {
            // The flag is never changed, so process returns false whether or not the task was
            // queued.
            bool flag = false;
            try
            {
                java.lang.System.@out.println("Entrada Mensaje");
                // Queuing rather than running inline lets the caller return immediately; the reply
                // is sent later from a pool thread.
                this.poolMessage.execute(new Process(this, source, msg));
            }
            catch (System.Exception ex)
            {
                // If the error does not map to a java.lang.Exception, it is rethrown; otherwise it
                // is only printed and the message gets no reply.
                global::java.lang.Exception exception = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                exception.printStackTrace();
            }
            return flag;
        }
        
        // Static accessor that lets the nested Process task reach the listener's private
        // connection.
        [LineNumberTable((ushort)24)]
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static VALVIDORConnection connectionOf(ListenerFingerprint listenerFingerprint)
        {
            return listenerFingerprint.valvidorConnection;
        }
        
        // One queued unit of work: it holds the listener, the request and the channel that must
        // receive the reply.
        [InnerClass(null, 0)]
        [SourceFile("ListenerFingerprint.java")]
        [Implements(new string[] {
            "java.lang.Runnable"})]
        internal sealed class Process : java.lang.Object, java.lang.Runnable
        {
            
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal ListenerFingerprint outer;
            
            private ISOSource source;
            
            private ISOMsg msg;
            
            [LineNumberTable(new byte[] {
                    2, 239, 61, 103, 167, 103, 103})]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Process(ListenerFingerprint listener, ISOSource source, ISOMsg msg)
            {
                this.outer = listener;
                this.source = source;
                this.msg = msg;
            }
            
            [LineNumberTable(new byte[] {
                    8, 98, 113, 98, 98, 98, 98, 102, 131, 98, 
                    130, 102, 114, 127, 20, 157, 118, 109, 130, 118, 
                    109, 130, 119, 110, 130, 255, 9, 77, 255, 15, 
                    69, 226, 60, 98, 167, 2, 98, 103, 231, 59, 
                    255, 15, 69, 229, 60, 98, 167, 5, 98, 135, 
                    233, 48, 98, 135, 114, 191, 8, 164, 255, 15, 
                    69, 226, 60, 98, 167, 2, 98, 103, 238, 54, 
                    98, 203, 255, 15, 69, 226, 60, 98, 167, 2, 
                    98, 103, 227, 59, 255, 15, 69, 226, 60, 98, 
                    167, 2, 98, 135, 98})]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void run()
            {
                // The clone is the default reply and keeps the request's fields; a formatter
                // result replaces it only when one of the three codes matches.
                ISOMsg isomsg = (ISOMsg)this.msg.clone();
                try
                {
                    // Turns the request MTI into its response form, for example 0200 becomes 0210.
                    isomsg.setResponseMTI();
                    // A missing or non-numeric field 3 throws here, which leads to the catch block
                    // and an error reply.
                    int processingCode = java.lang.Integer.parseInt(this.msg.getString(3));
                    global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("Procesando Mensaje ").append(ListenerFingerprint.connectionOf(this.outer).numeroConexiones()).toString());
                    // For example, a field 3 of "708002" parses to 708002 and is handled by
                    // ConsultarHuellaFormatter.
                    switch (processingCode)
                    {
                        case 708001:
                            SaveFormatter saveFormatter = new SaveFormatter(ListenerFingerprint.connectionOf(this.outer));
                            isomsg = saveFormatter.erouted(this.msg);
                            break;
                        case 708002:
                            ConsultarHuellaFormatter consultarHuellaFormatter = new ConsultarHuellaFormatter(ListenerFingerprint.connectionOf(this.outer));
                            isomsg = consultarHuellaFormatter.erouted(this.msg);
                            break;
                        case 708003:
                            AuditoriaHuellasFormatter auditoriaHuellasFormatter = new AuditoriaHuellasFormatter(ListenerFingerprint.connectionOf(this.outer));
                            isomsg = auditoriaHuellasFormatter.erouted(this.msg);
                            break;
                        // Unknown codes still get a reply: the cloned request with response code
                        // "99".
                        default:
                            isomsg.set(new ISOField(39, "99"));
                            break;
                    }
                }
                catch (System.Exception ex)
                {
                    // Exceptions that do not map to a Java exception are rethrown, but the finally
                    // block still sends whatever isomsg holds.
                    global::java.lang.Exception exception = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (exception == null)
                    {
                        throw;
                    }
                    exception.printStackTrace();
                    try
                    {
                        // If the error came from inside a formatter, isomsg is still the clone, so
                        // the error fields go onto the echoed request.
                        isomsg.set(new ISOField(39, "99"));
                        // Field 123 carries the exception text back to the caller.
                        isomsg.set(new ISOField(123, exception.getMessage()));
                    }
                    catch (ISOException isoException)
                    {
                        isoException.printStackTrace();
                    }
                }
                finally
                {
                    // Sending happens in finally, so each handled request gets exactly one reply
                    // attempt; send failures are only printed.
                    try
                    {
                        this.source.send(isomsg);
                    }
                    catch (global::java.io.IOException ioException)
                    {
                        ioException.printStackTrace();
                    }
                    catch (global::org.jpos.iso.ISOException isoException)
                    {
                        isoException.printStackTrace();
                    }
                }
            }
        }
    }
}
