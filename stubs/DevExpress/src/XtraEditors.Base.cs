// Stand-in for DevExpress WinForms editors and containers (outside code, not available here):
// only the members this product calls, written from its calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
    }

    public class PanelControl : Panel
    {
    }

    public class GroupControl : PanelControl
    {
    }

    public class LabelControl : Label
    {
    }

    public class SimpleButton : Button
    {
    }

    /// <summary>Base of the editors: a text box that shows ErrorText through an ErrorProvider.</summary>
    public class BaseEdit : TextBox
    {
        private ErrorProvider _errorProvider;
        private string _errorText = "";

        public string ErrorText
        {
            get { return _errorText; }
            set
            {
                _errorText = value ?? "";
                if (_errorProvider == null && _errorText.Length == 0) return;
                if (_errorProvider == null) _errorProvider = new ErrorProvider();
                _errorProvider.SetError(this, _errorText);
            }
        }
    }

    public class TextEdit : BaseEdit
    {
    }
}
