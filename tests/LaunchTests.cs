/*
 * Checks starting the program and moving through the menus: Main runs twice in a fresh working
 * folder with one console line each time, the menu buttons lead to each page and scene, and the
 * fonts of both scenes come from the folder chosen by screen height.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LaunchTests : PlayTest
{
	[Fact]
	public void EachStartCountsTheLaunchAndOpensTheMenu()
	{
		// A fresh working folder means no file an earlier run left counts; the second start must
		// still read 2, so the count is kept between starts.
		string folder = Directory.CreateTempSubdirectory().FullName;
		string working = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(folder);
		try
		{
			for (int launch = 1; launch <= 2; launch++)
			{
				// Each start reads its commands from the console; this gives it the single line
				// show.
				Console.SetIn(new StringReader("show\n"));
				Program.Main(new string[0]);
				Assert.Contains("LaunchNo=" + launch, log.ToString());
			}
		}
		finally
		{
			// Restored in finally so a failed assert leaves the next test in its usual folder.
			Directory.SetCurrentDirectory(working);
		}
		Assert.Contains("scene MenuScene", log.ToString());
	}

	[Fact]
	public void MainMenuLeadsToTheStoreTheChipsAndTheGame()
	{
		OpenMenu();
		Tap("Store");
		Assert.True(Shows("Powerups"));
		Tap("Back");
		Assert.True(Shows("Main Menu"));

		Tap("Chips");
		Assert.True(Shows("Paid Chips"));
		Tap("Back");
		Assert.True(Shows("Powerups"));
		// The second Back goes from the store to the main menu, where Play is drawn.
		Tap("Back");

		Tap("Play");
		Assert.Equal("GameScene", Host.SceneName);
	}

	[Theory]
	[InlineData(480, "iPhone_3gs")]
	[InlineData(960, "iPhone_4")]
	[InlineData(2048, "iPad")]
	public void FontsComeFromTheFolderOfTheScreenHeight(int height, string folder)
	{
		// PlayTest puts the height back to 960 before the next case.
		Screen.height = height;
		OpenMenu();
		SelectModeSceneController menus = SelectModeSceneController.Instance;
		Assert.Equal(folder + "/Cartoonic_Massive_Regular", menus.mainMenu.header.font.name);
		Assert.Equal(folder + "/Mido-score-big", menus.storeMenu.GetComponent<StoreMenuController>().bottlesFont.name);
		Assert.Equal(folder + "/arial-price", menus.bottlesMenu.GetComponent<BottlesMenuController>().buttonsInfo.priceFont.name);

		Open("GameScene");
		Assert.Equal(folder + "/BADABB__", UIController.Instance.deathScreenTextFont.name);
		Assert.Equal(folder + "/Cartoonic_Massive_Regular", Find("Pause").GetComponent<MenuScreen>().header.font.name);
		Assert.Equal(folder + "/Mido-multiplier", Find("MultiplierText").GetComponent<GUIText>().font.name);
	}
}
