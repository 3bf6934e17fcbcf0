/*
 * Drives the settings menu only through Main.PressButton and reads the result from the drawn
 * parts' colours and the static flags. The constructor gives each test a fresh world with category
 * 1 drawn in two known colours. Static menu state such as themeindex and ifshouldround carries
 * over between tests, so the tests first bring it to a known value or compare against its starting
 * value.
 */
using System;
using fatality.Framework.Menu;
using fatality.Framework.Menu.Modules;
using UnityEngine;
using Xunit;

public class MenuTests
{
    private static readonly Color On = new Color(0f, 1f, 0f), Off = new Color(1f, 0f, 0f);

    public MenuTests()
    {
        Engine.Reset();
        Main.buttonsType = 1;
        Main.buttoncolorenabled = On;
        Main.buttoncolordisabled = Off;
        Main.RecreateMenu();
    }

    /// <summary>
    /// GameObject.Find returns the first active object with that name. This works here because each
    /// redraw destroys the previous parts first.
    /// </summary>
    private static Color Drawn(string part) => GameObject.Find(part).GetComponent<Renderer>().material.color;

    [Fact]
    public void TogglesSetAndClearTheirFlagAndDrawTheirState()
    {
        var toggles = new (string button, Func<bool> flag)[]
        {
            ("Disconnect Button", () => Settings.disconnectButton),
            ("Disable Notifications", () => Settings.disableNotifications),
            ("FPS Counter", () => Settings.fpsCounter),
            ("Right Hand", () => Settings.rightHanded),
        };
        // Each toggle is pressed twice. The first press must set its Settings flag and draw it in
        // the enabled colour, and the second must clear the flag and draw it in the disabled
        // colour.
        foreach (var (button, flag) in toggles)
        {
            Main.PressButton(button);
            Assert.True(flag(), button);
            Assert.Equal(On, Drawn(button));
            Main.PressButton(button);
            Assert.False(flag(), button);
            Assert.Equal(Off, Drawn(button));
        }
        // Round Menu runs ToggleRounding for both on and off, so the test compares against the
        // starting value of ifshouldround instead of a fixed one.
        bool rounded = Main.ifshouldround;
        Main.PressButton("Round Menu");
        Assert.Equal(!rounded, Main.ifshouldround);
        Main.PressButton("Round Menu");
        Assert.Equal(rounded, Main.ifshouldround);
    }

    [Fact]
    public void SettingsOpensItsCategoryAndReturnGoesBack()
    {
        Main.buttonsType = 0;
        Main.pageNumber = 3;
        // The test expects opening a category to reset pageNumber to 0, so the page moves from 3
        // to 0.
        Main.PressButton("Settings");
        Assert.Equal((1, 0), (Main.buttonsType, Main.pageNumber));
        Assert.NotNull(GameObject.Find("Refresh Menu"));
        Assert.Null(GameObject.Find("Settings"));

        Main.pageNumber = 2;
        // Category 1 has no "Settings" button, so this press finds nothing and pageNumber keeps
        // its value of 2. Return then keeps that page as well.
        Main.PressButton("Settings");
        Assert.Equal((1, 2), (Main.buttonsType, Main.pageNumber));
        Main.PressButton("Return");
        Assert.Equal((0, 2), (Main.buttonsType, Main.pageNumber));
        Assert.NotNull(GameObject.Find("Settings"));
    }

    [Fact]
    public void NinthThemeChangeWrapsToTheLightTheme()
    {
        // One change followed by a reset brings themeindex to 0 whatever earlier tests left
        // behind.
        Main.PressButton("Change Theme");
        Main.PressButton("Reset Theme");
        Assert.Equal(0f, SettingsMods.themeindex);
        Main.MenuBgColor = Off;
        for (int press = 1; press <= 8; press++)
            Main.PressButton("Change Theme");
        // After eight changes, the background is still the test's own colour. The test thus
        // expects themes 1 to 8 to leave MenuBgColor alone.
        Assert.Equal(8f, SettingsMods.themeindex);
        Assert.Equal(Off, Drawn("Background"));

        // The ninth change wraps themeindex to 0, and that theme sets the background and the
        // page-button colour to white. It sets the enabled colour to 222/255, about 0.871 per
        // channel.
        Main.PressButton("Change Theme");
        Color white = new Color32(255, 255, 255, 255);
        Assert.Equal(0f, SettingsMods.themeindex);
        Assert.Equal(white, Drawn("Background"));
        Assert.Equal(white, Drawn("Return"));
        Assert.Equal(white, Main.Pagebuttoncolors);
        Assert.Equal((Color)new Color32(222, 222, 222, 255), Main.buttoncolorenabled);
        Assert.Equal(new Color(0.577f, 0.0084f, 0.84f), Drawn("Outline"));
    }

    [Fact]
    public void RefreshMenuRedrawsFromTheCurrentColours()
    {
        Main.MenuBgColor = On;
        Main.PressButton("Refresh Menu");
        Assert.Equal(On, Drawn("Background"));
    }
}
