#if UNITY_IOS
using UnityEngine;

public class MessagingPlugin_iOS : MessagingPlugin {

	public MessagingPlugin_iOS() {
	}

	public bool HasPendingMessages() {
		return false;
	}

	public bool NextMessage() {
		return false;
	}

	public string GetPendingMethod() {
		return null;
	}

	public string GetPendingMessage() {
		return null;
	}
}
#endif
