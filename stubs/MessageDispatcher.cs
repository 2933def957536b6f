// Stand-in for the ootii message dispatcher (com.ootii.Messages): listeners by message type; every
// message is delivered at once.
using System.Collections.Generic;
using System.Linq;

namespace com.ootii.Messages
{
	public interface IMessage
	{
		object Data { get; }
	}

	public delegate void MessageHandler (IMessage rMessage);

	public static class MessageDispatcher
	{
		class Message : IMessage
		{
			public object Data { get; set; }
		}

		static Dictionary<string, List<MessageHandler>> listeners = new Dictionary<string, List<MessageHandler>> ();

		public static void AddListener (string rMessageType, MessageHandler rHandler, bool rImmediate)
		{
			if (!listeners.ContainsKey (rMessageType))
				listeners [rMessageType] = new List<MessageHandler> ();
			listeners [rMessageType].Add (rHandler);
		}

		public static void RemoveListener (string rMessageType, MessageHandler rHandler, bool rImmediate)
		{
			if (listeners.ContainsKey (rMessageType))
				listeners [rMessageType].Remove (rHandler);
		}

		/// <summary>
		/// rDelay is ignored here and handlers run within this call; ootii holds back a message
		/// with a positive delay.
		/// </summary>
		public static void SendMessage (object rSender, string rMessageType, object rData, float rDelay)
		{
			if (!listeners.ContainsKey (rMessageType))
				return;
			Message message = new Message { Data = rData };
			foreach (MessageHandler handler in listeners [rMessageType].ToList ())
				handler (message);
		}
	}
}
