using System.Threading;
using belneVik.Header.Interface;
using belneVik.Header.Struct;

namespace Account
{
	/// <summary>
	/// In-process event for one payload type; handlers run synchronously on the publisher's thread.
	/// Every handler gets every publication with its name and filters on that name itself.
	/// </summary>
	internal class EventBus<T0> : IEventBus<T0>
	{
		private event EventBusHandler<T0>? handlers;

		public int GetSubscriberCount()
		{
			return this.subscriberCount;
		}

		public void Subscribe(string name, EventBusHandler<T0> handler)
		{
			this.handlers += handler;
			Interlocked.Increment(ref this.subscriberCount);
		}

		public void Unsubscribe(EventBusHandler<T0> handler)
		{
			this.handlers -= handler;
			// Decrements even if the handler was never subscribed, so the count can drift from the
			// real handler list.
			Interlocked.Decrement(ref this.subscriberCount);
		}

		public void Publish(string name, T0 value)
		{
			// Read once, so a handler unsubscribed meanwhile cannot leave a null to invoke.
			var snapshot = this.handlers;
			if (snapshot != null)
			{
				snapshot(name, value);
			}
		}

		private int subscriberCount;
	}
}
