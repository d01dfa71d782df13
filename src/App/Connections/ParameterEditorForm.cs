/*
 * Lets the user edit one report parameter value and pick the .NET type it should have. The
 * constructor sorts the incoming value into per-kind fields (flag, date, decimal, string, bytes).
 * The Load handler fills the type list and selects the entry that matches the value's runtime
 * type, or the parameter's DataType when the value is null. It then copies those fields into the
 * editors, and ProcessType shows only the editor for the chosen type, as it does again whenever
 * the selection changes. On OK the visible editor's contents are converted to the chosen type and
 * exposed through Value; invalid input keeps the dialog open.
 */
using App.Designer;
using FastReport.Data;
using Resources;
using System;

namespace App.Connections
{
    internal partial class ParameterEditorForm : PersistentForm
    {
        private Parameter parameter;
        /// <summary>
        /// Holds the incoming value until OK, then the converted result; if OK ends without
        /// assigning it (the object entry, or a cancelled dialog), Value still returns the
        /// original.
        /// </summary>
        private object dataValue;
        /// <summary>
        /// Filled only when the incoming value is a string or char; stays null for every other
        /// kind.
        /// </summary>
        string strValue;
        /// <summary>
        /// Image bytes, either passed in or read from a file through the Open button; OK returns
        /// this array as is for the byte[] type.
        /// </summary>
        byte[] bytesVal;
        public object Value => dataValue;

        private bool boolVal = false;
        private DateTime dateVal = DateTime.Today;
        private decimal decimalVal = 0m;
        /// <summary>
        /// Base day for time-only values: Time-subtype DateTimes and TimeSpans are stored as this
        /// day plus a time of day. It is also both pickers' MinDate.
        /// </summary>
        private DateTime dateTimeInitial = new DateTime(1753, 1, 1);


        public ParameterEditorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only inspects and converts the value here; the editors are filled later in OnForm_Load,
        /// once the combo items exist.
        /// </summary>
        public ParameterEditorForm(Parameter param, object value)
        {
            InitializeComponent();
            parameter = param;
            dataValue = value;

            // Widening the box to the full decimal span means any converted number can be shown;
            // per-type limits are checked only on OK by InternalTypeHandlerF.
            this.nudNumbers.Minimum = decimal.MinValue;
            this.nudNumbers.Maximum = decimal.MaxValue;

            // Null and DBNull leave every field at its default, so the editors start as unchecked,
            // today, zero and empty.
            if (value == null) 
                return;
            if (value is DBNull) 
                return;

            if (value is bool)
            {
                boolVal = (bool)value;
            }
            else if (value is DateTime)
            {
                dateVal = (DateTime)value;
            }
            else if (value is TimeSpan)
            {
                TimeSpan t = (TimeSpan)value;
                // A TimeSpan becomes the base day plus that span, so the time picker can show it;
                // for example, 2h30m shows as 02:30:00.
                dateVal = dateTimeInitial.Add(t);
            }
            else if (IsNumeric(value.GetType()))
            {
                if (value.GetType() == typeof(char))
                {
                    decimalVal = Convert.ToDecimal(Char.GetNumericValue((char)value));
                }
                else
                {
                    // Convert.ToDecimal throws OverflowException for doubles or floats outside
                    // decimal's range, including NaN and infinities.
                    decimalVal = Convert.ToDecimal(value);
                }
            }
            else if (value is char)
            {
                // Char is not in IsNumeric's type codes, so a char value reaches this branch and
                // is edited as one-character text.
                strValue = ((char)value).ToString();
            }
            else if (value is string)
            {
                strValue = (string)value;
            }
            else if (value is byte[])
            {
                bytesVal = (byte[])value;
                ShowPictureFromByteArray();
            }
        }

        /// <summary>
        /// Decodes bytesVal into pbImage. Any failure is swallowed and leaves the previous image in
        /// place, including a null array or data that is not an image.
        /// </summary>
        private void ShowPictureFromByteArray()
        {
            try
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bytesVal))
                using (System.Drawing.Image image = System.Drawing.Image.FromStream(ms))
                {
                    // GDI+ needs the source stream open for the life of an image made by
                    // Image.FromStream, so a Bitmap copy is kept and both stream and source image
                    // can be disposed.
                    pbImage.Image = new System.Drawing.Bitmap(image);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Order matters: the items must exist before selection, MinDate must be set before the
        /// pickers' Value, and ProcessType runs last.
        /// </summary>
        private void OnForm_Load(object sender, EventArgs e)
        {
            cbTypes.Items.Clear();
            // The order of entries is significant: the three DateTime entries are tried Date,
            // Time, then Date+Time, and the final object entry is the fallback picked below.
            cbTypes.Items.Add(new TypeOption(typeof(DBNull)));
            cbTypes.Items.Add(new TypeOption(typeof(string)));
            cbTypes.Items.Add(new TypeOption(typeof(bool)));
            cbTypes.Items.Add(new TypeOption(typeof(DateTime), UiStrings.DateSubtype()));
            cbTypes.Items.Add(new TypeOption(typeof(DateTime), UiStrings.TimeSubtype()));
            cbTypes.Items.Add(new TypeOption(typeof(DateTime), UiStrings.DateTimeSubtype()));
            cbTypes.Items.Add(new TypeOption(typeof(int)));
            cbTypes.Items.Add(new TypeOption(typeof(float)));
            cbTypes.Items.Add(new TypeOption(typeof(TimeSpan)));
            cbTypes.Items.Add(new TypeOption(typeof(short)));
            cbTypes.Items.Add(new TypeOption(typeof(long)));
            cbTypes.Items.Add(new TypeOption(typeof(byte)));
            cbTypes.Items.Add(new TypeOption(typeof(char)));
            cbTypes.Items.Add(new TypeOption(typeof(sbyte)));
            cbTypes.Items.Add(new TypeOption(typeof(ushort)));
            cbTypes.Items.Add(new TypeOption(typeof(uint)));
            cbTypes.Items.Add(new TypeOption(typeof(ulong)));
            cbTypes.Items.Add(new TypeOption(typeof(decimal)));
            cbTypes.Items.Add(new TypeOption(typeof(double)));
            cbTypes.Items.Add(new TypeOption(typeof(byte[])));
            cbTypes.Items.Add(new TypeOption(typeof(object)));
            // Each later assignment to SelectedIndex raises CbTypes_SelectedIndexChanged and so
            // calls ProcessType before the editors are filled.
            cbTypes.SelectedIndex = -1;

            object value = dataValue;
            // The runtime type of a non-null value wins over the declared DataType, so an int
            // value on a string parameter selects the int entry.
            Type type = parameter.DataType;
            if (dataValue != null)
                type = dataValue.GetType();

            string itemSubtype = string.Empty;

            for (int i = 0; i < cbTypes.Items.Count; i++)
            {
                TypeOption item = cbTypes.Items[i] as TypeOption;
                if (item == null) continue;
                if (item.DataType == type)
                {
                    // A DateTime picks its subtype from its content. Midnight selects Date; a time
                    // on the base day selects Time; anything else falls through to Date+Time. A
                    // midnight on the base day matches Date first.
                    if (value is DateTime)
                    {
                        DateTime dt = (DateTime)value;
                        if (item.Format == UiStrings.DateSubtype())
                        {
                            if (dt.Hour == 0 && dt.Minute == 0 && dt.Second == 0)
                            {
                                cbTypes.SelectedIndex = i;
                                itemSubtype = item.Format;
                                break;
                            }
                        }
                        else if (item.Format == UiStrings.TimeSubtype())
                        {
                            if (dt.Year == dateTimeInitial.Year && dt.Month == dateTimeInitial.Month && dt.Day == dateTimeInitial.Day)
                            {
                                cbTypes.SelectedIndex = i;
                                itemSubtype = item.Format;
                                break;
                            }
                        }
                        else
                        {
                            cbTypes.SelectedIndex = i;
                            itemSubtype = item.Format;
                            break;
                        }
                    }
                    else
                    {
                        // Non-DateTime types take the first entry with an equal type, and
                        // itemSubtype stays empty.
                        cbTypes.SelectedIndex = i;
                        break;
                    }
                }
            }
            
            if(cbTypes.SelectedIndex == -1)
            {
                // Falls back to the last entry, object, when no entry matches. ProcessType then
                // hides every editor.
                cbTypes.SelectedIndex = cbTypes.Items.Count - 1;
            }

            // DateTimePicker throws if Value is below MinDate, so these must come before the Value
            // assignments; every dateVal the constructor builds is today, a given DateTime, or the
            // base day plus a span.
            dtpDate.MinDate = dateTimeInitial;
            dtpTime.MinDate = dateTimeInitial;

            chkBool.Checked = boolVal;
            nudNumbers.Value = decimalVal;
            // Both pickers get the same DateTime: dtpDate shows its date part and dtpTime its time
            // part, which the Date+Time subtype recombines on OK.
            dtpDate.Value = dateVal;
            dtpTime.Value = dateVal;
            tbString.Text = strValue;
            
            // Runs after the editors are filled, so the final layout uses the type and subtype
            // worked out above.
            ProcessType(type, itemSubtype);
        }

        private void CbTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while the items are being rebuilt in Load, so there is nothing
            // to lay out yet.
            if (cbTypes.SelectedIndex == -1) return;
            TypeOption item = cbTypes.Items[cbTypes.SelectedIndex] as TypeOption;
            ProcessType(item.DataType, item.Format);
        }

        /// <summary>
        /// Lists the integer and floating types the number box can edit. Char, bool and the date
        /// types are not included, so they get their own editors.
        /// </summary>
        private bool IsNumeric(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Single:
                    return true;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Moves the control into the single value slot, defined by dtpDate's place and size.
        /// Editors share that slot because only one kind is shown at a time.
        /// </summary>
        private void ShowControl(System.Windows.Forms.Control control)
        {
            control.Location = dtpDate.Location;
            control.Size = dtpDate.Size;
            control.Visible = true;
        }

        private void ShowControl2(System.Windows.Forms.Control control)
        {
            control.Location = dtpDate.Location;
            // Places the control one row below the value slot, with a gap scaled to the display;
            // this is used to stack the time picker under the date picker.
            control.Top = control.Top + dtpDate.Height + SnapHelper.ScaleValue(8);
            control.Size = dtpDate.Size;
            control.Visible = true;
        }

        private void HideControls()
        {
            chkBool.Visible = false;
            nudNumbers.Visible = false;
            dtpDate.Visible = false;
            dtpTime.Visible = false;
            tbString.Visible = false;
            pbImage.Visible = false;
            bOpen.Visible = false;
        }

        /// <summary>
        /// Always hides everything first, so switching types never leaves a stale editor visible.
        /// DBNull and object match no branch and end with no editor shown.
        /// </summary>
        private void ProcessType(Type type, string subtype)
        {
            HideControls();

            if (type == typeof(bool))
            {
                ShowControl(chkBool);
            }
            else if (IsNumeric(type))
            {
                // Fractional types show two decimal places and integer types none. For example,
                // 3.75 entered for int shows as a whole number in the box.
                if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
                {
                    nudNumbers.DecimalPlaces = 2;
                }
                else
                {
                    nudNumbers.DecimalPlaces = 0;
                }

                ShowControl(nudNumbers);
            }

            else if (type == typeof(DateTime))
            {
                if (subtype == UiStrings.DateSubtype())
                {
                    ShowControl(dtpDate);
                }
                else if (subtype == UiStrings.TimeSubtype())
                {
                    // Resets the format that the TimeSpan branch may have left behind, since both
                    // branches reuse the same picker.
                    dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
                    dtpTime.CustomFormat = UiStrings.DefaultText();
                    ShowControl(dtpTime);
                }
                else
                {
                    ShowControl(dtpDate);
                    ShowControl2(dtpTime);
                }
            }
            else if (type == typeof(TimeSpan))
            {
                dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                dtpTime.CustomFormat = UiStrings.TimeSpanFormat();
                ShowControl(dtpTime);
            }
            else if (type == typeof(char))
            {
                ShowControl(tbString);
            }
            else if (type == typeof(string))
            {
                ShowControl(tbString);
            }
            else if (type == typeof(byte[]))
            {
                ShowControl(pbImage);
                // Set after ShowControl, which copies the slot's smaller height; the taller box
                // overlaps the rows beneath it, and bOpen lets the user load a new image.
                pbImage.Height = 150;
                pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
                bOpen.Visible = true;
            }
        }

        /// <summary>
        /// Range-checks the number box's decimal against the target type before converting it. It
        /// returns false, leaving dataValue untouched, when the value falls outside that type. For
        /// example, 300 for byte fails the 255 check. Float, double and decimal skip checks, since
        /// every decimal fits them.
        /// </summary>
        private bool InternalTypeHandlerF(Type type)
        {
            if (type == typeof(int))
            {
                if (nudNumbers.Value > int.MaxValue) return false;
                if (nudNumbers.Value < int.MinValue) return false;
                // decimal.ToInt32 truncates toward zero, so 7.9 becomes 7.
                dataValue = decimal.ToInt32(nudNumbers.Value);
            }
            else if (type == typeof(float))
            {
                dataValue = decimal.ToSingle(nudNumbers.Value);
            }
            else if (type == typeof(short))
            {
                if (nudNumbers.Value > short.MaxValue) return false;
                if (nudNumbers.Value < short.MinValue) return false;
                dataValue = (short)nudNumbers.Value;
            }
            else if (type == typeof(long))
            {
                if (nudNumbers.Value > long.MaxValue) return false;
                if (nudNumbers.Value < long.MinValue) return false;
                dataValue = (long)nudNumbers.Value;
            }
            else if (type == typeof(byte))
            {
                if (nudNumbers.Value > byte.MaxValue) return false;
                if (nudNumbers.Value < byte.MinValue) return false;
                dataValue = (byte)nudNumbers.Value;
            }
            else if (type == typeof(sbyte))
            {
                if (nudNumbers.Value > sbyte.MaxValue) return false;
                if (nudNumbers.Value < sbyte.MinValue) return false;
                dataValue = (sbyte)nudNumbers.Value;
            }
            else if (type == typeof(ushort))
            {
                if (nudNumbers.Value > ushort.MaxValue) return false;
                if (nudNumbers.Value < ushort.MinValue) return false;
                dataValue = (ushort)nudNumbers.Value;
            }
            else if (type == typeof(uint))
            {
                if (nudNumbers.Value > uint.MaxValue) return false;
                if (nudNumbers.Value < uint.MinValue) return false;
                dataValue = (uint)nudNumbers.Value;
            }
            else if (type == typeof(ulong))
            {
                if (nudNumbers.Value > ulong.MaxValue) return false;
                if (nudNumbers.Value < ulong.MinValue) return false;
                dataValue = (ulong)nudNumbers.Value;
            }
            else if (type == typeof(decimal))
            {
                dataValue = nudNumbers.Value;
            }
            else if (type == typeof(double))
            {
                dataValue = (double)nudNumbers.Value;
            }
            return true;
        }

        /// <summary>
        /// The OK button's DialogResult closes the form after this handler runs. Setting it to None
        /// is how each failure path keeps the dialog open.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (cbTypes.SelectedIndex == -1)
            {
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            TypeOption item = cbTypes.Items[cbTypes.SelectedIndex] as TypeOption;

            if (item.DataType == null)
            {
                dataValue = null;
            }
            else if (item.DataType == typeof(DBNull))
            {
                dataValue = DBNull.Value;
            }
            else if (item.DataType == typeof(string))
            {
                dataValue = tbString.Text;
            }
            else if (item.DataType == typeof(char))
            {
                // A char needs exactly one character: longer or empty text shows a message and
                // keeps the dialog open.
                if (tbString.Text.Length > 1)
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    SnapHelper.ShowMessage(UiStrings.CharTooLongError());
                    return;
                }
                else if (tbString.Text.Length == 1)
                {
                    dataValue = tbString.Text[0];
                }
                else
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    SnapHelper.ShowMessage(UiStrings.CharMissingError());
                    return;
                }
            }
            else if (item.DataType == typeof(bool))
            {
                dataValue = chkBool.Checked;
            }
            else if (item.DataType == typeof(DateTime))
            {
                if (item.Format == UiStrings.DateSubtype())
                {
                    // Rebuilt from year, month and day alone so the stored value is midnight,
                    // which OnForm_Load recognises as the Date subtype when the dialog is
                    // reopened.
                    dataValue = new DateTime(dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day);
                }
                else if (item.Format == UiStrings.TimeSubtype())
                {
                    // Rebuilt on the base day so OnForm_Load recognises it as the Time subtype.
                    // Milliseconds are dropped.
                    DateTime dt2 = dateTimeInitial.AddHours(dtpTime.Value.Hour);
                    dt2 = dt2.AddMinutes(dtpTime.Value.Minute);
                    dt2 = dt2.AddSeconds(dtpTime.Value.Second);
                    dataValue = dt2;
                }
                else
                {
                    dataValue = new DateTime(dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day,
                    dtpTime.Value.Hour, dtpTime.Value.Minute, dtpTime.Value.Second);
                }
            }
            else if (item.DataType == typeof(TimeSpan))
            {
                // Built from the picker's hours, minutes and seconds, so the result is always
                // shorter than one day.
                dataValue = new TimeSpan(dtpTime.Value.Hour, dtpTime.Value.Minute, dtpTime.Value.Second);
            }
            else if (IsNumeric(item.DataType))
            {
                // On a range failure dataValue keeps its previous value, and the dialog stays open
                // with a message.
                if (!InternalTypeHandlerF(item.DataType))
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    SnapHelper.ShowMessage(UiStrings.NumberOutOfRangeError());
                    return;
                }
            }
            else if (item.DataType == typeof(byte[]))
            {
                // Returns whatever bytes were loaded, which may still be null if neither the
                // caller nor the Open button supplied any.
                dataValue = bytesVal;
            }
            // Reached by the object entry too, which sets nothing, so Value returns the original
            // value unchanged.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void BOpen_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Filter = UiStrings.ImageFileFilter();
            using (System.Windows.Forms.OpenFileDialog dialog2 = dialog)
            {
                if (dialog2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The chosen file's path is written into the text box, which the byte[] layout
                    // keeps hidden.
                    tbString.Text = dialog2.FileName;
                    try
                    {
                        // This preview is replaced by the copy from ShowPictureFromByteArray below
                        // once the bytes are read.
                        pbImage.Image = System.Drawing.Image.FromFile(dialog2.FileName);
                    }
                    catch (Exception ex1)
                    {
                        SnapHelper.ShowMessage(UiStrings.ImageFormatError() + ex1.Message);
                    }

                    try
                    {
                        // If the read throws, bytesVal keeps its previous contents while the
                        // preview is cleared, so OK would still return the older bytes.
                        bytesVal = System.IO.File.ReadAllBytes(dialog2.FileName);
                        ShowPictureFromByteArray();
                    }
                    catch (Exception ex2)
                    {
                        pbImage.Image = null;
                        SnapHelper.ShowMessage(UiStrings.ImageReadError() + ex2.Message);
                    }
                }
            }
        }

        /// <summary>
        /// One entry in the type combo: a type plus, for DateTime, a subtype label. That label is
        /// both the displayed text and the key compared in Load, ProcessType and OK.
        /// </summary>
        private class TypeOption
        {
            public Type DataType { get; set; } = typeof(object);
            public string Format { get; set; } = string.Empty;

            public TypeOption(Type type)
            {
                this.DataType = type;
            }

            public TypeOption(Type type, string subtype)
            {
                this.DataType = type;
                this.Format = subtype;
            }

            /// <summary>
            /// Supplies the combo's display text. DateTime entries show their Format, which is what
            /// tells the three DateTime entries apart, and any unlisted type shows as the object
            /// name.
            /// </summary>
            public override string ToString()
            {
                if (DataType == typeof(DBNull)) return UiStrings.DbNullTypeName();
                else if (DataType == typeof(string)) return UiStrings.StringTypeName();
                else if (DataType == typeof(bool)) return UiStrings.BoolTypeName();
                else if (DataType == typeof(DateTime)) return Format;
                else if (DataType == typeof(TimeSpan)) return UiStrings.TimeSpanTypeName();
                else if (DataType == typeof(int)) return UiStrings.IntTypeName();
                else if (DataType == typeof(float)) return UiStrings.FloatTypeName();
                else if (DataType == typeof(byte[])) return UiStrings.ByteArrayTypeName();
                else if (DataType == typeof(short)) return UiStrings.ShortTypeName();
                else if (DataType == typeof(long)) return UiStrings.LongTypeName();
                else if (DataType == typeof(byte)) return UiStrings.ByteTypeName();
                else if (DataType == typeof(char)) return UiStrings.CharTypeName();
                else if (DataType == typeof(sbyte)) return UiStrings.SByteTypeName();
                else if (DataType == typeof(ushort)) return UiStrings.UShortTypeName();
                else if (DataType == typeof(uint)) return UiStrings.UIntTypeName();
                else if (DataType == typeof(ulong)) return UiStrings.ULongTypeName();
                else if (DataType == typeof(decimal)) return UiStrings.DecimalTypeName();
                else if (DataType == typeof(double)) return UiStrings.DoubleTypeName();
                else
                    return UiStrings.ObjectTypeName();
            }
        }
    }
}
