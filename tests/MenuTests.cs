/*
 * Exercises the main menu's GUI buttons and the Menu scene's hover-and-press items, checking what
 * each click prints or draws. The quit confirmation, the about splash and the store links are each
 * checked this way. One test adds a MainMenuNew by hand and feeds a chosen point straight into its
 * dialog through Player.click and Player.GuiPass.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void PlayOpensTheLevelSelect()
    {
        Game.Start("MainMenu");
        Assert.Contains("scene LevelsMenu (9)", Game.Run("click 490 400"));
    }

    [Fact]
    public void RateAndMorePrintTheirStorePages()
    {
        Game.Start("MainMenu");
        string rate = Game.Run("click 280 180");
        // Each store button prints its url line first and its own log line after it.
        Assert.StartsWith("url https://play.google.com/store/apps/details?id=", rate);
        Assert.Contains("rateeeeee", rate);
        string more = Game.Run("click 230 410");
        Assert.StartsWith("url https://play.google.com/store/apps/developer?id=", more);
        Assert.Contains("moreeee", more);
    }

    [Fact]
    public void AboutShowsTheSplashUntilBack()
    {
        Game.Start("MainMenu");
        string about = Game.Run("click 690 400", "show");
        Assert.Contains("texture splash", about);
        Assert.Contains("button back ", about);
        // Back sits at the bottom left, and after it the main menu's start button is drawn again.
        string menu = Game.Run("click 60 458", "show");
        Assert.DoesNotContain("splash", menu);
        Assert.Contains("button MainMenu/Start-off", menu);
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        Game.Start("MainMenu");
        string dialog = Game.Run("key Escape", "show");
        foreach (string part in new[] { "texture popup", "texture dialog_frame", "button yes", "button no" })
            Assert.Contains(part, dialog);
        // No closes the dialog without quitting; reopening it with Escape and choosing yes prints
        // only quit and sets Player.quit.
        Assert.DoesNotContain("popup", Game.Run("click 500 280", "show"));
        Assert.Equal("quit", Game.Run("key Escape", "click 280 300").Trim());
        Assert.True(Player.quit);
    }

    [Fact]
    public void SecondDialogYesLoadsTheMainMenuAndNoReloadsTheScene()
    {
        foreach (var (x, y, scene) in new[] { (300, 370, "scene MainMenu (0)"), (300, 280, "scene Menu (11)") })
        {
            Game.Start("Menu");
            // The show pass lets the hand-added menu run its GUI once before the click is fed
            // directly to its dialog.
            var menu = new GameObject("MainMenu").AddComponent<MainMenuNew>();
            Game.Run("show");
            Player.click = new Vector2(x, y);
            Player.GuiPass(menu.dialog);
            // Per the test name, point 300,370 is yes and must load MainMenu, while 300,280 is no
            // and must reload Menu.
            Assert.Contains(scene, Game.Run("show"));
        }
    }
}

public class MenuControlTests
{
    [Fact]
    public void HoverColoursTheItemAndPressLoadsOrQuits()
    {
        // Hover turns the item red and leave turns it white. Pressing Play loads level1, and on a
        // fresh run Quit prints only quit.
        Game.Start("Menu");
        Assert.Contains("Renderer.material.color = RGBA(1, 0, 0, 1)", Game.Run("hover Play", "state Play"));
        Assert.Contains("Renderer.material.color = RGBA(1, 1, 1, 1)", Game.Run("leave Play", "state Play"));
        Assert.Equal("scene level1 (1)", Game.Run("press Play").Trim());
        Game.Start("Menu");
        Assert.Equal("quit", Game.Run("press Quit").Trim());
    }
}
