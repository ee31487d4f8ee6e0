using org.jpos.iso;

namespace com.bridator.util
{
	/// <summary>
	/// Processes one request message and returns the answer to send back.
	/// </summary>
	public interface IFormatter
	{
		ISOMsg erouted(ISOMsg msg);
	}
}
