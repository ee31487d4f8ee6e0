/*
 * Supplies the JDBC 4 stream, large-object and wrapper members of java.sql.ResultSet and
 * java.sql.Wrapper on the partial ResultSetImpl class, each as an explicit C# interface
 * implementation. Every one of these members throws java.lang.AbstractMethodError instead of
 * updating a column or unwrapping, with a message made of the Java class name, the method name and
 * its JVM descriptor. None of them reads or changes object state, so call order does not matter. A
 * private nested CallerID subclass ends the class.
 */
using System;
namespace com.mysql.jdbc
{
    /// <summary>
    /// JDBC result set of the MySQL driver.
    /// </summary>
    public partial class ResultSetImpl : global::java.lang.Object, global::java.sql.ResultSet, global::java.sql.Wrapper, ResultSetInternalMethods
    {
        /// <summary>
        /// HideFromJava keeps this member out of the Java-visible view, and because it is an
        /// explicit implementation, C# code reaches it only through a java.sql.ResultSet reference.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateNClob(int columnIndex, global::java.io.Reader reader, long length)
        {
            // The descriptor (ILjava.io.Reader;J)V reads as int, Reader, long returning void,
            // matching the three parameters. No argument is checked before the throw, so a null
            // reader or a negative length gives this same error.
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateNClob(ILjava.io.Reader;J)V");
        }

        /// <summary>
        /// The label overloads differ only in descriptor: the column label appears as
        /// Ljava.lang.String; where the index overload has I.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateNClob(string columnLabel, global::java.io.Reader reader, long length)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateNClob(Ljava.lang.String;Ljava.io.Reader;J)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateNCharacterStream(int columnIndex, global::java.io.Reader reader)
        {
            // Without a length argument the descriptor has no J, which is how this message is told
            // apart from the length-taking overloads above.
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateNCharacterStream(ILjava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateNCharacterStream(string columnLabel, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateNCharacterStream(Ljava.lang.String;Ljava.io.Reader;)V");
        }

        /// <summary>
        /// Ascii and binary streams take an InputStream rather than a Reader, so their descriptors
        /// name Ljava.io.InputStream; in the second slot.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateAsciiStream(int columnIndex, global::java.io.InputStream stream)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateAsciiStream(ILjava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateBinaryStream(int columnIndex, global::java.io.InputStream stream)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateBinaryStream(ILjava.io.InputStream;)V");
        }

        /// <summary>
        /// The plain character stream uses a Reader like the N variants, so only the method name in
        /// the message separates the two.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateCharacterStream(int columnIndex, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateCharacterStream(ILjava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateAsciiStream(string columnLabel, global::java.io.InputStream stream)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateAsciiStream(Ljava.lang.String;Ljava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateBinaryStream(string columnLabel, global::java.io.InputStream stream)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateBinaryStream(Ljava.lang.String;Ljava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateCharacterStream(string columnLabel, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateCharacterStream(Ljava.lang.String;Ljava.io.Reader;)V");
        }

        /// <summary>
        /// The blob update takes an InputStream while the clob and nclob updates below take a
        /// Reader, which the descriptors repeat.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateBlob(int columnIndex, global::java.io.InputStream stream)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateBlob(ILjava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateBlob(string columnLabel, global::java.io.InputStream stream)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateBlob(Ljava.lang.String;Ljava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateClob(int columnIndex, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateClob(ILjava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateClob(string columnLabel, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateClob(Ljava.lang.String;Ljava.io.Reader;)V");
        }

        /// <summary>
        /// This two-argument updateNClob is a separate overload from the three-argument one at the
        /// top, and its message has no trailing J.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateNClob(int columnIndex, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateNClob(ILjava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.ResultSet.updateNClob(string columnLabel, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.updateNClob(Ljava.lang.String;Ljava.io.Reader;)V");
        }

        /// <summary>
        /// The descriptor ends in Ljava.lang.Object; because unwrap returns an object. The
        /// interface class passed in is never examined.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        object global::java.sql.Wrapper.unwrap(global::java.lang.Class iface)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.unwrap(Ljava.lang.Class;)Ljava.lang.Object;");
        }

        /// <summary>
        /// The Z return code stands for boolean, so callers get this error instead of a true or
        /// false answer.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        bool global::java.sql.Wrapper.isWrapperFor(global::java.lang.Class iface)
        {
            throw new global::java.lang.AbstractMethodError("com.mysql.jdbc.ResultSetImpl.isWrapperFor(Ljava.lang.Class;)Z");
        }

        /// <summary>
        /// Being private, this CallerID subclass can only be created from inside ResultSetImpl,
        /// through its empty parameterless constructor.
        /// </summary>
        private sealed class __CallerID : global::ikvm.@internal.CallerID
        {
            internal __CallerID()
            {
            }
        }
    }
}
