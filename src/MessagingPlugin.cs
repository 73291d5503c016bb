/// <summary>
/// Declares polling for pending messages, each giving a method name and message text.
/// </summary>
public interface MessagingPlugin {

	bool HasPendingMessages();

	bool NextMessage();

	string GetPendingMethod();

	string GetPendingMessage();
}
