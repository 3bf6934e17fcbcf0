/*
 * One menu button: a plain button runs method, a togglable one runs enableMethod when it turns on
 * and disableMethod when it turns off.
 */
using System;

namespace fatality.Framework.Menu
{
    public class ButtonInfo
    {
        public string buttonText;
        public Action method;
        public Action enableMethod;
        public Action disableMethod;
        public bool isTogglable;
        public bool enabled;
    }
}
