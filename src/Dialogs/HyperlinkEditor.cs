/*
 * Edits one Hyperlink in a dialog. The constructor keeps the hyperlink and points the parameter
 * and page pickers at the active design surface's report and current page. Load copies the
 * hyperlink's fields into the controls, and changing the kind shows, hides and restacks the rows.
 * The OK click writes the controls back into the same Hyperlink instance that GetHyperlink
 * returns, so the object is changed only by buttonOk_Click. A report path that names an existing
 * file is loaded into detailReport, so the parameter picker can list that report's parameters.
 */
namespace Dialogs
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using FastReport;
    using FastReport.Data;
    using Resources;
    using App.Designer;
    using App.Export;
    using ColumnDesigner;

    internal partial class HyperlinkEditor : PersistentForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// tbValue's designer Top, read once in the constructor. Every layout pass in
        /// cbKind_SelectedIndexChanged starts from it, so switching kinds again and again never
        /// shifts the rows.
        /// </summary>
        private int valueTop = 0;
        private Hyperlink hyperlink;
        /// <summary>
        /// Report loaded from tbReportPath's text. It is null until an existing file loads, is
        /// reset to null when loading throws, and keeps its last value while the text names no
        /// file.
        /// </summary>
        private Report detailReport = null;

        #region Constructors
        public HyperlinkEditor(Hyperlink h)
        {
            // Must run first, because the lines after it use cbParams, cbPages and tbValue, which
            // it creates.
            this.InitializeComponent();
            hyperlink = h;
            // Fills the pickers before Load runs, because Load selects the stored page and
            // parameter by name and needs these lists in place.
            this.cbParams.SetCurrentReport(SnapHelper.GetActiveSurface().GetReport());
            this.cbPages.SetCurrentPage(SnapHelper.GetActiveSurface().GetCurrentPage().Page());
            // Read after InitializeComponent, so it holds the designer position, 57.
            valueTop = this.tbValue.Top;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Control event handler.
        /// </summary>
        private void HyperlinkEditor_Load(object sender, EventArgs e)
        {
            // The enum value is used as the index into cbKind's six items, so the enum order must
            // match the item order. Setting the index raises SelectedIndexChanged, which lays out
            // the rows.
            this.cbKind.SelectedIndex = (int)hyperlink.Kind;
            this.tbValue.Text = hyperlink.Value;
            this.tbExpression.Text = hyperlink.Expression;
            this.cbOpenLinkInNewTab.Checked = hyperlink.OpenLinkInNewTab;

            // Only the field that belongs to the stored kind is shown. The other control is set to
            // UiStrings.d().
            if (hyperlink.Kind == HyperlinkKind.DetailPage)
            {
                this.cbPages.SelectPageByName(hyperlink.DetailPageName);
                this.tbReportPath.Text = UiStrings.d();
            }
            else
            {
                this.cbPages.SelectPageByName(UiStrings.d());
                this.tbReportPath.Text = hyperlink.DetailReportName;
            }
            this.cbParams.SelectParameterByName(hyperlink.ReportParameter);
        }

        public Hyperlink GetHyperlink()
        {
            return hyperlink;
        }

        /// <summary>
        /// Control event handler.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The reverse of the cast in Load, so the same enum-to-item order applies here.
            hyperlink.Kind = (HyperlinkKind)this.cbKind.SelectedIndex;
            hyperlink.Value = this.tbValue.Text;
            hyperlink.Expression = this.tbExpression.Text;
            hyperlink.OpenLinkInNewTab = cbOpenLinkInNewTab.Checked;

            if (hyperlink.Kind == HyperlinkKind.DetailPage)
            {
                // An index of -1 means no page is chosen.
                if (cbPages.SelectedIndex > -1)
                {
                    // An item that is not a ReportPage, such as one of the designer's placeholder
                    // 0 entries, gives null here, and UiStrings.d() is stored instead.
                    ReportPage page = this.cbPages.Items[cbPages.SelectedIndex] as ReportPage;
                    if (page != null) hyperlink.DetailPageName = page.Name;
                    else hyperlink.DetailPageName = UiStrings.d();
                }
                else
                {
                    hyperlink.DetailReportName = UiStrings.d();
                }
            }
            else
            {
                // Written for every kind other than DetailPage, including kinds whose report-path
                // box is hidden.
                hyperlink.DetailReportName = this.tbReportPath.Text;
            }
            Parameter p = null;
            // The same as-cast pattern as for pages: the designer's placeholder 0 item is not a
            // Parameter, so selecting it stores UiStrings.d().
            if (cbParams.SelectedIndex > -1) p = this.cbParams.Items[cbParams.SelectedIndex] as Parameter;
            if (p != null) hyperlink.ReportParameter = p.Name;
            else hyperlink.ReportParameter = UiStrings.d();

            // Styling applies to every TextElementFactory returned by SnapHelper.GetActiveSurface().v(), not just
            // the element owning this hyperlink.
            if (cbUnderline.Checked)
            {
                // Each selected object that is a TextElementFactory with a TextObject component
                // gets a hand cursor, blue text and an underline. When the box is unchecked,
                // styling already applied stays as it is.
                foreach (IReportComponent obj in SnapHelper.GetActiveSurface().GetSelectedObjects())
                {
                    if (obj is TextElementFactory)
                    {
                        TextObject txtObj = ((TextElementFactory)obj).GetComponent() as TextObject;
                        // A factory whose component is not a TextObject is skipped, not styled.
                        if (txtObj == null) continue;

                        txtObj.Cursor = Cursors.Hand;
                        txtObj.TextFill = new SolidFill(System.Drawing.Color.Blue);
                        // Builds the new font from the current one with Underline added, so
                        // existing bold or italic is kept.
                        txtObj.Font = new Font(txtObj.Font, txtObj.Font.Style | FontStyle.Underline);
                    }
                }
            }
        }

        /// <summary>
        /// Control event handler.
        /// </summary>
        private void cbKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stops the layout from running inside the forms designer, where no active surface
            // exists.
            if (this.DesignMode) return;
            // Rows are stacked 26 pixels apart, starting at valueTop. For example, with valueTop
            // 57, URL puts the value row at 57, the expression row at 83 and the checkbox at 109.
            // DetailReport puts the path at 57, the parameters at 83, the value at 109 and the
            // expression at 135.
            int top = valueTop;

            HyperlinkKind kind = (HyperlinkKind)this.cbKind.SelectedIndex;
            if (kind == HyperlinkKind.URL)
            {
                this.label2.Text = UiStrings.Ow();
                this.label4.Text = UiStrings.OX();

                this.cbOpenLinkInNewTab.Visible = true;
                this.lblReportPath.Visible = false;
                this.tbReportPath.Visible = false;
                this.cbPages.Visible = false;
                this.lblParam.Visible = false;
                this.cbParams.Visible = false;

                this.label2.Top = top;
                this.tbValue.Top = top;
                top += 26;

                this.label4.Top = top;
                this.tbExpression.Top = top;
                top += 26;

                this.cbOpenLinkInNewTab.Top = top;
            }
            else if (kind == HyperlinkKind.PageNumber)
            {
                this.label2.Text = UiStrings.Ox();
                this.label4.Text = UiStrings.OX();

                this.cbOpenLinkInNewTab.Visible = false;
                this.lblReportPath.Visible = false;
                this.tbReportPath.Visible = false;
                this.cbPages.Visible = false;
                this.lblParam.Visible = false;
                this.cbParams.Visible = false;

                this.label2.Top = top;
                this.tbValue.Top = top;
                top += 26;

                this.label4.Top = top;
                this.tbExpression.Top = top;
            }
            else if (kind == HyperlinkKind.Bookmark)
            {
                this.label2.Text = UiStrings.fW();
                this.label4.Text = UiStrings.OX();

                this.cbOpenLinkInNewTab.Visible = false;
                this.lblReportPath.Visible = false;
                this.tbReportPath.Visible = false;
                this.cbPages.Visible = false;
                this.lblParam.Visible = false;
                this.cbParams.Visible = false;

                this.label2.Top = top;
                this.tbValue.Top = top;
                top += 26;

                this.label4.Top = top;
                this.tbExpression.Top = top;
            }
            else if (kind == HyperlinkKind.DetailReport)
            {
                this.label2.Text = UiStrings.OY();
                this.label4.Text = UiStrings.OX();

                this.cbOpenLinkInNewTab.Visible = false;
                this.lblReportPath.Visible = true;
                this.lblReportPath.Text = UiStrings.Oy();
                this.tbReportPath.Visible = true;
                this.cbPages.Visible = false;
                this.lblParam.Visible = true;
                this.lblParam.Text = UiStrings.OZ();
                this.cbParams.Visible = true;

                this.lblReportPath.Top = top;
                // cbPages and tbReportPath share one position. Each kind makes at most one of them
                // visible, so they never overlap on screen.
                this.cbPages.Top = top;
                this.tbReportPath.Top = top;
                top += 26;

                this.lblParam.Top = top;
                this.cbParams.Top = top;
                top += 26;

                this.label2.Top = top;
                this.tbValue.Top = top;
                top += 26;

                this.label4.Top = top;
                this.tbExpression.Top = top;

                // Lists the parameters of the loaded detail report when there is one, otherwise
                // those of the active report.
                if (detailReport != null)
                {
                    this.cbParams.SetCurrentReport(detailReport);
                }
                else
                {
                    this.cbParams.SetCurrentReport(SnapHelper.GetActiveSurface().GetReport());
                }
            }
            else if (kind == HyperlinkKind.DetailPage)
            {
                this.label2.Text = UiStrings.OY();
                this.label4.Text = UiStrings.OX();

                this.cbOpenLinkInNewTab.Visible = false;
                this.lblReportPath.Visible = true;
                this.lblReportPath.Text = UiStrings.Oz();
                this.tbReportPath.Visible = false;
                this.cbPages.Visible = true;
                this.lblParam.Visible = true;
                this.lblParam.Text = UiStrings.OZ();
                this.cbParams.Visible = true;

                this.lblReportPath.Top = top;
                this.cbPages.Top = top;
                this.tbReportPath.Top = top;
                top += 26;

                this.lblParam.Top = top;
                this.cbParams.Top = top;
                top += 26;

                this.label2.Top = top;
                this.tbValue.Top = top;
                top += 26;

                this.label4.Top = top;
                this.tbExpression.Top = top;

                // DetailPage always lists the active report's parameters and ignores detailReport.
                this.cbParams.SetCurrentReport(SnapHelper.GetActiveSurface().GetReport());
            }
            else if (kind == HyperlinkKind.Custom)
            {
                this.label2.Text = UiStrings.oA();
                this.label4.Text = UiStrings.OX();

                this.cbOpenLinkInNewTab.Visible = false;
                this.lblReportPath.Visible = false;
                this.tbReportPath.Visible = false;
                this.cbPages.Visible = false;
                this.lblParam.Visible = false;
                this.cbParams.Visible = false;

                this.label2.Top = top;
                this.tbValue.Top = top;
                top += 26;

                this.label4.Top = top;
                this.tbExpression.Top = top;
            }
        }

        /// <summary>
        /// Control event handler.
        /// </summary>
        private void tbReportPath_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A partly typed path fails this check, so a load is tried only once the text
                // names a file that exists.
                if (System.IO.File.Exists(this.tbReportPath.Text))
                {
                    // The field is set before Load, so a failed load reaches the catch, which
                    // clears the field again.
                    detailReport = new Report();
                    this.detailReport.Load(tbReportPath.Text);

                    HyperlinkKind kind = (HyperlinkKind)cbKind.SelectedIndex;
                    // For any other kind the loaded report is only kept. Switching to DetailReport
                    // later applies it.
                    if (kind == HyperlinkKind.DetailReport) this.cbParams.SetCurrentReport(detailReport);
                }
            }
            catch
            {
                // Any load exception is swallowed, and the parameter picker keeps whatever report
                // it had.
                detailReport = null;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes components only when called from Dispose() and the container exists.
            // base.Dispose then releases the form and its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
