using System.Drawing;

namespace CommonLibrary.Components.Settings
{
    /// <summary>
    /// A settings page: listed by Index with its Title and Ico; Load shows the stored values and
    /// Save stores the shown ones.
    /// </summary>
    public interface IBaseSettingsControl
    {
        string FormTitle { get; set; }
        string Title { get; set; }
        Image Ico { get; set; }
        int Index { get; set; }
        void Load();
        void Save();
    }
}
