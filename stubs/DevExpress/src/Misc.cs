// Stand-in for small DevExpress WinForms parts (tab page, skins, look and feel, print preview
// texts; outside code, not available here): only the members this product calls.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        public Image Image { get; set; }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public UserLookAndFeel ActiveLookAndFeel
        {
            get { return this; }
        }
    }
}

namespace DevExpress.Skins
{
    /// <summary>The stand-in has one plain skin: colours are used as they are.</summary>
    public class SkinElement
    {
        public Color TranslateColor(Color color)
        {
            return color;
        }
    }

    public static class CommonSkins
    {
        public static SkinElement GetSkin(UserLookAndFeel lookAndFeel)
        {
            return new SkinElement();
        }
    }
}

namespace DevExpress.XtraPrinting.Localization
{
    /// <summary>Ids of the print preview texts; the product names them by number only.</summary>
    public enum PreviewStringId
    {
    }

    /// <summary>Texts of the print preview. The stand-in's default text of an id is the id's own name.</summary>
    public class PreviewLocalizer
    {
        private static PreviewLocalizer _active;

        /// <summary>The localizer the print preview takes its texts from.</summary>
        public static PreviewLocalizer Active
        {
            get { return _active ?? (_active = new PreviewLocalizer()); }
            set { _active = value; }
        }

        public virtual string GetLocalizedString(PreviewStringId id)
        {
            return id.ToString();
        }
    }
}
