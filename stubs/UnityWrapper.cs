// Stand-in for com.ifree.utils.UnityWrapper, the Java side of the SMS payment library, which
// SmsPlugin reaches through AndroidJavaClass. A billing service is not rebuilt: this one always
// answers unpaid. It answers through UnitySendMessage, as the Java library does.
using System.Collections.Generic;
using UnityEngine;

namespace com.ifree.utils
{
	public static class UnityWrapper
	{
		static string objectName;
		public static List<string> lifecycle = new List<string>();

		// Tariff group id: its name and its price.
		static Dictionary<string, string[]> tariffGroups = new Dictionary<string, string[]>
		{
			{ "coins_small", new[] { "100 coins", "29 RUB" } },
			{ "coins_large", new[] { "1000 coins", "199 RUB" } },
		};

		public static void init(string unityObjectName)
		{
			objectName = unityObjectName;
			Player.UnitySendMessage(objectName, "LibraryInitListener", "Initialized");
		}

		public static void pay(string id)
		{
			Player.UnitySendMessage(objectName, "PurchaseUnconfirmed", id);
		}

		public static void show(string unityObjectName)
		{
			objectName = unityObjectName;
			Player.UnitySendMessage(objectName, "Canceled", "");
		}

		public static void onStart()
		{
			lifecycle.Add("onStart");
		}

		public static void onStop()
		{
			lifecycle.Add("onStop");
		}

		public static string getNameTariffGroup(string id)
		{
			return tariffGroups.ContainsKey(id) ? tariffGroups[id][0] : "";
		}

		public static string getPriceTariffGroup(string id)
		{
			return tariffGroups.ContainsKey(id) ? tariffGroups[id][1] : "";
		}
	}
}
