using System.Windows.Forms;

namespace CommonLibrary.Components
{
    /// <summary>
    /// The library's label.
    /// </summary>
    public class ucLabel : Label
    {
    }
}
