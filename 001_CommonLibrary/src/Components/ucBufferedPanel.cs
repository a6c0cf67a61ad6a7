using System.Windows.Forms;

namespace CommonLibrary.Components
{
    /// <summary>
    /// A double-buffered panel, so backgrounds and custom painting do not flicker.
    /// </summary>
    public class ucBufferedPanel : Panel
    {
        public ucBufferedPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }
    }
}
