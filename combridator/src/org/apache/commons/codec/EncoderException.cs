/*
 * Declares a Java-style exception for encode failures that carries only a message and keeps a
 * protected constructor for .NET serialization.
 */
namespace org.apache.commons.codec
{
	using global::System;

	[Serializable]
	public class EncoderException : global::java.lang.Exception
	{
		public EncoderException(string pMessage)
			: base(pMessage)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		protected EncoderException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
