/*
 * Declares a Java-style exception for decode failures that carries only a message and keeps a
 * protected constructor for .NET serialization.
 */
namespace org.apache.commons.codec
{
	using global::System;

	[Serializable]
	public class DecoderException : global::java.lang.Exception
	{
		public DecoderException(string pMessage)
			: base(pMessage)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		protected DecoderException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
