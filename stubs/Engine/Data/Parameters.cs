// Stand-in for the report engine's data layer (parameters, relations, totals, sorts), written from the designer's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace FastReport.Data
{
    /// A report parameter (or a command parameter of a query); it may hold nested parameters.
    [TypeDescriptionProvider(typeof(ParameterValueProvider))]
    public class Parameter : DataComponentBase
    {
        private readonly ParameterCollection parameters;
        private object value;
        private string valueText;

        public Parameter()
        {
            parameters = new ParameterCollection(this);
            DataType = typeof(string);
        }

        public Parameter(string name) : this()
        {
            Name = name;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type DataType { get; set; }

        [Browsable(false)]
        public string DataTypeName
        {
            get { return DataType == null ? null : DataType.FullName; }
            set { DataType = TypeFromName(value); }
        }

        /// The value; setting one also sets DataType to its type.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            // Value comes only from what was assigned here or parsed from ValueText; the engine's
            // Parameter can also compute its value from an Expression, which this stub lacks.
            get
            {
                if (valueText != null)
                {
                    value = FromText(valueText, DataType);
                    valueText = null;
                }
                return value;
            }
            set
            {
                this.value = value;
                valueText = null;
                if (value != null)
                    DataType = value.GetType();
            }
        }

        /// The value as text, as the report file keeps it.
        [Browsable(false)]
        public string ValueText
        {
            get { return valueText ?? ToText(value); }
            set { valueText = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParameterCollection Parameters
        {
            get { return parameters; }
        }

        /// Puts a parameter that has no parent into the report's dictionary.
        public void SetReport(Report report)
        {
            if (report != null && Parent == null)
                report.Dictionary.Parameters.Add(this);
        }

        protected internal override IEnumerable<Base> GetChildObjects()
        {
            return parameters.ToArray();
        }

        protected internal override void AddChildObject(Base child)
        {
            if (child is Parameter)
                parameters.Add((Parameter)child);
        }

        protected internal override void RemoveChildObject(Base child)
        {
            if (child is Parameter)
                parameters.Remove((Parameter)child);
        }

        private static string ToText(object value)
        {
            if (value == null)
                return null;
            if (value is DBNull)
                return "";
            if (value is byte[])
                return Convert.ToBase64String((byte[])value);
            if (value is DateTime)
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            if (value is TimeSpan)
                return ((TimeSpan)value).ToString("c", CultureInfo.InvariantCulture);
            if (value is IConvertible)
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            return value.ToString();
        }

        private static object FromText(string text, Type type)
        {
            try
            {
                if (type == typeof(DBNull))
                    return DBNull.Value;
                if (type == typeof(byte[]))
                    return Convert.FromBase64String(text);
                if (type == typeof(DateTime))
                    return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                if (type == typeof(TimeSpan))
                    return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
                if (type != null && typeof(IConvertible).IsAssignableFrom(type))
                    return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            return text;
        }
    }

    /// Shows a parameter's Value to property grids in its DataType, so a value typed there is
    /// converted to that type.
    internal class ParameterValueProvider : TypeDescriptionProvider
    {
        public ParameterValueProvider() : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new Descriptor(base.GetTypeDescriptor(objectType, instance), instance as Parameter);
        }

        private class Descriptor : CustomTypeDescriptor
        {
            private readonly Parameter parameter;

            public Descriptor(ICustomTypeDescriptor parent, Parameter parameter) : base(parent)
            {
                this.parameter = parameter;
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return GetProperties(null);
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                PropertyDescriptorCollection properties = base.GetProperties(attributes);
                PropertyDescriptor value = properties.Find("Value", false);
                if (parameter == null || parameter.DataType == null || value == null)
                    return properties;
                List<PropertyDescriptor> list = properties.Cast<PropertyDescriptor>().ToList();
                list[list.IndexOf(value)] = new TypedValue(value, parameter.DataType);
                return new PropertyDescriptorCollection(list.ToArray());
            }
        }

        private class TypedValue : PropertyDescriptor
        {
            private readonly PropertyDescriptor value;
            private readonly Type type;

            public TypedValue(PropertyDescriptor value, Type type) : base(value)
            {
                this.value = value;
                this.type = type;
            }

            public override Type ComponentType { get { return value.ComponentType; } }
            public override bool IsReadOnly { get { return value.IsReadOnly; } }
            public override Type PropertyType { get { return type; } }
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return value.GetValue(component); }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object newValue) { value.SetValue(component, newValue); }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }

    /// A built-in variable (page number, date...).
    public class SystemVariable : Parameter
    {
        public SystemVariable()
        {
        }

        public SystemVariable(string name, Type type) : base(name)
        {
            DataType = type;
        }
    }

    /// A master-detail link between two data sources by pairs of columns.
    public class Relation : DataComponentBase
    {
        public Relation()
        {
            ParentColumns = new string[0];
            ChildColumns = new string[0];
        }

        public DataSourceBase ParentDataSource { get; set; }

        public DataSourceBase ChildDataSource { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] ParentColumns { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] ChildColumns { get; set; }

        /// ParentColumns as one text, as the report file keeps it.
        [Browsable(false)]
        public string ParentColumnNames
        {
            get { return string.Join("\n", ParentColumns ?? new string[0]); }
            set { ParentColumns = Split(value); }
        }

        [Browsable(false)]
        public string ChildColumnNames
        {
            get { return string.Join("\n", ChildColumns ?? new string[0]); }
            set { ChildColumns = Split(value); }
        }

        private static string[] Split(string value)
        {
            return string.IsNullOrEmpty(value) ? new string[0] : value.Split('\n');
        }
    }

    public enum TotalType
    {
        Sum,
        Min,
        Max,
        Avg,
        Count
    }

    /// A total: an expression summed (or counted...) over the rows of a data band.
    public class Total : DataComponentBase
    {
        /// <summary>
        /// This stub only stores a total's settings; the engine's Total also accumulates a value
        /// over the rows while a report runs, and nothing here does that.
        /// </summary>
        public Total()
        {
            ResetAfterPrint = true;
        }

        public TotalType TotalType { get; set; }

        public string Expression { get; set; }

        public DataBand Evaluator { get; set; }

        public BandBase PrintOn { get; set; }

        public bool ResetAfterPrint { get; set; }
    }

    /// One sort condition of a data band.
    public class Sort
    {
        public Sort()
        {
        }

        public Sort(string expression, bool descending)
        {
            Expression = expression;
            Descending = descending;
        }

        public string Expression { get; set; }

        public bool Descending { get; set; }
    }
}
