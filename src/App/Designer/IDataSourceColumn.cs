using System;

namespace App.Designer
{
    /// <summary>
    /// A data tree that reports clicks on its columns and relations.
    /// </summary>
    interface IDataSourceColumn
    {
        ItemMouseClickEventHandler ItemMouseClickEvent { get; set; }

        delegate void ItemMouseClickEventHandler(object sender, DataSourceColumnClickEventArgs e);

        /// <summary>
        /// The clicked column or relation, or null.
        /// </summary>
        class DataSourceColumnClickEventArgs : EventArgs
        {
            public DataSourceColumnClickEventArgs(object item)
            {
                Item = item;
            }

            public object Item { get; }
        }
    }
}
