using System.Windows.Forms;
using DRM.MessagePro;

namespace DRM.MessagePro
{
    /// <summary>
    /// Buttons of a MsgBox.
    /// </summary>
    public enum FormType
    {
        OK = 1
    }
}

namespace daltavik.Utility
{
    /// <summary>
    /// The program's message box: a caption, a text and an OK button.
    /// </summary>
    public static class MsgBox
    {
        public static DialogResult Show(string caption, string text, FormType type)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.OK);
        }
    }
}
