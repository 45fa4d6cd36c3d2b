using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of a menu list. The static Instance of each kind of row holds all its rows in Buttons.
/// </summary>
public abstract class MenuListButton
{
	/// <summary>
	/// Where the row's parts go, from the row's top; set in the inspector.
	/// </summary>
	[Serializable]
	public class ButtonInfo
	{
		public Rect backgroundRect;

		public Rect nameRect;
	}

	public string Id { get; set; }
	public string Name { get; set; }
	public string Description { get; set; }
	public bool IsBought { get; set; }
	public bool IsSelected { get; set; }
	public bool IsChecked { get; set; }
	public ButtonInfo Info { get; set; }
	public ButtonInfo CheckedInfo { get; set; }
	public GUISkin MenuSkin { get; set; }
	public Texture2D ButtonBackground { get; set; }
	public Font ButtonNameFont { get; set; }
	public List<MenuListButton> Buttons { get; set; }

	public void UncheckAll()
	{
		foreach (MenuListButton button in Buttons)
			button.IsChecked = false;
	}

	public void UnselectAll()
	{
		foreach (MenuListButton button in Buttons)
			button.IsSelected = false;
	}

	public void SetChecked(MenuListButton button)
	{
		button.IsChecked = true;
	}

	/// <summary>
	/// The rows with those ids, in the ids' order.
	/// </summary>
	public List<MenuListButton> GetButtonsById(List<string> ids)
	{
		return ids.ConvertAll(id => Buttons.Find(button => button.Id == id)).FindAll(button => button != null);
	}

	public List<MenuListButton> GetNonBoughtButtonsById(List<string> ids)
	{
		return GetButtonsById(ids).FindAll(button => !button.IsBought);
	}

	/// <summary>
	/// Draws the row padding below the top of its series; taps select it only when handleTap.
	/// </summary>
	public abstract void DisplayButton(float padding, bool handleTap);
}
