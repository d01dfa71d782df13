/*
 * A base user control that lets subclasses report changes: OnChanged raises Changed, and
 * AddChanged and RemoveChanged add and remove handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Export
{
  internal class ObservableUserControl : UserControl
  {
    private IContainer components = null;

    public event EventHandler Changed;

    public ObservableUserControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Virtual so subclasses can extend it; with no subscribers it does nothing.
    /// </summary>
    public virtual void OnChanged()
    {
      Changed?.Invoke(this, EventArgs.Empty);
    }

    public void AddChanged(EventHandler handler) => Changed += handler;

    public void RemoveChanged(EventHandler handler) => Changed -= handler;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
      AutoScaleMode = AutoScaleMode.Font;
    }
  }
}
