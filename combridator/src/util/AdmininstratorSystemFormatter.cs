/*
 * Placeholder formatter whose only method, erouted, throws UnsupportedOperationException for every
 * message.
 */
namespace com.bridator.util
{
	using global::org.jpos.iso;
	using global::System;

	[Obsolete]
	public class AdmininstratorSystemFormatter : global::java.lang.Object, IFormatter
	{
		public virtual ISOMsg erouted(ISOMsg msg)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}
	}
}
