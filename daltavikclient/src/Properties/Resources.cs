using System.Drawing;

namespace daltavik.client.Properties
{
    /// <summary>
    /// The program's resources, embedded from the Resources folder.
    /// </summary>
    internal static class Resources
    {
        internal static Icon SWF_Video_Converter
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("daltavik.client.Resources.SWF_Video_Converter.ico")); }
        }
    }
}
