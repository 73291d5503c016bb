using System;
using UnityEngine;

public class SmsPlugin : MonoBehaviour
{
	/// <summary>
	/// Set by Show, Pay and both tariff lookups; cleared by PurchaseConfirmed, PurchaseUnconfirmed
	/// and Canceled but not by MoneyCharged. While set, focus changes are not forwarded.
	/// </summary>
	static bool ignoreUnfocus;
	static SmsPlugin instance;
	/// <summary>
	/// Null until Start runs, so any static call made earlier does nothing, and the tariff lookups
	/// return an empty string.
	/// </summary>
	static AndroidJavaClass plugin;

	public static event Action onInited;
	public static event Action<string> purchaseConfirmed;
	public static event Action<string> purchaseUnconfirmed;
	public static event Action<string> moneyCharged;
	public static event Action<string> canceled;

	void Start()
	{
		plugin = new AndroidJavaClass("com.ifree.utils.UnityWrapper");
		instance = this;
	}

	public void PurchaseConfirmed( string data )
	{
		Debug.Log( "-=> Lormevan: PurchaseConfirmed: " + data );

		if (purchaseConfirmed != null)
		{
			purchaseConfirmed(data);
		}

		ignoreUnfocus = false;
	}

	public void PurchaseUnconfirmed(string data)
	{
		Debug.Log( "-=> Lormevan: PurchaseUnconfirmed: " + data );
		
		if (purchaseUnconfirmed != null)
		{
			purchaseUnconfirmed(data);
		}

		ignoreUnfocus = false;
	}

	/// <summary>
	/// Leaves ignoreUnfocus set, so focus forwarding stays off until a confirm, unconfirm or cancel
	/// callback arrives.
	/// </summary>
	public void MoneyCharged(string data)
	{
		Debug.Log( "-=> Lormevan: MoneyCharged: " + data );

		if (moneyCharged != null)
		{
			moneyCharged(data);
		}
	}

	public void Canceled(string data)
	{
		Debug.Log("-=> Lormevan: Canceled: " + data);

		if (canceled != null)
		{
			canceled(data);
		}

		ignoreUnfocus = false;
	}

	/// <summary>
	/// Gaining focus sends onStart and losing it sends onStop, unless ignoreUnfocus is set or Start
	/// has not run yet.
	/// </summary>
	void OnApplicationFocus( bool focusStatus )
	{
		if (plugin == null || ignoreUnfocus)
			return;

		if (focusStatus)
			plugin.CallStatic("onStart");
		else
			plugin.CallStatic("onStop");
	}

	/// <summary>
	/// Any event string other than "Initialized" is ignored.
	/// </summary>
	void LibraryInitListener( string evt )
	{
		if ( evt == "Initialized" && onInited != null )
			onInited();
	}

	public static void Show()
	{
		ignoreUnfocus = true;

		if (plugin != null && instance != null)
			plugin.CallStatic("show", instance.gameObject.name);
	}

	/// <summary>
	/// Each call adds the handler again, so calling twice makes it run twice per "Initialized"
	/// event.
	/// </summary>
	public static void Init( Action onInited )
	{
		SmsPlugin.onInited += onInited;
		Init ();
	}

	public static void Init()
	{
		if (plugin != null && instance != null)
			plugin.CallStatic("init", instance.gameObject.name);
	}

	public static void Pay( string id )
	{
		ignoreUnfocus = true;

		// Needs instance as well as plugin, although only id is passed.
		if ( plugin != null && instance != null )
			plugin.CallStatic( "pay", id );
	}

	public static string GetNameTariffGroup(string id)
	{
		ignoreUnfocus = true;

		if ( plugin != null )
		{
			return plugin.CallStatic<string>( "getNameTariffGroup", id );
		}

		return string.Empty;
	}

	public static string GetPriceTariffGroup(string id)
	{
		ignoreUnfocus = true;
		
		if ( plugin != null )
		{
			return plugin.CallStatic<string>( "getPriceTariffGroup", id );
		}
		
		return string.Empty;
	}
}
