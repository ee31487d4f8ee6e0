using com.bridator.bigdata.protocol.packager;
using org.jpos.iso;
using org.jpos.iso.channel;

namespace com.bridator.iso
{
	/// <summary>
	/// One connection to the transaction switch over PADChannel with BDataPackager: send a
	/// request and wait for its answer. A channel that is not connected, or an answer that does
	/// not come (the switch closes the connection or the timeout passes), gives a null answer,
	/// which the callers treat as no reply.
	/// </summary>
	public class Channel : java.lang.Object
	{
		private const int DEFAULT_TIMEOUT = 30000;

		private string host;

		private int port;

		private PADChannel channel;

		public Channel(string host, int port)
		{
			this.host = host;
			this.port = port;
			this.channel = null;
		}

		/// <summary>
		/// Fails with an IOException when the switch cannot be reached.
		/// </summary>
		public virtual void connect()
		{
			PADChannel padChannel = new PADChannel(host, port, new BDataPackager());
			padChannel.setTimeout(DEFAULT_TIMEOUT);
			padChannel.connect();
			channel = padChannel;
		}

		/// <summary>
		/// A request that cannot be packed or sent fails; an answer that does not come is null.
		/// </summary>
		public virtual ISOMsg sendAndReceive(ISOMsg request)
		{
			lock (this)
			{
				if (channel == null || !channel.isConnected())
				{
					return null;
				}
				channel.send(request);
				try
				{
					return channel.receive();
				}
				catch (java.io.IOException)
				{
					// End of stream or timeout: the receive has closed the channel.
					return null;
				}
			}
		}

		public virtual void disconnect()
		{
			lock (this)
			{
				if (channel != null && channel.isConnected())
				{
					channel.disconnect();
				}
			}
		}
	}
}
