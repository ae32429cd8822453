/*
 * Every overload passes its arguments unchanged to the matching MessageBox.Show overload and
 * returns its DialogResult. Callers get one place for all message boxes of the program.
 */
using System.Windows.Forms;

namespace Dorrinex.EnterpriseManager.Foundation.Framework
{
  /// <summary>
  /// Die Meldungsfenster des EMT.
  /// </summary>
  public static class StandardMessageBox
  {
    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return MessageBox.Show(text, caption, buttons, icon);
    }

    /// <summary>
    /// The owner window keeps the box in front of that form.
    /// </summary>
    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return MessageBox.Show(owner, text, caption, buttons, icon);
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
    {
      return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }

    /// <summary>
    /// Options such as right-to-left reading are passed on unchanged.
    /// </summary>
    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
    {
      return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options);
    }
  }
}
