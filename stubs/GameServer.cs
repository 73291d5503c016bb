// Stand-in for the game's server, which is not here: the server connection hands it each request
// in process, and it answers with data built from the request.
public static class GameServer
{
	public static DEObjectData Answer(DEServerRequest request)
	{
		DEDebug.Log("Server (stand-in) answered: " + request.command);
		return new DEObjectData(request.command, "data for " + request.command);
	}
}
