/*
 * An owner-drawn drop-down that lists the other report pages of the same report as a given page.
 * The list is headed by a placeholder item, the integer 0, which draws as a resource caption with
 * the empty icon. Setting CurrentPage rebuilds the list. SelectPageByName and the
 * SelectedReportPage setter then choose an entry by page name and fall back to index 0, the
 * placeholder. OnDrawItem picks the icon from images by item kind and passes it with the text to
 * SnapHelper.DrawComboBoxItem.
 */
using FastReport;
using FastReport.Utils;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Export
{
    internal class PageComboBox : ComboBox
    {
        private FastReport.PageBase page;
        private ImageList images;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These indexes are static, so all instances share them, and they are set by the
        /// constructor to match the order the icons are added in.
        /// </summary>
        private static int emptyImageIndex;
        private static int pageImageIndex;

        public void SetCurrentPage(PageBase value) => CurrentPage = value;

        public void SetSelectedReportPage(ReportPage value) => SelectedReportPage = value;

        public PageComboBox()
        {
            this.InitializeComponent();
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FormattingEnabled = true;
            // Icons are loaded, and the indexes assigned, only outside design mode.
            if (!base.DesignMode)
            {
                images.Images.Add(Res.GetImage(Resources.UiStrings.ck()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.Bu()));

                emptyImageIndex = 0;
                pageImageIndex = 1;
            }

        }

        public PageBase CurrentPage
        {
            get
            {
                return page;
            }
            set
            {
                page = value;
                base.Items.Clear();
                // The placeholder is added even when page is null, so index 0 always means "no
                // page".
                base.Items.Add(0);
                if (page == null)
                {
                    return;
                }
                foreach (PageBase item in value.Report.Pages)
                {
                    // Only ReportPage instances go into the list, and the current page itself is
                    // left out.
                    if (item is ReportPage && !(item == page))
                    {
                        base.Items.Add(item);
                    }
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
            {
                return;
            }
            int num = emptyImageIndex;
            // The placeholder is not a PageBase, so it gets the resource caption and the empty
            // icon.
            PageBase pageBase = base.Items[e.Index] as PageBase;
            string text;
            if (pageBase == null)
            {
                text = Res.Get(Resources.UiStrings.Ky());
            }
            else
            {
                text = pageBase.Name;
                num = pageImageIndex;
            }
            Image image = images.Images[num];
            App.Designer.SnapHelper.DrawComboBoxItem(false, e, image, text);
        }
        public void SelectPageByName(string s)
        {
            for (int i = 0; i < base.Items.Count; i++)
            {
                ReportPage reportPage = base.Items[i] as ReportPage;
                if (reportPage != null && reportPage.Name == s)
                {
                    this.SelectedIndex = i;
                    return;
                }
            }
            // When no page name matches, the placeholder is selected.
            this.SelectedIndex = 0;
        }

        public ReportPage SelectedReportPage
        {
            get
            {
                if (this.SelectedIndex > -1)
                {
                    // Selecting the placeholder gives null here, through the as cast.
                    return (base.Items[this.SelectedIndex] as ReportPage);
                }
                return null;
            }
            set
            {
                // A null value selects the placeholder.
                if (value == null)
                {
                    this.SelectedIndex = 0;
                    return;
                }
                for (int i = 0; i < base.Items.Count; i++)
                {
                    ReportPage reportPage = base.Items[i] as ReportPage;
                    // Pages are matched by Name rather than by reference, so a different object
                    // with the same name still selects that entry.
                    if (reportPage != null && reportPage.Name == value.Name)
                    {
                        this.SelectedIndex = i;
                        return;
                    }
                }
                this.SelectedIndex = 0;
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            images = new System.Windows.Forms.ImageList(components);
            SuspendLayout();
            images.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            images.ImageSize = new System.Drawing.Size(16, 16);
            images.TransparentColor = System.Drawing.Color.Transparent;
            ResumeLayout(false);

        }
    }
}
