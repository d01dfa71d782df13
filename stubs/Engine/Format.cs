// Stand-in for the report engine (value formats), written from the designer's calls.
using System.Collections;
using System.Collections.Generic;

namespace FastReport.Format
{
    /// <summary>
    /// These formats only hold settings; the engine's formats also turn a value into text, and
    /// nothing here formats a value.
    /// </summary>
    public abstract class FormatBase
    {
        public FormatBase Clone()
        {
            return (FormatBase)Serializer.CloneValue(this);
        }
    }

    public class GeneralFormat : FormatBase
    {
    }

    public class NumberFormat : FormatBase
    {
        public NumberFormat()
        {
            UseLocale = true;
            DecimalDigits = 2;
            DecimalSeparator = ".";
            GroupSeparator = ",";
        }

        public bool UseLocale { get; set; }

        public int DecimalDigits { get; set; }

        public string DecimalSeparator { get; set; }

        public string GroupSeparator { get; set; }

        public int NegativePattern { get; set; }
    }

    public class CurrencyFormat : FormatBase
    {
        public CurrencyFormat()
        {
            UseLocale = true;
            DecimalDigits = 2;
            DecimalSeparator = ".";
            GroupSeparator = ",";
            CurrencySymbol = "$";
        }

        public bool UseLocale { get; set; }

        public int DecimalDigits { get; set; }

        public string DecimalSeparator { get; set; }

        public string GroupSeparator { get; set; }

        public string CurrencySymbol { get; set; }

        public int PositivePattern { get; set; }

        public int NegativePattern { get; set; }
    }

    public class DateFormat : FormatBase
    {
        public DateFormat()
        {
            Format = "d";
        }

        public string Format { get; set; }
    }

    public class FormatCollection : IEnumerable<FormatBase>
    {
        private readonly List<FormatBase> list = new List<FormatBase>();

        public int Count
        {
            get { return list.Count; }
        }

        public FormatBase this[int index]
        {
            get { return list[index]; }
            set { list[index] = value; }
        }

        public int Add(FormatBase value)
        {
            list.Add(value);
            return list.Count - 1;
        }

        public void Clear()
        {
            list.Clear();
        }

        public IEnumerator<FormatBase> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
