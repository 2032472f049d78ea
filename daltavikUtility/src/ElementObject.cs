using System.Drawing;
using System.Windows.Forms;

namespace daltavik.Utility
{
    /// <summary>
    /// The skin and language state of the program. Instances are made and dropped before each
    /// Fun call, so the language, the active form and IsChange are kept for the whole program.
    /// </summary>
    public class ElementObject
    {
        /// <summary>
        /// The program's icon, set at start.
        /// </summary>
        public static Icon icon;

        private static string currLangStr = "en_us";
        private static Form activeFrm;
        private static bool isChange;

        public string CurrLangStr
        {
            get { return currLangStr; }
            set { currLangStr = value; }
        }

        public Form ActiveFrm
        {
            get { return activeFrm; }
            set { activeFrm = value; }
        }

        public bool IsChange
        {
            get { return isChange; }
            set { isChange = value; }
        }

        /// <summary>
        /// Applies the control's skin entry on the active form: its "Change" state entry while
        /// IsChange, its plain entry otherwise.
        /// </summary>
        public void SetConSkinProChange(Control control)
        {
            string value;
            if (Fun.ReadEntries("Skin", "skin").TryGetValue(ActiveFrm.Name + "." + control.Name + (IsChange ? ".Change" : ""), out value))
            {
                Fun.ApplySkin(control, value);
            }
        }
    }
}
