/*
 * A list box whose constructor preloads a fixed set of runtime types, including DBNull and byte
 * arrays.
 */
using System;
using System.Windows.Forms;

namespace App.Designer
{
    class DataTypeListBox : ListBox
    {
        public DataTypeListBox()
        {
            Type[] values = {typeof(bool), typeof(byte), typeof(char), typeof(DateTime), typeof(DBNull),
                typeof(decimal), typeof(double), typeof(Int16), typeof(Int32), typeof(Int64), typeof(Guid), typeof(sbyte), typeof(float),
                typeof(string), typeof(TimeSpan), typeof(UInt16), typeof(UInt32), typeof(UInt64), typeof(byte[]) };
            // The items are Type objects, so the list shows each type's full name, and
            // SelectedItem yields a Type.
            Items.AddRange(values);
        }
    
    }
}
