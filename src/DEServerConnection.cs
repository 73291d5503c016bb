using System;
using System.Collections.Generic;

// The data the server answers with.
public class DEObjectData
{
	public string key;
	public object value;

	public DEObjectData(string key, object value)
	{
		this.key = key;
		this.value = value;
	}
}

public class DEServerRequest
{
	public readonly string command; // what the server is asked for
	Action<DEObjectData> responseCallback;

	public DEServerRequest(string command)
	{
		this.command = command;
	}

	public void SetResponseCallback(Action<DEObjectData> responseCallback)
	{
		this.responseCallback = responseCallback;
	}

	public void Respond(DEObjectData data)
	{
		if (responseCallback != null)
			responseCallback(data);
	}
}

public class DEServerConnection
{
	List<DEServerRequest> queue = new List<DEServerRequest>();

	public void Enqueue(DEServerRequest request)
	{
		queue.Add(request);
	}

	// Called once a frame: each request queued before this frame gets its answer.
	public void Update()
	{
		List<DEServerRequest> sent = queue;
		queue = new List<DEServerRequest>();
		foreach (DEServerRequest request in sent)
			request.Respond(GameServer.Answer(request));
	}
}
