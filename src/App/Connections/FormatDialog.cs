/*
 * Shows a modal dialog for editing display formats, with one format editor per expression of a
 * text object, or a single editor for a lone format when no component is given. The constructors
 * build the editors. The expression combo box switches which editor is visible. Clicking OK
 * gathers each editor's format, in order, into a new collection that the caller reads through
 * GetFormats.
 */
using FastReport.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Designer;
using App.Export;
using Resources;

namespace App.Connections
{
	internal class FormatDialog : PersistentForm
	{
		private Button cancelButton;

		private Button okButton;

		private Label expressionLabel;

		private ComboBox expressionComboBox;

		private bool changed = false;

		/// <summary>
		/// Holds one editor per combo box item, in the same order, so the combo's SelectedIndex is
		/// also the index of the editor to show.
		/// </summary>
		private List<FormatEditorControl> editors = null;

		/// <summary>
		/// Stays null until OK is clicked, so GetFormats returns null after Cancel or when the
		/// dialog is closed.
		/// </summary>
		private FastReport.Format.FormatCollection formats = null;

		private System.ComponentModel.IContainer components = null;

		public FormatDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Takes the formats from the caller instead of from the text object. Each editor is paired
		/// with the entry at the same index.
		/// </summary>
		public FormatDialog(FastReport.Format.FormatBase format, IReportComponent component, FastReport.Format.FormatCollection formats)
		{
			InitializeComponent();
			if (component != null)
			{
				FastReport.TextObjectBase textObject = (FastReport.TextObjectBase)component.GetComponent();
				InitEditors(format, component, formats);
			}
			else
				InitEditors(format, null, null);
		}

		public FormatDialog(FastReport.Format.FormatBase format, IReportComponent component)
		{
			InitializeComponent();

			if (component != null)
			{
				FastReport.TextObjectBase textObject = (FastReport.TextObjectBase)component.GetComponent();
				InitEditors(format, component, textObject.Formats);
			}
			else
				InitEditors(format, null, null);
		}

		/// <summary>
		/// Replaces the designer's placeholder combo items with the text object's own expressions
		/// and builds one editor per expression. With no component, it builds a single editor from
		/// the format argument instead.
		/// </summary>
		private void InitEditors(FastReport.Format.FormatBase format, IReportComponent component, FastReport.Format.FormatCollection formats)
		{
			editors = new List<FormatEditorControl>();
			expressionComboBox.Items.Clear();

			if (component != null)
			{
				FastReport.TextObjectBase textObject = (FastReport.TextObjectBase)component.GetComponent();
				string[] expressions = textObject.GetExpressions();

				// Each of the visible, printable and exportable expressions that is set drops one
				// leading entry, so with all three set the first three entries are skipped.
				if (expressions != null && !string.IsNullOrEmpty(textObject.VisibleExpression)) expressions = expressions.Skip(1).ToArray();
				if (expressions != null && !string.IsNullOrEmpty(textObject.PrintableExpression)) expressions = expressions.Skip(1).ToArray();
				if (expressions != null && !string.IsNullOrEmpty(textObject.ExportableExpression)) expressions = expressions.Skip(1).ToArray();
				if (expressions == null || expressions.Length == 0) expressions = new string[] { UiStrings.DefaultExpressionText() };
				expressionComboBox.Items.AddRange(expressions);
				// With a single expression the label and combo box are hidden, so editors move up
				// by 28 scaled pixels and the form shrinks by the same amount.
				int heightReduction = expressions.Length > 1 ? 0 : SnapHelper.Scale(28);
				int editorLeft = SnapHelper.Scale(8);
				int editorTop = SnapHelper.Scale(40) - heightReduction;

				for (int i = 0; i < expressions.Length; i++)
				{
					// Indices past the end of the collection get a general format, so a collection
					// shorter than the expression list still yields one editor each.
					FastReport.Format.FormatBase itemFormat = i >= formats.Count ? new FastReport.Format.GeneralFormat() : formats[i];
					FormatEditorControl editor = new FormatEditorControl((FastReport.Format.FormatBase)itemFormat.Clone());
					editor.Location = new Point(editorLeft, editorTop);
					editor.Name = UiStrings.FormatControlName() + i.ToString();
					editor.Size = new Size(339, 332);
					editor.TabIndex = 2;
					editor.Visible = i == 0;
					Controls.Add(editor);
					editors.Add(editor);
				}

				expressionLabel.Visible = expressions.Length > 1;
				expressionComboBox.Visible = expressions.Length > 1;
				// Setting the index raises the SelectedIndexChanged handler, which shows only the
				// first editor.
				expressionComboBox.SelectedIndex = 0;
				Height -= heightReduction;
			}
			else
			{
				int heightReduction = SnapHelper.Scale(28);
				int editorLeft = SnapHelper.Scale(8);
				int editorTop = SnapHelper.Scale(40) - heightReduction;

				expressionLabel.Visible = false;
				expressionComboBox.Visible = false;

				FormatEditorControl editor = new FormatEditorControl((FastReport.Format.FormatBase)format.Clone());
				editor.Location = new Point(editorLeft, editorTop);
				editor.Name = UiStrings.FormatControlName();
				editor.Size = new Size(339, 332);
				editor.TabIndex = 2;
				editor.Visible = true;
				Controls.Add(editor);
				editors.Add(editor);
				Height -= heightReduction;
			}
		}

		/// <summary>
		/// Builds a new collection on every OK click, in editor order, so index i matches
		/// expression i.
		/// </summary>
		private void CollectFormats()
		{
			formats = new FastReport.Format.FormatCollection();

			for (int i = 0; i < editors.Count; i++)
			{
				FormatEditorControl editor = editors[i];
				formats.Add(editor.GetFormat());
			}
		}

		public FastReport.Format.FormatCollection GetFormats()
		{
			return formats;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			CollectFormats();
		}

		/// <summary>
		/// The null check covers the parameterless constructor, where InitEditors never runs and
		/// editors stays null.
		/// </summary>
		private void expressionComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (editors != null)
			{
				for (int i = 0; i < editors.Count; i++)
				{
					FormatEditorControl editor = editors[i];
					editor.Visible = i == expressionComboBox.SelectedIndex;
				}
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
			cancelButton = new Button();
			okButton = new Button();
			expressionLabel = new Label();
			expressionComboBox = new ComboBox();
			SuspendLayout();
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(250, 375);
			cancelButton.Margin = new Padding(4, 3, 4, 3);
			cancelButton.Name = UiStrings.CancelButtonName();
			cancelButton.Size = new Size(92, 30);
			cancelButton.TabIndex = 0;
			cancelButton.Text = UiStrings.CancelButtonText();
			cancelButton.UseVisualStyleBackColor = true;
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(152, 375);
			okButton.Margin = new Padding(4, 3, 4, 3);
			okButton.Name = UiStrings.OkButtonName();
			okButton.Size = new Size(92, 30);
			okButton.TabIndex = 3;
			okButton.Text = UiStrings.OkButtonText();
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new EventHandler(okButton_Click);
			expressionLabel.AutoSize = true;
			expressionLabel.Location = new Point(12, 15);
			expressionLabel.Margin = new Padding(4, 0, 4, 0);
			expressionLabel.Name = UiStrings.ExpressionLabelName();
			expressionLabel.Size = new Size(62, 15);
			expressionLabel.TabIndex = 0;
			expressionLabel.Text = UiStrings.ExpressionLabelText();
			expressionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			expressionComboBox.FormattingEnabled = true;
			expressionComboBox.Items.AddRange(new object[] {
			UiStrings.ExpressionItem1(),
			UiStrings.ExpressionItem2(),
			UiStrings.ExpressionItem3(),
			UiStrings.ExpressionItem4(),
			UiStrings.ExpressionItem5(),
			UiStrings.ExpressionItem6(),
			UiStrings.ExpressionItem7(),
			UiStrings.ExpressionItem8()});
			expressionComboBox.Location = new Point(127, 12);
			expressionComboBox.Margin = new Padding(4, 3, 4, 3);
			expressionComboBox.Name = UiStrings.ExpressionComboName();
			expressionComboBox.Size = new Size(214, 23);
			expressionComboBox.TabIndex = 1;
			expressionComboBox.SelectedIndexChanged += new EventHandler(expressionComboBox_SelectedIndexChanged);
			AcceptButton = okButton;
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			ClientSize = new Size(359, 417);
			Controls.Add(expressionLabel);
			Controls.Add(expressionComboBox);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Margin = new Padding(4, 3, 4, 3);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = UiStrings.FormatDialogName();
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = UiStrings.FormatDialogTitle();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
