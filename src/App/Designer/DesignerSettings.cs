/*
 * Holds process-wide designer settings as static properties that can be read and written from
 * anywhere without synchronization, and converts lengths between screen pixels and the selected
 * measurement unit. Conversions go through inches: a pixel value is divided by Dpi to get inches
 * and then scaled to the unit, and UnitToPixels reverses this. The parameterless overloads read
 * the current Units and Dpi at call time, so changing either affects every later conversion.
 */
using System;
using System.Drawing;
using App.Export;

namespace App.Designer
{
    internal static class DesignerSettings
    {
        #region Designer Settings ----------------------------

        private const float CmPerInch = 2.54F;

        #region SelectedItem -> IReportComponent

        /// <summary>
        /// Shared by all callers; a value set here stays until it is replaced.
        /// </summary>
        public static IReportComponent SelectedItem { get => selectedItem; set => selectedItem = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static IReportComponent selectedItem = null;

        #endregion SelectedItem -> IReportComponent

        #region Units -> MeasureUnit

        /// <summary>
        /// Starts as centimeters; read by the one-argument conversions and by GetCurrentUnitName.
        /// </summary>
        public static MeasureUnit Units { get => units; set => units = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static MeasureUnit units = MeasureUnit.Centimeters;

        #endregion Units -> MeasureUnit

        #region Dpi -> System.Int32

        /// <summary>
        /// Dots per inch used to turn inches into pixels; starts at 96. A Dpi of 0 makes
        /// PixelsToUnit divide by zero, which in float arithmetic gives infinity or NaN rather than
        /// an exception.
        /// </summary>
        public static int Dpi { get => dpi; set => dpi = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static int dpi = 96;

        #endregion Dpi -> System.Int32

        #region ShowGrid -> System.Boolean

        /// <summary>
        /// Toggled from the band context menu; a surface must be redrawn to show the change.
        /// </summary>
        public static bool ShowGrid { get => showGrid; set => showGrid = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static bool showGrid = true;

        #endregion ShowGrid -> System.Boolean

        #region GridSize -> System.Single

        public static float GridSize { get => gridSize; set => gridSize = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static float gridSize = 50;

        #endregion GridSize -> System.Single

        #region SnapToGrid -> System.Boolean

        /// <summary>
        /// Also toggled from the band context menu, which redraws the active surface afterwards.
        /// </summary>
        public static bool SnapToGrid { get => snapToGrid; set => snapToGrid = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static bool snapToGrid = true;

        #endregion SnapToGrid -> System.Boolean

        #region ShowRulers -> System.Boolean

        public static bool ShowRulers { get => showRulers; set => showRulers = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static bool showRulers = true;

        #endregion ShowRulers -> System.Boolean

        #region ShowGuides -> System.Boolean

        public static bool ShowGuides { get => showGuides; set => showGuides = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static bool showGuides = true;

        #endregion ShowGuides -> System.Boolean

        #region ScrollStep -> System.Single

        public static float ScrollStep { get => scrollStep; set => scrollStep = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static float scrollStep = 10;

        #endregion ScrollStep -> System.Single

        #region DefaultFont -> System.String

        public static string DefaultFont { get => defaultFont; set => defaultFont = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static string defaultFont = Resources.UiStrings.FK();

        #endregion DefaultFont -> System.String

        #region PageBackColor -> System.Drawing.Color

        public static Color PageBackColor { get => pageBackColor; set => pageBackColor = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static Color pageBackColor = Color.Transparent;

        #endregion PageBackColor -> System.Drawing.Color

        #region GuideColor -> System.Drawing.Color

        public static Color GuideColor { get => guideColor; set => guideColor = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static Color guideColor = Color.Black;

        #endregion GuideColor -> System.Drawing.Color

        #region RulerColor -> System.Drawing.Color

        public static Color RulerColor { get => rulerColor; set => rulerColor = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static Color rulerColor = Color.Black;

        #endregion RulerColor -> System.Drawing.Color

        /// <summary>
        /// Underlying values follow declaration order, starting at 0 for Pixels.
        /// </summary>
        internal enum MeasureUnit
        {
            Pixels,
            Centimeters,
            Millimeters,
            Inches,
            /// <summary>
            /// Hundredths of an inch, as the conversions treat it: 100 per inch.
            /// </summary>
            Hundredths
        }

        #endregion Designer Settings ----------------------------

        /// <summary>
        /// Name of the currently selected measurement unit
        /// </summary>
        public static string GetCurrentUnitName()
        {
            return GetUnitName(Units);
        }

        /// <summary>
        /// Maps each unit to its resource string; a value outside the enum gets the fallback
        /// string.
        /// </summary>
        public static string GetUnitName(MeasureUnit unit)
        {
            if (unit == MeasureUnit.Pixels)
            {
                return Resources.UiStrings.FI();
            }
            else if (unit == MeasureUnit.Centimeters)
            {
                return Resources.UiStrings.BF();
            }
            else if (unit == MeasureUnit.Millimeters)
            {
                return Resources.UiStrings.Fi();
            }
            else if (unit == MeasureUnit.Inches)
            {
                return Resources.UiStrings.FJ();
            }
            else if (unit == MeasureUnit.Hundredths)
            {
                return Resources.UiStrings.Fj();
            }
            else
            {
                return Resources.UiStrings.d();
            }
        }

        ///<summary>
        /// Converts a pixel value to the selected measurement unit
        ///</summary>
        ///<param name="value">Value to convert</param>
        public static float PixelsToUnit(float value)
        {
            return PixelsToUnit(value, Units, Dpi);
        }

        ///<summary>
        /// Converts a pixel value to the given measurement unit
        ///</summary>
        ///<param name="value">Value to convert</param>
        ///<param name="unit">Target measurement unit</param>
        ///<param name="dpi">Resolution in dots per inch</param>
        public static float PixelsToUnit(float value, MeasureUnit unit, int dpi)
        {
            // At 96 dpi, 96 pixels is 1 inch, which gives 2.54 centimeters, 25.4 millimeters or
            // 100 hundredths. For Pixels, or any value outside the enum, the input is returned
            // unchanged.
            if (unit == MeasureUnit.Pixels)
                return value;
            else if (unit == MeasureUnit.Centimeters)
                return (value / dpi) * 2.54f;
            else if (unit == MeasureUnit.Millimeters)
                return ((value / dpi) * 2.54f) * 10f;
            else if (unit == MeasureUnit.Inches)
                return value / dpi;
            else if (unit == MeasureUnit.Hundredths)
                return (value / dpi) * 100;

            else return value;
        }

        ///<summary>
        /// Converts a value in the selected measurement unit to pixels
        ///</summary>
        ///<param name="value">Value to convert</param>
        public static float UnitToPixels(float value)
        {
            return UnitToPixels(value, Units, Dpi);
        }

        ///<summary>
        /// Converts a value in the given measurement unit to pixels
        ///</summary>
        ///<param name="value">Value to convert</param>
        ///<param name="unit">Source measurement unit</param>
        ///<param name="dpi">Resolution in dots per inch</param>
        public static float UnitToPixels(float value, MeasureUnit unit, int dpi)
        {
            // Reverses PixelsToUnit: at 96 dpi, 2.54 centimeters, 25.4 millimeters, 1 inch and 100
            // hundredths all give 96 pixels. For Pixels, or any value outside the enum, the input
            // is returned unchanged.
            if (unit == MeasureUnit.Pixels)
                return value;
            else if (unit == MeasureUnit.Centimeters)
                return value / 2.54f * dpi;
            else if (unit == MeasureUnit.Millimeters)
                return ((value / 2.54f * dpi) * 0.1f);
            else if (unit == MeasureUnit.Inches)
                return value * dpi;
            else if (unit == MeasureUnit.Hundredths)
                return (value * dpi) * 0.01f;
            else return value;
        }
    }
}
