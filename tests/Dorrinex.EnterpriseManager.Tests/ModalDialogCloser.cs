using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Dorrinex.EnterpriseManager.Tests
{
  /// <summary>
  /// Runs an action on the test thread and closes every modal form or message box it opens (WinForms timer
  /// over Application.OpenForms), answering with the given result. Returns the captions of the closed forms.
  /// </summary>
  public static class ModalDialogCloser
  {
    public static List<string> Run(Action action, DialogResult answer = DialogResult.Cancel)
    {
      var captions = new List<string>();
      using (var timer = new Timer { Interval = 50 })
      {
        timer.Tick += (s, e) =>
        {
          foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
          {
            captions.Add(form.Text);
            form.DialogResult = answer;
            form.Close();
          }
        };
        timer.Start();
        action();
      }
      return captions;
    }
  }
}
