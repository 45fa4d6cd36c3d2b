/*
 * Drives the in-game tutorial overlay from the player's progress along the terrain. A text hint
 * appears when the player's current terrain part index equals the next textPosition entry. An
 * arrow starts flying when the player is arrowDistanceToObstacle parts before the current tutorial
 * obstacle. Both fade on Time.time, and once the last hint finishes, the tutorial is switched off
 * and the Tutorial preference is set to 0.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
	public Transform tutorialText;
	public Transform tutorialArrow;

	private float textTime;
	private float arrowTime;
	private float arrowCurrentPosition;

	private int textNumber;
	private int arrowNumber;

	private bool showArrow;
	private bool showText;

	private float screenMultiplier;

	private float textShowTime = 3f;
	private float textFadeTime = 1.2f;

	/// <summary>
	/// Terrain part indexes for the nine text hints, in order; each is compared for exact equality
	/// with the integer part index.
	/// </summary>
	private float[] textPosition = new float[] { 15f, 112f, 129f, 192f, 208f, 262f, 279f, 296f, 312f };

	/// <summary>
	/// Arrow direction per obstacle, which is also the arrow texture suffix: 1 moves up, 2 down, 3
	/// right to left and 4 left to right, as set by the switch in Update.
	/// </summary>
	private int[] arrowDirection = new int[] { 3, 4, 4, 3, 2, 2, 2, 1, 1, 1 };

	private int arrowDistanceToObstacle = 10;
	private float arrowAppearDistance = 0.3f;
	private float arrowDisappearDistance = 0.4f;
	private float arrowStartPosition = 0.3f;
	private float arrowStopPosition = 0.9f;
	private float arrowFlyTime = 1f;

	private float deltaCenterX = 0.36f;
	private float deltaCenterY = 0.66f;

	void Start ()
	{
		// Viewport distances are scaled by screen height over 910: at 910 pixels they stay as
		// written, and at 1820 the arrow runs from 0.6 to 1.8.
		screenMultiplier = Screen.height / 910f;
		arrowAppearDistance *= screenMultiplier;
		arrowDisappearDistance *= screenMultiplier;
		arrowStartPosition *= screenMultiplier;
		arrowStopPosition *= screenMultiplier;
		deltaCenterX *= screenMultiplier;
		deltaCenterY *= screenMultiplier;

		if(GameController.IsTutorial)
		{
			arrowCurrentPosition = arrowStartPosition;
			
			if(arrowDirection.Length > 0)
			{
				tutorialArrow.guiTexture.texture = Resources.Load(string.Format("Tutorial/arrow_1{0}", arrowDirection[0])) as Texture2D;
				tutorialText.guiTexture.texture = Resources.Load(string.Format("Tutorial/text_1{0}", 1)) as Texture2D;
				
				tutorialText.guiTexture.pixelInset = Tools.ScaleRect(new Rect(0, 0, 200, 100), true);
				tutorialArrow.guiTexture.pixelInset = Tools.ScaleRect(new Rect(0, 0, 100, 100), true);
			}
		}
	}

	void Update()
	{
		if(GameController.IsTutorial && !GameController.IsSurvival)
		{
			if(!PersonController.stopped && !GameController.IsPaused)
			{
				// Fires only when the gap is exactly 10 and no arrow is showing; for example, an
				// obstacle at part 50 starts its arrow while the player is on part 40.
				if(ObstaclesController.Instance.tutorialObstaclePositions[arrowNumber] - PersonController.Instance.CurrentTerrainPart.IndexNumber == arrowDistanceToObstacle && !showArrow)
				{
					showArrow = true;
					arrowCurrentPosition = arrowStartPosition;
					tutorialArrow.guiTexture.color = new Color(tutorialText.guiTexture.color.r, tutorialText.guiTexture.color.g, tutorialText.guiTexture.color.b, 0f);
					tutorialArrow.guiTexture.texture = Resources.Load(string.Format("Tutorial/arrow_1{0}", arrowDirection[arrowNumber])) as Texture2D;
					arrowTime = Time.time;
				}
				
				if(showArrow)
				{
					// Mathf.Lerp clamps its factor, so the arrow reaches the stop position after
					// arrowFlyTime and stays there.
					arrowCurrentPosition = Mathf.Lerp(arrowStartPosition, arrowStopPosition, (Time.time - arrowTime) / arrowFlyTime);
					
					switch(arrowDirection[arrowNumber])
					{
					case 1: tutorialArrow.position = new Vector3(deltaCenterX, arrowCurrentPosition, 0f); break;
					case 2: tutorialArrow.position = new Vector3(deltaCenterX, 1 - arrowCurrentPosition, 0f); break;
					case 3: tutorialArrow.position = new Vector3(1 - arrowCurrentPosition, deltaCenterY, 0f); break;
					case 4: tutorialArrow.position = new Vector3(arrowCurrentPosition, deltaCenterY, 0f); break;
					}

					// At a height of 910 pixels the arrow fades in from 0.3 to 0.6 and fades out
					// from 0.5 to 0.9, and in the overlap the later assignment wins. Example at
					// 0.45: alpha is (0.45-0.3)/0.3 = 0.5.
					if(arrowCurrentPosition <= arrowStartPosition + arrowAppearDistance)
					{
						tutorialArrow.guiTexture.color = new Color(tutorialArrow.guiTexture.color.r, tutorialArrow.guiTexture.color.g, tutorialArrow.guiTexture.color.b, Mathf.Lerp(0, 1, (arrowCurrentPosition - arrowStartPosition) / arrowAppearDistance));
					}
					
					if(arrowCurrentPosition >= arrowStopPosition - arrowDisappearDistance)
					{
						tutorialArrow.guiTexture.color = new Color(tutorialArrow.guiTexture.color.r, tutorialArrow.guiTexture.color.g, tutorialArrow.guiTexture.color.b, Mathf.Lerp(0, 1, (arrowStopPosition - arrowCurrentPosition) / arrowDisappearDistance));
					}
					
					if((Time.time - arrowTime) / arrowFlyTime >= 1)
					{
						showArrow = false;
						// The index stays on the last obstacle when none remain, so it never
						// indexes past tutorialObstaclePositions.
						if(ObstaclesController.Instance.tutorialObstaclePositions.Length > arrowNumber + 1) arrowNumber++;
					}
				}

				if(textNumber <= textPosition.Length - 1 && PersonController.Instance.CurrentTerrainPart.IndexNumber == textPosition[textNumber])
				{
					showText = true;
					tutorialText.guiTexture.texture = Resources.Load(string.Format("Tutorial/text_1{0}", textNumber + 1)) as Texture2D;
					textTime = Time.time;
					textNumber++;
				}

				if(showText)
				{
					// Each hint lasts three seconds: alpha rises over the first 1.2 s and falls
					// over the last 1.2 s, for example 0.5 at both 0.6 s and 2.4 s. Between 1.2 s
					// and 1.8 s it keeps its last value.
					if(Time.time < textTime + textFadeTime)
					{
						tutorialText.guiTexture.color = new Color(tutorialText.guiTexture.color.r, tutorialText.guiTexture.color.g, tutorialText.guiTexture.color.b, Mathf.Lerp(0, 1, (Time.time - textTime) / textFadeTime));
					}
					else if(Time.time > textTime + textShowTime - textFadeTime)
					{
						tutorialText.guiTexture.color = new Color(tutorialText.guiTexture.color.r, tutorialText.guiTexture.color.g, tutorialText.guiTexture.color.b, Mathf.Lerp(0, 1, (textTime + textShowTime - Time.time) / textFadeTime));
					}
					
					if(Time.time > textTime + textShowTime)
					{
						showText = false;
						if(textNumber >= textPosition.Length) 
						{
							GameController.IsTutorial = false;
							PlayerPrefs.SetInt("Tutorial", 0);
						}
					}
				}
			}
			else
			{
				tutorialText.guiTexture.color = new Color(tutorialText.guiTexture.color.r, tutorialText.guiTexture.color.g, tutorialText.guiTexture.color.b, 0);
				tutorialArrow.guiTexture.color = new Color(tutorialText.guiTexture.color.r, tutorialText.guiTexture.color.g, tutorialText.guiTexture.color.b, 0);
			}
		}
	}

public class Messages {
		float time;
		string name;
	}
}
