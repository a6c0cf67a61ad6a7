using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Classes;

namespace CommonLibrary.Components
{
    /// <summary>
    /// An underlined label with a hand cursor. A click opens Url when it is set; other click
    /// handlers run either way.
    /// </summary>
    public class ucLinkLabel : Label
    {
        public string Url { get; set; }

        public ucLinkLabel()
        {
            Cursor = Cursors.Hand;
            Font = new Font(Font, FontStyle.Underline);
        }

        protected override void OnClick(EventArgs e)
        {
            if (!string.IsNullOrEmpty(Url)) Utils.OpenUrlSafe(Url);
            base.OnClick(e);
        }
    }
}
