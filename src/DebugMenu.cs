using System.Collections.Generic;
using UnityEngine;

namespace AudioTestSpace
{
	public static class DebugMenu
	{
		// Gives the option's label, and does its work when pressed.
		public delegate void MenuOption(out string text, bool pressed);

		static List<KeyValuePair<string, MenuOption>> options = new List<KeyValuePair<string, MenuOption>>();

		public static void RemoveAllMenuOptions()
		{
			options.Clear();
		}

		public static void AddMenuOption(MenuOption option, string category)
		{
			options.Add(new KeyValuePair<string, MenuOption>(category, option));
		}

		// Draws each category's options as buttons under its label; a clicked button's option is
		// called pressed.
		public static void GuiUpdate()
		{
			float y = 0;
			List<string> categories = new List<string>();
			foreach (KeyValuePair<string, MenuOption> option in options)
				if (!categories.Contains(option.Key))
					categories.Add(option.Key);
			foreach (string category in categories)
			{
				GUI.Label(new Rect(0, y, 200, 20), category);
				foreach (KeyValuePair<string, MenuOption> option in options)
				{
					if (option.Key != category)
						continue;
					y += 20;
					string text;
					option.Value(out text, false);
					if (GUI.Button(new Rect(0, y, 200, 20), text))
						option.Value(out text, true);
				}
				y += 20;
			}
		}
	}
}
