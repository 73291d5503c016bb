#if UNITY_WSA
using UnityEngine;

public class MessagingPlugin_Microsoft : MessagingPlugin {

	public MessagingPlugin_Microsoft() {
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
