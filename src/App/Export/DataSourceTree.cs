using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FastReport;
using FastReport.Data;

namespace App.Export
{
    /// <summary>
    /// Editor of a data source's columns and parameters: the tree lists them and the grid edits
    /// the one selected. Edits go straight into the objects; the values they had when the source
    /// was set are kept so that CancelChanges can put them back.
    /// </summary>
    internal class DataSourceTree : UserControl
    {
        private TreeView tree;
        private PropertyGrid propertyGrid;
        private readonly List<KeyValuePair<object, Dictionary<PropertyDescriptor, object>>> savedValues =
            new List<KeyValuePair<object, Dictionary<PropertyDescriptor, object>>>();

        public DataSourceTree()
        {
            tree = new TreeView();
            tree.Dock = DockStyle.Left;
            tree.Width = 200;
            tree.HideSelection = false;
            tree.AfterSelect += (s, e) => propertyGrid.SelectedObject = e.Node.Tag;
            propertyGrid = new PropertyGrid();
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.ToolbarVisible = false;
            Controls.Add(propertyGrid);
            Controls.Add(tree);
            Size = new Size(480, 360);
        }

        public void SetDataSource(TableDataSource dataSource)
        {
            tree.Nodes.Clear();
            propertyGrid.SelectedObject = null;
            savedValues.Clear();
            if (dataSource == null)
                return;

            TreeNode root = AddNode(tree.Nodes, dataSource.Alias, dataSource);
            AddColumns(dataSource, root);
            foreach (Parameter parameter in dataSource.Parameters)
                AddNode(root.Nodes, parameter.Name, parameter);
            root.Expand();
            tree.SelectedNode = root;
        }

        /// <summary>
        /// Puts back every edited property of the data source, its columns and its parameters.
        /// </summary>
        public void CancelChanges()
        {
            foreach (KeyValuePair<object, Dictionary<PropertyDescriptor, object>> item in savedValues)
            {
                foreach (KeyValuePair<PropertyDescriptor, object> value in item.Value)
                {
                    if (!Equals(value.Key.GetValue(item.Key), value.Value))
                        value.Key.SetValue(item.Key, value.Value);
                }
            }
        }

        private void AddColumns(Column column, TreeNode node)
        {
            foreach (Column child in column.Columns)
                AddColumns(child, AddNode(node.Nodes, child.Alias, child));
        }

        private TreeNode AddNode(TreeNodeCollection nodes, string text, object obj)
        {
            Dictionary<PropertyDescriptor, object> values = new Dictionary<PropertyDescriptor, object>();
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(obj))
            {
                if (!property.IsReadOnly && property.IsBrowsable)
                    values[property] = property.GetValue(obj);
            }
            savedValues.Add(new KeyValuePair<object, Dictionary<PropertyDescriptor, object>>(obj, values));

            TreeNode node = new TreeNode(text);
            node.Tag = obj;
            nodes.Add(node);
            return node;
        }
    }
}
