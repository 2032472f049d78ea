using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace daltavik.Utility
{
    /// <summary>
    /// Skin layout and language texts, from the data files beside the program: Skin/skin.txt holds
    /// "Form.Control[.State]=x,y,width,height[,picture]" and Language/&lt;language&gt;.txt holds
    /// "Form.Control=text".
    /// </summary>
    public class Fun
    {
        private static readonly string DataFolder = Path.GetDirectoryName(typeof(Fun).Assembly.Location);

        /// <summary>
        /// The skin is laid out, as the forms' designer is, for a font of 6 x 12 pixels.
        /// </summary>
        private static readonly SizeF DesignFont = new SizeF(6f, 12f);

        /// <summary>
        /// Applies the form's skin layout to its controls, found by name at any depth.
        /// </summary>
        public void SetRangFrm(Form frm)
        {
            ApplyEntries(frm, "Skin", "skin", ApplySkin);
        }

        /// <summary>
        /// Sets the texts of the form's controls, found by name at any depth, from the language
        /// file of lang, or of the current language when lang is empty.
        /// </summary>
        public void ChangLang(Form frm, string lang)
        {
            if (string.IsNullOrEmpty(lang))
            {
                lang = new ElementObject().CurrLangStr;
            }
            ApplyEntries(frm, "Language", lang, (control, text) => control.Text = text);
        }

        /// <summary>
        /// The name of the control that sent an event.
        /// </summary>
        public static void getControlInfo(string type, object sender, out string name)
        {
            name = ((Control)sender).Name;
        }

        /// <summary>
        /// Sets a control's bounds from "x,y,width,height", scaled as the form was for its font,
        /// and its picture where the entry names one that exists in the Skin folder.
        /// </summary>
        internal static void ApplySkin(Control control, string value)
        {
            string[] parts = value.Split(',');
            Form form = control.FindForm();
            control.Bounds = new Rectangle(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]));
            control.Scale(new SizeF(form.CurrentAutoScaleDimensions.Width / DesignFont.Width, form.CurrentAutoScaleDimensions.Height / DesignFont.Height));
            string picture = parts.Length > 4 ? Path.Combine(DataFolder, "Skin", parts[4].Trim()) : null;
            if (picture != null && File.Exists(picture))
            {
                control.BackgroundImage = Image.FromFile(picture);
            }
        }

        /// <summary>
        /// Hands each "Form.Control" entry of the data file that names frm to apply, with every
        /// control of that name at any depth.
        /// </summary>
        private static void ApplyEntries(Form frm, string folder, string name, Action<Control, string> apply)
        {
            foreach (KeyValuePair<string, string> entry in ReadEntries(folder, name))
            {
                string[] key = entry.Key.Split('.');
                if (key.Length == 2 && key[0] == frm.Name)
                {
                    foreach (Control control in frm.Controls.Find(key[1], true))
                    {
                        apply(control, entry.Value);
                    }
                }
            }
        }

        /// <summary>
        /// The "key=value" lines of a data file; blank lines and lines starting with # are skipped.
        /// </summary>
        internal static Dictionary<string, string> ReadEntries(string folder, string name)
        {
            Dictionary<string, string> entries = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(Path.Combine(DataFolder, folder, name + ".txt")))
            {
                int split = line.IndexOf('=');
                if (split > 0 && !line.StartsWith("#"))
                {
                    entries[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                }
            }
            return entries;
        }
    }
}
