using System;
using System.Collections.Generic;
using UnityEngine;

namespace Priralin
{
	// An atlas asset, as Unity loads one.
	public class UITextureAtlas : UnityEngine.Object
	{
	}

	public class UIControlInfo
	{
		public string size;
		public string spriteId;
	}

	public class UIControl
	{
		public string name;
		public UIControlInfo info = new UIControlInfo(); // shared by the controls made from one view
		public List<UIControl> children = new List<UIControl>();

		// Null when there is no such control or it is of another type.
		public T FindControl<T>(string name, bool recursive) where T : UIControl
		{
			foreach (UIControl child in children)
			{
				T found = child.name == name ? child as T : null;
				if (found == null && recursive)
					found = child.FindControl<T>(name, true);
				if (found != null)
					return found;
			}
			return null;
		}

		// An index of -1 adds the control at the end; layout is not done here.
		public T Add<T>(T control, bool layout, int index) where T : UIControl
		{
			children.Insert(index < 0 ? children.Count : index, control);
			return control;
		}

		public UIControlInfo MakeInfoUnique()
		{
			info = new UIControlInfo { size = info.size, spriteId = info.spriteId };
			return info;
		}

		internal UIControl Copy()
		{
			UIControl copy = (UIControl)MemberwiseClone();
			copy.children = children.ConvertAll(child => child.Copy());
			return copy;
		}
	}

	public class UIControl_Container : UIControl
	{
	}

	public class UIControl_DrawCall : UIControl
	{
	}

	public class UIControl_Sprite : UIControl
	{
	}

	public static class UISystem
	{
		public static Rect safeArea = new Rect(0, 0, Screen.width, Screen.height);
		static Dictionary<string, UIControl> views = new Dictionary<string, UIControl>();

		// Builds the control and its children from the view of that id (Resources/UI/<id>), read once.
		// Each line of a view is a control: its name, its type, then its info as key=value; the first
		// line is the view's own control, the others its children.
		public static T CreateControl<T>(string id) where T : UIControl, new()
		{
			if (!views.ContainsKey(id))
			{
				UIControl view = new UIControl();
				TextAsset text = Resources.Load<TextAsset>("UI/" + id);
				foreach (string line in text == null ? new string[0] : text.text.Split('\n'))
				{
					string[] parts = line.Split(new[] { ' ', '\r' }, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length < 2)
						continue;
					UIControl control = view.name == null ? view : (UIControl)Activator.CreateInstance(Type.GetType("Priralin.UIControl_" + parts[1]));
					control.name = parts[0];
					for (int i = 2; i < parts.Length; i++)
						typeof(UIControlInfo).GetField(parts[i].Split('=')[0]).SetValue(control.info, parts[i].Split('=')[1]);
					if (control != view)
						view.children.Add(control);
				}
				views[id] = view;
			}
			T created = new T();
			created.name = id;
			created.info = views[id].info;
			created.children = views[id].children.ConvertAll(child => child.Copy());
			return created;
		}
	}
}
