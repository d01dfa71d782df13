using Resources;
using FastReport;

namespace Dialogs
{
    
    internal class DataPreviewForm : global::App.Designer.PersistentForm
    {
        
        private System.Windows.Forms.DataGridView dataGridView;
        
        private System.Windows.Forms.Button closeButton;
        
        private FastReport.Data.TableDataSource dataSource = null;
        
        private global::App.Designer.DesignSurface designSurface = null;
        
        private FastReport.Report report = null;
        
        private System.ComponentModel.IContainer components = null;

        public DataPreviewForm()
        {
            this.InitializeComponent();
        }
        
        public DataPreviewForm(global::App.Designer.DesignSurface surface, FastReport.Data.TableDataSource source)
        {
            this.InitializeComponent();
            this.designSurface = surface;
            this.report = surface.GetReport();
            this.dataSource = this.report.Dictionary.FindByName(source.Name) as FastReport.Data.TableDataSource;
            if (this.dataSource == null)
                this.dataSource = source;
        }

        
        private void DataPreviewForm_Load(object sender, System.EventArgs e)
        {
            if (this.dataSource == null)
                return;
            try
            {
                string errorMessage = UiStrings.d();
                if (!this.dataSource.Connection.TestConnection(ref errorMessage))
                {
                    global::App.Designer.SnapHelper.ShowError(errorMessage);
                    this.Close();
                }
                else
                {
                    int rowCount;
                    if (this.dataSource.RowCount == 0)
                    {
                        try
                        {
                            this.dataSource.Init();
                        }
                        catch (System.Exception x)
                        {
                            global::App.Designer.SnapHelper.ShowError(x.Message);
                            this.Close();
                            return;
                        }
                    }
                    if (this.dataSource.Table == null)
                    {
                        global::App.Designer.SnapHelper.ShowError(UiStrings.vn());
                        this.Close();
                    }
                    else
                    {
                        this.dataSource.Init();
                        this.dataGridView.Columns.Clear();
                        this.dataGridView.Rows.Clear();
                        int columnIndex = 0;
                        bool visible;
                        
                        while (columnIndex < this.dataSource.Table.Columns.Count)
                        {
                            this.dataGridView.Columns.Add(this.dataSource.Table.Columns[columnIndex].ColumnName, this.dataSource.Table.Columns[columnIndex].ColumnName);
                            visible = true;
                            foreach (FastReport.Data.Column column in this.dataSource.Columns)
                            {
                                if (column.Name == this.dataSource.Table.Columns[columnIndex].ColumnName)
                                {
                                    visible = column.Enabled;
                                    break;
                                }
                            }
                            this.dataGridView.Columns[columnIndex].Visible = visible;
                            columnIndex++;
                        }
                        this.dataSource.First();
                        rowCount = System.Math.Min(this.dataSource.RowCount, 1000);
                        
                        int rowIndex = 0;
                        while (rowIndex < rowCount)
                        {
                            object currentRow = this.dataSource.CurrentRow;
                            System.Data.DataRow dataRow = currentRow as System.Data.DataRow;
                            if (dataRow != null)
                            {
                                this.dataGridView.Rows.Add(dataRow.ItemArray);
                                this.dataSource.Next();
                            }
                            rowIndex++;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                global::App.Designer.SnapHelper.ShowError(ex);
                this.Close();
            }
        }

        private void DataGridView_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
        {
            string rowNumber = (e.RowIndex + 1).ToString();
            
            int left = e.RowBounds.Location.X + global::App.Designer.SnapHelper.Scale(15);
            if (this.dataGridView.RowHeadersWidth - left < 0)
                return;

            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
            {
                System.Drawing.RectangleF bounds = new System.Drawing.RectangleF(left, e.RowBounds.Location.Y + global::App.Designer.SnapHelper.Scale(4), this.dataGridView.RowHeadersWidth - left, (float)e.RowBounds.Height);
                
                using (System.Drawing.StringFormat format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.LineLimit))
                {
                    e.Graphics.DrawString(rowNumber, this.Font, brush, bounds, format);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.closeButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(14, 14);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dataGridView.Name = UiStrings.vO();
            this.dataGridView.ReadOnly = true;
            this.dataGridView.Size = new System.Drawing.Size(730, 357);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DataGridView_RowPostPaint);
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(652, 381);
            this.closeButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.closeButton.Name = UiStrings.vo();
            this.closeButton.Size = new System.Drawing.Size(92, 30);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = UiStrings.Ny();
            this.closeButton.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(758, 423);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.dataGridView);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = UiStrings.vP();
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = UiStrings.vp();
            this.Load += new System.EventHandler(this.DataPreviewForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
