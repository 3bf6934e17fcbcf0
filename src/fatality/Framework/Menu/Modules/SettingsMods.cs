/*
 * Handles the menu's settings buttons: each static handler changes one shared flag or colour in
 * Main or Settings and reports an exit code, and the theme handlers instead choose a next state
 * number. The theme path starts in NextTheme, which advances themeindex, and then runs through a
 * chain of equality checks for indexes one to eight plus a wrap check. Each check writes nextState
 * as its base number when the index matches and base plus one when it does not. All handlers share
 * the same leading ref parameters, so a caller can run any of them with one set of locals and then
 * read nextState or exitCode.
 */
namespace fatality.Framework.Menu.Modules
{
    internal class SettingsMods
    {
        /// <summary>
        /// Kept as a float but only ever set to whole numbers (reset to 0, stepped by 1), so the
        /// exact == comparisons in the check handlers stay reliable.
        /// </summary>
        public static float themeindex;
        /// <summary>
        /// Only written here, by ResetTheme, which sets it to 2.
        /// </summary>
        public static float delayAmount;
        private static nint[] blockPointers;
        /// <summary>
        /// Flips the flag on each press, so two presses restore the original rounding.
        /// </summary>
        private static void ToggleRounding(ref int nextState, ref int exitCode, ref int unusedInt)
        {
            Main.ifshouldround = !Main.ifshouldround;
            exitCode = 0;
            return;
        }

        /// <summary>
        /// Gives nextState 22 when themeindex is exactly 4 and 23 otherwise.
        /// </summary>
        private static void CheckThemeFour(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            isTheme4 = themeindex == 4f;
            int branch;
            if (isTheme4)
            {
                branch = 0;
            }
            else
            {
                branch = 1;
            }

            // Base 22 plus branch, so a match gives 22 and no match gives 23; every check handler
            // uses this same base-plus-branch pattern.
            nextState = branch + 22;
            return;
        }

        /// <summary>
        /// Paired with EnableDisconnectButton: each sets Settings.disconnectButton to a fixed value
        /// rather than toggling it.
        /// </summary>
        private static void DisableDisconnectButton(ref int nextState, ref int exitCode, ref int unusedInt)
        {
            Settings.disconnectButton = false;
            exitCode = 0;
            return;
        }

        /// <summary>
        /// Starts a theme cycle and gives nextState 14 when the new index is 0 and 15 otherwise.
        /// </summary>
        private static void NextTheme(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            // Steps the index first, so the checks below see the new value; from 8 it reaches 9,
            // which only CheckThemeWrap matches.
            themeindex++;
            // After an increment this is true only if themeindex was -1 beforehand, since
            // ResetTheme and the normal steps keep it at 0 or above.
            isTheme0 = themeindex == 0f;
            int branch;
            if (isTheme0)
            {
                branch = 0;
            }
            else
            {
                branch = 1;
            }

            // Example: with themeindex at 2 before the call, it becomes 3, branch is 1, and
            // nextState becomes 15.
            nextState = branch + 14;
        }

        /// <summary>
        /// Gives nextState 20 when themeindex is exactly 3 and 21 otherwise.
        /// </summary>
        private static void CheckThemeThree(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            isTheme3 = themeindex == 3f;
            int branch;
            if (isTheme3)
            {
                branch = 0;
            }
            else
            {
                branch = 1;
            }

            nextState = branch + 20;
        }

        /// <summary>
        /// Switches to another button category and is the only handler here that sets exitCode to 2
        /// instead of 0.
        /// </summary>
        private static void OpenCategory(ref int nextState, ref int exitCode, ref int unusedInt, int category)
        {
            Main.buttonsType = category;
            // Starts the new category at its first page, so a page number from the old category is
            // not carried over.
            Main.pageNumber = 0;
            exitCode = 2;
        }

        /// <summary>
        /// Gives nextState 18 when themeindex is exactly 2 and 19 otherwise.
        /// </summary>
        private static void CheckThemeTwo(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            isTheme2 = themeindex == 2f;
            int branch;
            if (isTheme2)
            {
                branch = 0;
            }
            else
            {
                branch = 1;
            }

            nextState = branch + 18;
        }

        /// <summary>
        /// Unlike OpenCategory, leaves Main.pageNumber unchanged and sets exitCode to 0.
        /// </summary>
        private static void SetButtonsType(ref int nextState, ref int exitCode, ref int unusedInt, int category)
        {
            Main.buttonsType = category;
            exitCode = 0;
            return;
        }

        /// <summary>
        /// The stored flag is inverted: disabling notifications sets disableNotifications to true,
        /// and EnableNotifications sets it to false.
        /// </summary>
        private static void DisableNotifications(ref int nextState, ref int exitCode, ref int unusedInt)
        {
            Settings.disableNotifications = true;
            exitCode = 0;
            return;
        }

        /// <summary>
        /// Gives nextState 24 when themeindex is exactly 5 and 25 otherwise.
        /// </summary>
        private static void CheckThemeFive(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            isTheme5 = themeindex == 5f;
            int branch;
            if (isTheme5)
            {
                branch = 0;
            }
            else
            {
                branch = 1;
            }

            nextState = branch + 24;
        }

        /// <summary>
        /// Puts the theme cycle back at index 0 and also sets delayAmount to 2.
        /// </summary>
        private static void ResetTheme(ref int nextState, ref int exitCode, ref int unusedInt)
        {
            themeindex = 0f;
            delayAmount = 2f;
            exitCode = 0;
        }

        /// <summary>
        /// Gives nextState 16 when themeindex is exactly 1 and 17 otherwise, the same outcome as
        /// the check at the end of ApplyLightTheme.
        /// </summary>
        private static void CheckThemeOne(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            isTheme1 = themeindex == 1f;
            int branch;
            if (isTheme1)
            {
                branch = 0;
            }
            else
            {
                branch = 1;
            }

            nextState = branch + 16;
        }

        /// <summary>
        /// Sets the white button and background colours and then runs the index-1 check, writing
        /// the same nextState values as CheckThemeOne.
        /// </summary>
        private static void ApplyLightTheme(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            Main.buttoncolordisabled = Main.menuoutlinecolor = new UnityEngine.Color32(255, 255, 255, 255);
            Main.buttoncolorenabled = Main.menuoutlinecolor = new UnityEngine.Color32(222, 222, 222, 255);
            Main.Pagebuttoncolors = Main.menuoutlinecolor = new UnityEngine.Color32(255, 255, 255, 255);
            Main.MenuBgColor = Main.menuoutlinecolor = new UnityEngine.Color32(255, 255, 255, 255);
            // Final write to menuoutlinecolor; it replaces the three Color32 values assigned
            // through the chains above.
            Main.menuoutlinecolor = new UnityEngine.Color(0.577f, 0.0084f, 0.84f);
            isTheme1 = themeindex == 1f;
            int branch;
            if (isTheme1)
            {
                branch = 0;
            }
            else
            {
                branch = 1;
            }

            // Same numbers as CheckThemeOne: 16 on a match, 17 otherwise.
            nextState = branch + 16;
        }

        /// <summary>
        /// Sets the flag to true whatever its current value, so pressing it again changes nothing.
        /// </summary>
        private static void EnableDisconnectButton(ref int nextState, ref int exitCode, ref int unusedInt)
        {
            Settings.disconnectButton = true;
            exitCode = 0;
            return;
        }

        /// <summary>
        /// Catches the index once it has passed the last theme and gives nextState 32 for 9 or more
        /// and 33 otherwise.
        /// </summary>
        private static void CheckThemeWrap(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            // Uses >= rather than ==, so any value from 9 upward counts as a match, including
            // values past 9.
            isThemeWrap = themeindex >= 9f;
            int branch;
            if (isThemeWrap)
            {
                branch = 0;
            }
            else
            {
                branch = 1;
            }

            nextState = branch + 32;
        }

        /// <summary>
        /// Together with DisableFpsCounter, sets Settings.fpsCounter to a fixed value rather than
        /// toggling it.
        /// </summary>
        private static void EnableFpsCounter(ref int nextState, ref int exitCode, ref int unusedInt)
        {
            Settings.fpsCounter = true;
            exitCode = 0;
            return;
        }

        /// <summary>
        /// Sets Settings.rightHanded to false, while SetRightHanded sets it back to true.
        /// </summary>
        private static void SetLeftHanded(ref int nextState, ref int exitCode, ref int unusedInt)
        {
            Settings.rightHanded = false;
            exitCode = 0;
            return;
        }

        /// <summary>
        /// Rebuilds the menu so that colour or layout changes made by the other handlers are drawn;
        /// it ignores all of its theme parameters.
        /// </summary>
        private static void RefreshMenu(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            Main.RecreateMenu();
            exitCode = 0;
            return;
        }

        /// <summary>
        /// Turns the counter off by clearing the same flag that EnableFpsCounter sets.
        /// </summary>
        private static void DisableFpsCounter(ref int nextState, ref int exitCode, ref int unusedInt)
        {
            Settings.fpsCounter = false;
            exitCode = 0;
            return;
        }

        private static void SetRightHanded(ref int nextState, ref int exitCode, ref int unusedInt)
        {
            Settings.rightHanded = true;
            exitCode = 0;
            return;
        }

        /// <summary>
        /// Gives nextState 30 when themeindex is exactly 8 and 31 otherwise; 8 is the highest index
        /// with its own equality check.
        /// </summary>
        private static void CheckThemeEight(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            isTheme8 = themeindex == 8f;
            int branch;
            if (isTheme8)
            {
                branch = 0;
            }
            else
            {
                branch = 1;
            }

            nextState = branch + 30;
        }

        /// <summary>
        /// Gives nextState 26 when themeindex is exactly 6 and 27 otherwise.
        /// </summary>
        private static void CheckThemeSix(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            isTheme6 = themeindex == 6f;
            int branch;
            if (isTheme6)
            {
                branch = 0;
            }
            else
            {
                branch = 1;
            }

            nextState = branch + 26;
        }

        /// <summary>
        /// Clears the inverted flag, which is how notifications are turned back on.
        /// </summary>
        private static void EnableNotifications(ref int nextState, ref int exitCode, ref int unusedInt)
        {
            Settings.disableNotifications = false;
            exitCode = 0;
            return;
        }

        /// <summary>
        /// Gives nextState 28 when themeindex is exactly 7 and 29 otherwise.
        /// </summary>
        private static void CheckThemeSeven(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            isTheme7 = themeindex == 7f;
            int branch;
            if (isTheme7)
            {
                branch = 0;
            }
            else
            {
                branch = 1;
            }

            nextState = branch + 28;
        }

        /// <summary>
        /// Puts themeindex back to 0 once CheckThemeWrap has matched and gives nextState 14, so
        /// that theme 0's colours apply.
        /// </summary>
        private static void WrapTheme(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap)
        {
            themeindex = 0f;
            nextState = 14;
        }

        private delegate void Handler(ref int nextState, ref int exitCode, ref int unusedInt);

        private delegate void ThemeHandler(ref int nextState, ref int exitCode, ref int unusedInt, ref bool isTheme0, ref bool isTheme1, ref object unusedObject, ref bool isTheme2, ref bool isTheme3, ref bool isTheme4, ref bool isTheme5, ref bool isTheme6, ref bool isTheme7, ref bool isTheme8, ref bool isThemeWrap);

        /// <summary>
        /// The theme handler for each nextState from 14 to 33.
        /// </summary>
        private static readonly ThemeHandler[] themeStates =
        {
            ApplyLightTheme, CheckThemeOne, CheckThemeTwo, CheckThemeTwo, CheckThemeThree, CheckThemeThree,
            CheckThemeFour, CheckThemeFour, CheckThemeFive, CheckThemeFive, CheckThemeSix, CheckThemeSix,
            CheckThemeSeven, CheckThemeSeven, CheckThemeEight, CheckThemeEight, CheckThemeWrap, CheckThemeWrap,
            WrapTheme, RefreshMenu,
        };

        private static void Run(Handler handler)
        {
            int nextState = 0, exitCode = 0, unusedInt = 0;
            handler(ref nextState, ref exitCode, ref unusedInt);
        }

        /// <summary>
        /// Runs the handler, then follows nextState from handler to handler until one sets exitCode,
        /// which no handler sets to -1.
        /// </summary>
        private static void RunTheme(ThemeHandler handler)
        {
            int nextState = 0, exitCode = -1, unusedInt = 0;
            bool isTheme0 = false, isTheme1 = false, isTheme2 = false, isTheme3 = false, isTheme4 = false, isTheme5 = false, isTheme6 = false, isTheme7 = false, isTheme8 = false, isThemeWrap = false;
            object unusedObject = null;
            while (true)
            {
                handler(ref nextState, ref exitCode, ref unusedInt, ref isTheme0, ref isTheme1, ref unusedObject, ref isTheme2, ref isTheme3, ref isTheme4, ref isTheme5, ref isTheme6, ref isTheme7, ref isTheme8, ref isThemeWrap);
                if (exitCode != -1)
                    return;
                handler = themeStates[nextState - 14];
            }
        }

        public static void ToggleRounding() => Run(ToggleRounding);
        public static void EnableDisconnectButton() => Run(EnableDisconnectButton);
        public static void DisableDisconnectButton() => Run(DisableDisconnectButton);
        public static void EnableNotifications() => Run(EnableNotifications);
        public static void DisableNotifications() => Run(DisableNotifications);
        public static void EnableFpsCounter() => Run(EnableFpsCounter);
        public static void DisableFpsCounter() => Run(DisableFpsCounter);
        public static void SetRightHanded() => Run(SetRightHanded);
        public static void SetLeftHanded() => Run(SetLeftHanded);
        public static void ResetTheme() => Run(ResetTheme);
        public static void NextTheme() => RunTheme(NextTheme);
        public static void RefreshMenu() => RunTheme(RefreshMenu);

        public static void OpenCategory(int category)
        {
            int nextState = 0, exitCode = 0, unusedInt = 0;
            OpenCategory(ref nextState, ref exitCode, ref unusedInt, category);
        }

        public static void SetButtonsType(int category)
        {
            int nextState = 0, exitCode = 0, unusedInt = 0;
            SetButtonsType(ref nextState, ref exitCode, ref unusedInt, category);
        }
    }
}
