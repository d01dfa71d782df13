/*
 * Edits a list of column pairs between two data sources, shown as a stack of rows. Each row has
 * one combo per source listing that source's column aliases, plus add and remove buttons. The
 * panel owns the list of rows and passes FirstDataSource and SecondDataSource to every row, so
 * assigning a source refills the matching combo in all rows. Rows call back through their parent
 * to insert a new row below themselves or to remove themselves. When a row is inserted or removed,
 * the panel resizes to the sum of the row heights and raises Changed, and GetFirstAliases and
 * GetSecondAliases read the chosen aliases back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FastReport.Utils;
using FastReport;
using FastReport.Data;
using System.Drawing;
using App.Connections;
using Resources;

namespace App.Designer
{
    class DataSourceMappingPanel : Panel
    {
        private List<ColumnMappingRow> connections;
        private DataSourceBase firstDataSource;
        private DataSourceBase secondDataSource;

        /// <summary>
        /// One mapping row. It reaches the panel through Parent, so its buttons only work once
        /// AddConnection has added the row to a DataSourceMappingPanel's Controls.
        /// </summary>
        private class ColumnMappingRow : Panel
        {
            private ComboBox referenceCombo;
            private ComboBox dataColumnCombo;
            private Button addButton;
            private Button removeButton;
            private DataSourceBase referenceSchema;
            private DataSourceBase dataColumnSchema;
            private DataSourceMappingPanel Owner => Parent as DataSourceMappingPanel;
            
            public DataSourceBase FirstSource 
            {
                get { return referenceSchema; }
                set 
                { 
                    referenceSchema = value;
                    FillColumns(value, referenceCombo);
                }
            }

            public DataSourceBase SecondSource
            {
                get { return dataColumnSchema; }
                set 
                {
                    dataColumnSchema = value;
                    FillColumns(value, dataColumnCombo);
                }
            }

            public string FirstText
            {
                get { return referenceCombo.Text; }
                set { referenceCombo.Text = value; }
            }

            public string SecondText
            {
                get { return dataColumnCombo.Text; }
                set { dataColumnCombo.Text = value; }
            }

            /// <summary>
            /// Docking to the top stacks the rows vertically, and this fixed height is what
            /// UpdateHeight adds up.
            /// </summary>
            public ColumnMappingRow()
            {
                Dock = DockStyle.Top;
                Height = 27;

                referenceCombo = new ComboBox();
                referenceCombo.DrawMode = DrawMode.OwnerDrawFixed;
                referenceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                referenceCombo.Location = new System.Drawing.Point(3, 3);
                referenceCombo.Size = new System.Drawing.Size(175, 21);
                referenceCombo.DrawItem += ReferenceDrawItem;

                dataColumnCombo = new ComboBox();
                dataColumnCombo.DrawMode = DrawMode.OwnerDrawFixed;
                dataColumnCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                dataColumnCombo.Location = new System.Drawing.Point(190, 3);
                dataColumnCombo.Size = new System.Drawing.Size(175, 21);
                dataColumnCombo.DrawItem += DataColumnDrawItem;

                addButton = new Button();
                addButton.FlatStyle = FlatStyle.Flat;
                addButton.FlatAppearance.BorderSize = 0;
                addButton.Location = new System.Drawing.Point(372, 2);
                addButton.Size = new System.Drawing.Size(23, 23);
                addButton.Click += AddButtonClick;

                removeButton = new Button();
                removeButton.FlatStyle = FlatStyle.Flat;
                removeButton.FlatAppearance.BorderSize = 0;
                removeButton.Location = new System.Drawing.Point(394, 2);
                removeButton.Size = new System.Drawing.Size(23, 23);
                removeButton.Click += RemoveButtonClick;

                Controls.Add(removeButton);
                Controls.Add(addButton);
                Controls.Add(dataColumnCombo);
                Controls.Add(referenceCombo);
            }

            /// <summary>
            /// Adds items in the order of source.Columns; the draw handlers rely on this when they
            /// map an item index back to a Column. A null source leaves the combo empty.
            /// </summary>
            private void FillColumns(DataSourceBase source, ComboBox comboBox)
            {
                comboBox.Items.Clear();
                if (source == null) return;
                foreach (Column column in source.Columns)
                {
                    comboBox.Items.Add(column.Alias);
                }
            }

            private void AddButtonClick(object sender, EventArgs e)
            {
                Owner.AddConnection(this);
            }

            private void RemoveButtonClick(object sender, EventArgs e)
            {
                Owner.RemoveConnection(this);
            }

            private void ReferenceDrawItem(object sender, DrawItemEventArgs e)
            {
                e.DrawBackground();

                // A negative index means no list item is being drawn, as with an empty selection,
                // so only the background is painted.
                if (e.Index < 0) return;

                // Indexes FirstSource.Columns directly, so the item list must still match that
                // source, which FillColumns ensures on every source change.
                Column column = FirstSource.Columns[e.Index];
                Image image = DataSourceTreeView.ColumnNode.GetColumnIcon(column);
                SnapHelper.DrawComboItem(false, e, image, column.Alias);
            }

            private void DataColumnDrawItem(object sender, DrawItemEventArgs e)
            {
                e.DrawBackground();

                if (e.Index < 0) return;

                Column column = SecondSource.Columns[e.Index];
                Image image = DataSourceTreeView.ColumnNode.GetColumnIcon(column);
                SnapHelper.DrawComboItem(false, e, image, column.Alias);
            }

            /// <summary>
            /// ItemHeight is set on both combos because owner-draw fixed mode draws every item at
            /// that height.
            /// </summary>
            public void ApplyResources()
            {
                addButton.Image = Res.GetImage(UiStrings.AddImage());
                removeButton.Image = Res.GetImage(UiStrings.RemoveImage());

                //fit comboboxes to the current resolution
                int comboBoxItemHeight = dataColumnCombo.ItemHeight = SnapHelper.Scale(16);
                referenceCombo.ItemHeight = comboBoxItemHeight;
            }

            protected override void OnSizeChanged(EventArgs e)
            {
                base.OnSizeChanged(e);
                LayoutControls();
            }

            public void LayoutControls()
            {
                // The constructor sets Height before any child exists, which raises OnSizeChanged.
                // This guard keeps layout away from the combo and button fields while they are
                // still null.
                if (Controls.Count == 0) return;

                // Worked example where SnapHelper.Scale returns its argument and Width is 445: max
                // 392, each combo 190 wide, the first combo spans 3 to 193 and the second starts
                // at 205. The add button sits at 399 and the 23-wide remove button at 422, so the
                // remove button ends exactly at the right edge.
                int comboMaxWidth = Width - SnapHelper.Scale(53);
                int comboMinWidth = comboMaxWidth / 2 - SnapHelper.Scale(6);
                
                int comboWidth = dataColumnCombo.Width = comboMinWidth;
                referenceCombo.Width = comboWidth;
                
                referenceCombo.Left = SnapHelper.Scale(3);
                dataColumnCombo.Left = referenceCombo.Right + SnapHelper.Scale(12);

                addButton.Left = Width - SnapHelper.Scale(46);
                removeButton.Left = Width - SnapHelper.Scale(23);
            }
        }

        public DataSourceBase FirstDataSource 
        {
            get { return firstDataSource; }
            set 
            { 
                firstDataSource = value;
                // Reassigns the source on every existing row, which refills each row's first
                // combo.
                connections.ForEach(conn => conn.FirstSource = value);
            }
        }

        public DataSourceBase SecondDataSource 
        {
            get { return secondDataSource; }
            set
            {
                secondDataSource = value;
                connections.ForEach(conn => conn.SecondSource = value);
            }
        }

        /// <summary>
        /// Empty choices are dropped from each array separately, so the first and second arrays can
        /// differ in length.
        /// </summary>
        public string[] GetFirstAliases
        {
            get { return connections.Select(conn => conn.FirstText).Where(column => !string.IsNullOrEmpty(column)).ToArray(); }
        }

        public string[] GetSecondAliases
        {
            get { return connections.Select(conn => conn.SecondText).Where(column => !string.IsNullOrEmpty(column)).ToArray(); }
        }

        public event EventHandler Changed;

        /// <summary>
        /// The panel is as tall as all its rows together, for example three rows of 27 give 81, and
        /// listeners are then told so they can relayout.
        /// </summary>
        private void UpdateHeight()
        {
            Height = connections.Sum(conn => conn.Height);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A null afterConn appends the row at the end. Otherwise the row goes directly after
        /// afterConn, both in the list and in the visual stack.
        /// </summary>
        private ColumnMappingRow AddConnection(ColumnMappingRow afterConn)
        {
            ColumnMappingRow conn = new ColumnMappingRow()
            {
                FirstSource = FirstDataSource,
                SecondSource = SecondDataSource
            };
            
            if (afterConn == null)
            {
                connections.Add(conn);
            }
            else
            {
                connections.Insert(connections.IndexOf(afterConn) + 1, conn);
            }

            Controls.Add(conn);
            // Controls docked to the top are laid out from the highest child index downward, so
            // index 0 ends up at the bottom. Moving the new row to afterConn's index pushes
            // afterConn up by one and places the new row just beneath it.
            Controls.SetChildIndex(conn, afterConn != null ? Controls.IndexOf(afterConn) : 0);
            conn.ApplyResources();
            conn.Focus();
            // Layout runs only here, after the row is docked and has taken its width from the
            // panel.
            conn.LayoutControls();

            UpdateHeight();

            return conn;
        }

        private void RemoveConnection(ColumnMappingRow conn)
        {
            // The last remaining row is never removed; its two selections are cleared instead, so
            // once the panel has rows it always keeps at least one.
            if (connections.Count > 1)
            {
                connections.Remove(conn);
                // Disposing a control also removes it from its parent's Controls, which keeps the
                // list and the panel in step.
                conn.Dispose();
                UpdateHeight();
            }
            else
            {
                conn.FirstText = null;
                conn.SecondText = null;
            }
        }

        /// <summary>
        /// Appends a row at the end, after any existing rows, and presets its two combo texts.
        /// </summary>
        public void AddRow(string firstText, string secondText)
        {
            ColumnMappingRow conn = AddConnection(null);
            conn.FirstText = firstText;
            conn.SecondText = secondText;
        }

        /// <summary>
        /// Gives an empty panel one starter row with UiStrings.DefaultText() on both sides.
        /// </summary>
        public void EnsureRow()
        {
            if (connections.Count == 0)
            {
                AddRow(UiStrings.DefaultText(), UiStrings.DefaultText());
            }
        }

        public void RefreshRows()
        {
            connections.ForEach((conn) => conn.ApplyResources());
        }

        /// <summary>
        /// The row list is created before any source can be assigned, because the source setters
        /// loop over it.
        /// </summary>
        public DataSourceMappingPanel()
        {
            connections = new List<ColumnMappingRow>();
            Size = new Size(445, 150);
        }
    }
}
