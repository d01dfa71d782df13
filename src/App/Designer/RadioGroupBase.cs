/*
 * Implements keyboard-driven radio groups and leaves the layout to subclasses. Subclasses supply
 * the buttons, each button's neighbour in every direction, the Tab target, and how the stored tag
 * maps to a selection. Arrow keys only move the selection. A click or Enter commits it, notifies
 * the subclass and closes the containing form. ImageRadioButton shows a resource image chosen by
 * name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace App.Designer
{
    class ImageRadioButton : RadioButton
    {
        private void SetImage()
        {
            Image = (Image)FastReport.Utils.Res.GetImage(resourceName);
        }

        /// <summary>
        /// The default name is never loaded into Image; only SetResourceName loads an image.
        /// </summary>
        private string resourceName = Resources.UiStrings.DesignerImgName();

        public string GetResourceName()
        {
            return resourceName;
        }

        public void SetResourceName(string value)
        {
            resourceName = value;
            SetImage();
        }
    }

    abstract class RadioGroupBase : Control
    {
        protected abstract Control.ControlCollection GetButtons();

        protected abstract RadioButton GetBelowButton(RadioButton thisRb);

        protected abstract RadioButton GetAboveButton(RadioButton thisRb);

        protected abstract RadioButton GetRightButton(RadioButton thisRb);

        protected abstract RadioButton GetLeftButton(RadioButton thisRb);

        protected abstract RadioButton GetTargetForKey(Keys keyData);

        protected abstract void RefreshSelection();

        protected abstract void OnSelectionCommitted();

        private RadioButton currentRB;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object value;

        protected RadioButton GetSelectedButton() { return currentRB; }

        protected void SetSelectedButton(RadioButton value) { currentRB = value; SetChecked(); }

        public object GetGroupTag() { return value; }

        protected void SetGroupTag(object value) { this.value = value; }

        private bool focusHandled = true;

        private void SetChecked()
        {
            // Focusing a radio button can raise its Click event. Clearing the flag makes
            // RadioButton_Click ignore that event, so a move made in code only selects the button
            // and neither commits nor closes the form.
            focusHandled = false;
            GetSelectedButton().Focus();
            focusHandled = true;
        }

        private void RadioButton_Click(object sender, EventArgs e)
        {
            // A real click commits the choice: it notifies the subclass and closes the hosting
            // form.
            if (focusHandled)
            {
                SetSelectedButton(sender as RadioButton);
                OnSelectionCommitted();
                CloseDialogParent();
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            // Passes focus on to the selected button, so a button must be selected before the
            // group can receive focus.
            SetChecked();
        }

        private void RadioButton_KeyDown(object sender, KeyEventArgs e)
        {
            RadioButton sorc = sender as RadioButton;
            Keys key = e.KeyCode;
            RadioButton dest;

            switch (key)
            {
                case Keys.Up:
                    dest = GetAboveButton(sorc);
                    break;

                case Keys.Down:
                    dest = GetBelowButton(sorc);
                    break;

                case Keys.Left:
                    dest = GetLeftButton(sorc);
                    break;

                case Keys.Right:
                    dest = GetRightButton(sorc);
                    break;

                // Enter raises the button's Click while the guard is set, so it commits exactly
                // like a mouse click.
                case Keys.Enter:
                    InvokeOnClick(sorc, EventArgs.Empty);
                    return;

                default:
                    return;
            }

            // Arrow keys are marked handled so nothing else processes them; the selection moves
            // without being committed.
            e.Handled = true;
            if (dest != sender)
            {
                SetSelectedButton(dest);
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Keys.Tab is 9 in the low 16 bits, and 0x60000 covers the Control and Alt modifiers.
            // Shift+Tab (0x10009) is therefore handled here, while Ctrl+Tab (0x20009) goes to the
            // base class.
            if (((int)keyData & 0xFFFF) == 0x09 && ((int)keyData & 0x60000) == 0)
            {
                SetSelectedButton(GetTargetForKey(keyData));
                return true;
            }
            else
                return base.ProcessDialogKey(keyData);
        }

        public void SetDockStyle(DockStyle value)
        {
            foreach (RadioButton rb in GetButtons())
            {
                rb.Checked = false;
            }

            // Store the tag before calling RefreshSelection, which maps it to a selected button.
            // If no button is selected afterwards, the next line throws.
            SetGroupTag(value);
            RefreshSelection();

            GetSelectedButton().Checked = true;
        }

        /// <summary>
        /// Run this once after the buttons exist, because each call adds the handlers again. Every
        /// control in the collection must be a RadioButton, or the loop's cast throws.
        /// </summary>
        protected void HookButtonEvents()
        {
            foreach (RadioButton rb in GetButtons())
            {
                rb.Click += RadioButton_Click;
                rb.KeyDown += RadioButton_KeyDown;
            }
        }

        /// <summary>
        /// With AutoCheck off, Checked changes only through code such as SetDockStyle. IsInputKey
        /// lets Enter and the arrow keys reach KeyDown instead of being used for dialog navigation.
        /// </summary>
        protected class NonAutoCheckRadioButton : RadioButton
        {
            public NonAutoCheckRadioButton()
            {
                AutoCheck = false;
            } 

            protected override bool ShowFocusCues
            {
                get
                {
                    return true;
                }
            }

            protected override bool IsInputKey(Keys keyData)
            {
                return keyData == Keys.Enter || keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right || base.IsInputKey(keyData);
            }
        }

        private void CloseDialogParent()
        {
            Form parent = FindForm();
            parent?.Close();
        }
    }
}
