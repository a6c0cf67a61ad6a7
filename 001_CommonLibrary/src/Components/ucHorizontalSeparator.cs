using System.Windows.Forms;

namespace CommonLibrary.Components
{
    /// <summary>
    /// A horizontal line: a two-pixel-high label drawn with its border.
    /// </summary>
    public class ucHorizontalSeparator : Label
    {
        public ucHorizontalSeparator()
        {
            AutoSize = false;
            Height = 2;
            BorderStyle = BorderStyle.Fixed3D;
        }
    }
}
