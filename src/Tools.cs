using System;
using UnityEngine;

/// <summary>
/// Places the menus, laid out for a 640x960 screen, on the screen there is.
/// </summary>
public static class Tools
{
	private const float DesignWidth = 640f;
	private const float DesignHeight = 960f;

	/// <summary>
	/// A sprite tile keeps its shape: both sides take the smaller of the two scales. Centered
	/// keeps such a tile in the middle of the space the rect had.
	/// </summary>
	public static Rect ScaledRect(float x, float y, float width, float height, bool spriteTile = false, bool centered = false)
	{
		float scaleX = Screen.width / DesignWidth;
		float scaleY = Screen.height / DesignHeight;
		if (!spriteTile)
			return new Rect(x * scaleX, y * scaleY, width * scaleX, height * scaleY);

		float scale = Math.Min(scaleX, scaleY);
		float left = centered ? x * scaleX + width * (scaleX - scale) / 2 : x * scaleX;
		return new Rect(left, y * scaleY, width * scale, height * scale);
	}

	public static Rect ScaleRect(Rect rect, bool spriteTile = false, bool centered = false)
	{
		return ScaledRect(rect.x, rect.y, rect.width, rect.height, spriteTile, centered);
	}

	public static float ScaleScalar(float value)
	{
		return value * Screen.height / DesignHeight;
	}

	public static void SetFont(GUIText text, Font font)
	{
		text.font = font;
	}
}
