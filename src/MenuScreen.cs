using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One menu screen: its title, a scroll view whose content the screen's controller draws through
/// OnScrollViewGUI, and an Ok dialog drawn over the screen until Ok is tapped.
/// </summary>
public class MenuScreen : MonoBehaviour
{
	#region construct

	[Serializable]
	public class ButtonsSeriesInfo
	{
		public Rect labelRect;

		public float labelTopPadding;

		public float labelBottomPadding;

		/// <summary>
		/// Its height is the space between two rows.
		/// </summary>
		public Rect buttonsPadding;
	}

	public class DialogInfo
	{
		public enum DialogButtonsType
		{
			Ok
		}

		public string header;

		public string text;

		public DialogButtonsType buttonsType;

		public Action okCallback;
	}

	public delegate void ScrollViewGUIHandler(bool handleTap);

	#endregion

	/// <summary>
	/// Raised inside the scroll view; handleTap is false while a dialog is open.
	/// </summary>
	public event ScrollViewGUIHandler OnScrollViewGUI;

	public string title;

	public GUIStyle header = new GUIStyle();

	public Rect headerRect = new Rect(0, 20, 640, 80);

	public Rect scrollViewRect = new Rect(0, 200, 640, 640);

	public Rect dialogHeaderRect = new Rect(70, 330, 500, 60);

	public Rect dialogTextRect = new Rect(90, 400, 460, 120);

	public Rect dialogOkRect = new Rect(245, 530, 150, 70);

	private DialogInfo dialog;

	private Vector2 scrollPosition;

	/// <summary>
	/// The unscaled height of the content the last frame drew, and of what this frame drew so far.
	/// </summary>
	private float contentHeight;

	private float drawnHeight;

	public void ShowDialog(string header, string text, DialogInfo.DialogButtonsType buttonsType, Action okCallback = null, Action cancelCallback = null, Action closeCallback = null)
	{
		dialog = new DialogInfo { header = header, text = text, buttonsType = buttonsType, okCallback = okCallback };
	}

	/// <summary>
	/// Draws the series label and each row below the last; returns the unscaled height it took.
	/// </summary>
	public float DisplayButtonsSeries(string label, List<MenuListButton> buttons, ButtonsSeriesInfo info, bool handleTap)
	{
		GUI.Label(Tools.ScaledRect(info.labelRect.x, info.labelRect.y + info.labelTopPadding, info.labelRect.width, info.labelRect.height), label);

		float height = info.labelTopPadding + info.labelRect.y + info.labelRect.height + info.labelBottomPadding;
		foreach (MenuListButton button in buttons)
		{
			button.DisplayButton(height, handleTap);
			height += (button.IsChecked ? button.CheckedInfo : button.Info).backgroundRect.height + info.buttonsPadding.height;
		}

		drawnHeight += height;
		return height;
	}

	private void OnGUI()
	{
		// The dialog comes first, so that its Ok and the cover behind it take the tap.
		if (dialog != null)
			DisplayDialog();

		GUI.Label(Tools.ScaleRect(headerRect), title, header);

		if (OnScrollViewGUI == null)
			return;

		Rect view = Tools.ScaleRect(scrollViewRect);
		scrollPosition = GUI.BeginScrollView(view, scrollPosition, new Rect(0, 0, view.width, Tools.ScaleScalar(contentHeight)));
		drawnHeight = 0;
		OnScrollViewGUI(dialog == null);
		contentHeight = drawnHeight;
		GUI.EndScrollView();
	}

	private void DisplayDialog()
	{
		GUI.Label(Tools.ScaleRect(dialogHeaderRect), dialog.header, header);
		GUI.Label(Tools.ScaleRect(dialogTextRect), dialog.text);

		if (AudioController.ButtonSound(Tools.ScaleRect(dialogOkRect), "Ok"))
		{
			Action okCallback = dialog.okCallback;
			dialog = null;
			if (okCallback != null)
				okCallback();
			return;
		}

		// Covers the screen below, so no other button takes a tap while the dialog is open.
		GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
	}
}
