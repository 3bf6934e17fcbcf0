/*
 * The menu core: the theme colours and flags that SettingsMods writes, the buttons by category,
 * the press that a player's finger makes, and the drawn menu.
 */
using System.Linq;
using fatality.Framework.Menu.Modules;
using UnityEngine;

namespace fatality.Framework.Menu
{
    /// <summary>
    /// Every piece of state here is static and shared by PressButton, RecreateMenu and
    /// SettingsMods' handlers. The drawn menu is never edited in place: each redraw throws the old
    /// parts away and builds them all again from the current fields.
    /// </summary>
    public class Main
    {
        public static bool ifshouldround;
        /// <summary>
        /// Indexes the outer array of buttons, so it must stay 0 or 1, the two categories. Both
        /// PressButton and RecreateMenu read buttons[buttonsType] without a check.
        /// </summary>
        public static int buttonsType;
        public static int pageNumber;
        public static Color buttoncolordisabled;
        public static Color buttoncolorenabled;
        public static Color Pagebuttoncolors;
        public static Color MenuBgColor;
        public static Color menuoutlinecolor;

        /// <summary>
        /// The outer index is the category and the inner order is the drawing order. Each drawn
        /// part is named after its button text, which is why GameObject.Find(buttonText) reaches a
        /// button's part.
        /// </summary>
        public static ButtonInfo[][] buttons = new ButtonInfo[][]
        {
            new ButtonInfo[]
            {
                new ButtonInfo { buttonText = "Settings", method = () => SettingsMods.OpenCategory(1) },
            },
            new ButtonInfo[]
            {
                new ButtonInfo { buttonText = "Return", method = () => SettingsMods.SetButtonsType(0) },
                new ButtonInfo { buttonText = "Round Menu", enableMethod = SettingsMods.ToggleRounding, disableMethod = SettingsMods.ToggleRounding, isTogglable = true },
                new ButtonInfo { buttonText = "Disconnect Button", enableMethod = SettingsMods.EnableDisconnectButton, disableMethod = SettingsMods.DisableDisconnectButton, isTogglable = true },
                new ButtonInfo { buttonText = "Disable Notifications", enableMethod = SettingsMods.DisableNotifications, disableMethod = SettingsMods.EnableNotifications, isTogglable = true },
                new ButtonInfo { buttonText = "FPS Counter", enableMethod = SettingsMods.EnableFpsCounter, disableMethod = SettingsMods.DisableFpsCounter, isTogglable = true },
                new ButtonInfo { buttonText = "Right Hand", enableMethod = SettingsMods.SetRightHanded, disableMethod = SettingsMods.SetLeftHanded, isTogglable = true },
                new ButtonInfo { buttonText = "Change Theme", method = SettingsMods.NextTheme },
                new ButtonInfo { buttonText = "Reset Theme", method = SettingsMods.ResetTheme },
                new ButtonInfo { buttonText = "Refresh Menu", method = SettingsMods.RefreshMenu },
            },
        };

        /// <summary>
        /// The root of the drawn parts. It is null until the first RecreateMenu, and DrawPart needs
        /// it set.
        /// </summary>
        private static GameObject menu;

        /// <summary>
        /// Runs the button of the current category that has this text, then redraws the menu; a
        /// text that is not there does nothing.
        /// </summary>
        public static void PressButton(string buttonText)
        {
            // The search covers only the current category, so pressing "Settings" while category 1
            // shows finds nothing and changes nothing. If two buttons share a text, the first one
            // wins.
            ButtonInfo button = buttons[buttonsType].FirstOrDefault(b => b.buttonText == buttonText);
            if (button == null)
                return;
            if (button.isTogglable)
            {
                // The flag flips before the handler runs, so the handler matches the new state: a
                // press from off sets enabled true and runs enableMethod.
                button.enabled = !button.enabled;
                (button.enabled ? button.enableMethod : button.disableMethod)();
            }
            else
            {
                button.method();
            }
            // The redraw comes after the handler, so a category switch or a colour change shows at
            // once. For example, Return sets buttonsType to 0 and the redraw then draws category
            // 0.
            RecreateMenu();
        }

        public static void RecreateMenu()
        {
            if (menu != null)
                Object.Destroy(menu);
            menu = new GameObject("Menu");
            // Background and Outline are drawn before the buttons. RecreateMenu reads the colour
            // fields afresh each time, so a colour set directly shows on the next redraw.
            DrawPart("Background", PrimitiveType.Cube, MenuBgColor);
            DrawPart("Outline", PrimitiveType.Cube, menuoutlinecolor);
            foreach (ButtonInfo button in buttons[buttonsType])
                DrawPart(button.buttonText, ifshouldround ? PrimitiveType.Capsule : PrimitiveType.Cube, button.enabled ? buttoncolorenabled : buttoncolordisabled);
        }

        private static void DrawPart(string name, PrimitiveType shape, Color color)
        {
            // CreatePrimitive names the object after its shape. The rename below is what lets Find
            // locate a part by its button text.
            GameObject part = GameObject.CreatePrimitive(shape);
            part.name = name;
            // Parenting to the current root is what lets the next RecreateMenu destroy this part
            // along with the root.
            part.transform.parent = menu.transform;
            part.GetComponent<Renderer>().material.color = color;
        }
    }
}
