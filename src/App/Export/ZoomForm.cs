/*
 * A borderless popup for choosing a zoom percentage with a vertical track bar of 0 to 100 points
 * or a text box. Each accepted value is reported through the ZoomChangedHandler passed to the
 * constructor. Track bar points map to zoom piecewise: 1.8 per point from 10 up to 100 at 50
 * points, then 14 per point up to 800. Typed text is committed only on Enter, on leaving the box,
 * or when the form is deactivated. Deactivation also closes the form.
 */
using System;
using System.Windows.Forms;

namespace App.Export
{
    internal class ZoomForm : Form
    {
        public delegate void ZoomChangedHandler(int zoom);

        private const int MinZoom = 10;
        private const int MaxZoom = 800;
        private ZoomChangedHandler zoomChanged;
        /// <summary>
        /// Set by every TextChanged, including the form's own Text assignments, so ApplyText may
        /// re-parse a value that came from the track bar.
        /// </summary>
        private bool textChanged = false;
        private System.Windows.Forms.TrackBar trackBar;
        private System.Windows.Forms.TextBox textBox;
        private System.ComponentModel.IContainer components = null;

        public ZoomForm()
        {
            this.InitializeComponent();
        }

        public int Zoom { get; set; }

        public ZoomForm(int s, ZoomChangedHandler t)
        {
            this.InitializeComponent();
            this.Zoom = s;
            trackBar.Value = this.ZoomToPoints(this.Zoom);
            textBox.Text = this.Zoom.ToString();
            zoomChanged = t;
        }

        private int PointsToZoom(int pointsValue)
        {
            // Examples: 0 points gives 10, 50 gives 100, 51 gives 114, and 100 gives 800.
            var realValue = pointsValue > 50 ? (int)(14f * pointsValue - 600f)
                                             : (int)(1.8f * pointsValue + 10f);
            return realValue;
        }

        private int ZoomToPoints(int realValue)
        {
            // This is the inverse of PointsToZoom, truncated. For example, 100 gives 50 and 800
            // gives 100, while 150 gives 53, which maps back to 142.
            var pointsRealValue = realValue > 100 ? (int)((realValue + 600) / 14f)
                                                  : (int)((realValue - 10) / 1.8f);
            return pointsRealValue;
        }

        private void RaiseZoomChanged()
        {
            if (zoomChanged != null)
            {
                zoomChanged(Zoom);
            }
        }

        private void trackBar_Scroll(object s, EventArgs t)
        {
            // Moving the track bar updates the text and raises the event right away.
            this.Zoom = this.PointsToZoom(trackBar.Value);
            textBox.Text = this.Zoom.ToString();
            this.RaiseZoomChanged();
        }

        private void textBox_TextChanged(object s, EventArgs t)
        {
            textChanged = true;
        }

        private void ZoomForm_Deactivate(object s, EventArgs t)
        {
            // Pending text is committed before closing, so an edit is not lost when the user
            // clicks away.
            if (textChanged)
            {
                this.ApplyText();
            }
            base.Close();
        }

        private void ZoomForm_Load(object s, EventArgs t)
        {
            base.ClientSize = new System.Drawing.Size(51, 172);
        }

        private void ApplyText()
        {
            textChanged = false;
            int result = Zoom;
            // On success TryParse overwrites the initial value of result.
            if (int.TryParse(textBox.Text, out result))
            {
                // The accepted range is 11 to 800; typing 10, or anything outside the range,
                // restores the current Zoom.
                if (result > 10 && result <= 800)
                {
                    Zoom = result;
                    // The track bar is kept in step with the accepted value.
                    trackBar.Value = ZoomToPoints(Zoom);
                    RaiseZoomChanged();
                }
                else
                {
                    textBox.Text = Zoom.ToString();
                }
            }
            else
            {
                // Unparsable text reverts to the current Zoom without raising the event.
                textBox.Text = Zoom.ToString();
            }
        }

        private void textBox_KeyDown(object s, KeyEventArgs t)
        {
            if (t.KeyCode == Keys.Return && textChanged)
            {
                ApplyText();
            }
        }

        private void textBox_Leave(object s, EventArgs t)
        {
            if (textChanged)
            {
                ApplyText();
            }
        }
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
            trackBar = new System.Windows.Forms.TrackBar();
            textBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)trackBar).BeginInit();
            SuspendLayout();
            trackBar.LargeChange = 25;
            trackBar.Location = new System.Drawing.Point(3, 1);
            trackBar.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            trackBar.Maximum = 100;
            trackBar.Name = Resources.UiStrings.Mi();
            trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            trackBar.Size = new System.Drawing.Size(45, 141);
            trackBar.SmallChange = 5;
            trackBar.TabIndex = 0;
            trackBar.TickFrequency = 5;
            trackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            trackBar.Value = 10;
            trackBar.Scroll += trackBar_Scroll;
            textBox.Location = new System.Drawing.Point(5, 145);
            textBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            textBox.Name = Resources.UiStrings.MJ();
            textBox.Size = new System.Drawing.Size(38, 23);
            textBox.TabIndex = 1;
            textBox.TextChanged += textBox_TextChanged;
            textBox.KeyDown += textBox_KeyDown;
            textBox.Leave += textBox_Leave;
            AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(51, 172);
            Controls.Add(textBox);
            Controls.Add(trackBar);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = Resources.UiStrings.Mj();
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = Resources.UiStrings.Mj();
            Deactivate += ZoomForm_Deactivate;
            Load += ZoomForm_Load;
            ((System.ComponentModel.ISupportInitialize)trackBar).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
