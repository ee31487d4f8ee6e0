namespace com.bridator.util
{
	/// <summary>
	/// A task the daemon runs on start or stop, named by &lt;prefix&gt;.start.helper or
	/// &lt;prefix&gt;.stop.helper and built with the connection; true when it did its work.
	/// </summary>
	public interface IHelper
	{
		bool process();
	}
}
