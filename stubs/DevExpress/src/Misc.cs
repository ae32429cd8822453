// Stand-in for small DevExpress WinForms parts (tab page, skins, look and feel, print preview
// texts; outside code, not available here): only the members this product calls.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraTab
{
    /// <summary>A tab page whose image shows in its header, through the image list of the tab control it is on.</summary>
    public class XtraTabPage : TabPage
    {
        private Image _image;

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                ShowImage();
            }
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            ShowImage();
        }

        private void ShowImage()
        {
            var tabs = Parent as TabControl;
            if (tabs == null) return;
            if (_image == null)
            {
                ImageIndex = -1;
                return;
            }
            if (tabs.ImageList == null) tabs.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = _image.Size };
            if (ImageIndex < 0 || ImageIndex >= tabs.ImageList.Images.Count)
            {
                tabs.ImageList.Images.Add(_image);
                ImageIndex = tabs.ImageList.Images.Count - 1;
            }
            else
            {
                tabs.ImageList.Images[ImageIndex] = _image;
            }
        }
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
