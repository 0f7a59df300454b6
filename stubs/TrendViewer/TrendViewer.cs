// Stand-in for the TrendViewer3.Net20 trend chart control library (and the graphics class of
// ICS TrendLib's MFC layer), as the datalogger core (part 088) uses it. A chart control is a
// screen device and is not rebuilt: this is a plain WinForms control that keeps the scales,
// curves with their data, the ruler and the settings the part sets and reads, and maps values
// to pixels of its trend window and back. It draws nothing of its own.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace TrendViewer3.Net20
{
    public enum TrendRulerPosition { InsideBoundary, OutsideLeftBoundary, OutsideRightBoundary }
    public enum RangeArrowDirection { Up, Down }
    public enum enumScaleGroup { Independent, DependedColumn, DependedRow }
    public enum enumCurveTypes { Normal, Staircase, CurveAverage, CurveHistogramm }
    public enum enumRulerStyle { RulerNone, RulerX }
    public enum enumTrendZoom { Off, RangeZoom }
    public enum enumCurveSymbols { }
    public enum enumStripChartsStyle { }
    public enum enumCurveButtons { }
    public enum enumAuxLineTyp { LineAuto }

    public delegate void ScaleRangeEventHandler(object scale, double min, double max);
    public delegate void RulerPosChangedEventHandler(object ruler);
    public delegate void PostDrawCurvesEventHandler(ICS.Libraries.TrendLib.MfcLib.CTrendGraphics graphics, int left, int top, int width, int height);

    public class CTVLineStyle
    {
        public Color Color { get; set; } = Color.Black;
        public DashStyle Style { get; set; }
        public int Width { get; set; } = 1;
    }

    public class CTVFillStyle
    {
        public Color Color { get; set; }
        public HatchStyle HatchStyle { get; set; }
        public bool Solid { get; set; }
    }

    public class CTVSymbol
    {
        public enumCurveSymbols Value { get; set; }
        public int Factor { get; set; } = 1;
    }

    /// <summary>A scale's data, whole and shown ranges.</summary>
    public class CTVRange
    {
        public double Min { get; set; }
        public double Max { get; set; } = 100;
        public double DataMin { get; set; }
        public double DataMax { get; set; } = 100;
        public double ActualMin { get; set; }
        public double ActualMax { get; set; } = 100;
        public DateTime ActualMinDateTime { get { return DateTime.FromOADate(ActualMin); } set { ActualMin = value.ToOADate(); } }
        public DateTime ActualMaxDateTime { get { return DateTime.FromOADate(ActualMax); } set { ActualMax = value.ToOADate(); } }
    }

    /// <summary>Where a scale sits in the scale grid: column, row and size in percent.</summary>
    public class CTVScalePosition
    {
        public enumScaleGroup Group { get; private set; }
        public int Col { get; private set; }
        public int Row { get; private set; }
        public double Size { get; private set; } = 100;

        public void SetPosition(enumScaleGroup group, int col, int row, double size)
        {
            Group = group; Col = col; Row = row; Size = size;
        }

        public void GetPosition(ref int col, ref int row, ref int absRow, ref double size)
        {
            col = Col; row = Row; absRow = Row; size = Size;
        }
    }

    /// <summary>A scale: its range, grid, look and place.</summary>
    public abstract class CTVScale
    {
        protected CTVScale(TrendViewer owner, short index) { Owner = owner; Index = index; }

        protected TrendViewer Owner { get; }
        public short Index { get; }
        public CTVRange Range { get; } = new CTVRange();
        public CTVScalePosition Position { get; } = new CTVScalePosition();
        public CTVLineStyle AuxLineStyle { get; } = new CTVLineStyle();
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool Interactive { get; set; }
        public bool DataRangeEnabled { get; set; }
        public bool RangeMoveOnly { get; set; }
        public double Res { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public string Text { get; set; }
    }

    public class CTVXScale : CTVScale
    {
        public CTVXScale(TrendViewer owner, short index) : base(owner, index) { }

        public bool AutoFollowMode { get; set; }
        public bool FollowMode { get; set; }
        public bool FollowModeButton { get; set; }
        public bool LegendDateVisible { get; set; }
        public bool Shared { get; set; }
        public enumAuxLineTyp AuxLine { get; set; }
        public double AuxStep { get; set; }

        /// <summary>The pixel of the trend window a value falls on; false when it lies outside the shown range.</summary>
        public bool CalculatePoint(double value, ref int x, ref int y)
        {
            int left = 0, top = 0, width = 0, height = 0;
            Owner.GetTrendWindow(ref left, ref top, ref width, ref height);
            double span = Range.ActualMax - Range.ActualMin;
            if (span <= 0 || value < Range.ActualMin || value > Range.ActualMax) return false;
            x = left + (int)Math.Round((value - Range.ActualMin) / span * width);
            y = top;
            return true;
        }

        /// <summary>The value at a pixel of the trend window.</summary>
        public double CalculateValue(int x)
        {
            int left = 0, top = 0, width = 0, height = 0;
            Owner.GetTrendWindow(ref left, ref top, ref width, ref height);
            return width <= 0 ? Range.ActualMin : Range.ActualMin + (x - left) * (Range.ActualMax - Range.ActualMin) / width;
        }
    }

    public class CTVYScale : CTVScale
    {
        public CTVYScale(TrendViewer owner, short index) : base(owner, index) { }

        public double MainGrid { get; set; }
        public double SecGrid { get; set; }
        public double DivGrid { get; set; }
        public string GridTextFormat { get; set; } = "0.###";
    }

    /// <summary>A curve's points: Y values with their errors and X values.</summary>
    public class CCurveData
    {
        public enum enumFloodStyle { None, FromYValue, FromMinimum }

        private readonly List<double> xData = new List<double>();
        private readonly List<double> yData = new List<double>();

        public void AddYData(double[] values, int[] errors, bool append, int count)
        {
            if (!append) yData.Clear();
            yData.AddRange(values.Take(Math.Min(count, values.Length)));
        }

        public void AddXData(double[] values, int count)
        {
            xData.AddRange(values.Take(Math.Min(count, values.Length)));
        }

        public void DeleteData()
        {
            xData.Clear();
            yData.Clear();
        }

        public int GetXDataCount() { return xData.Count; }

        /// <summary>First and last X value and the lowest and highest Y value; false without data.</summary>
        public bool GetDataRange(ref double startX, ref double endX, ref double minY, ref double maxY)
        {
            if (xData.Count == 0 || yData.Count == 0) return false;
            startX = xData[0];
            endX = xData[xData.Count - 1];
            minY = yData.Min();
            maxY = yData.Max();
            return true;
        }
    }

    public class CTVStateStyle
    {
        public int State { get; set; }
        public CTVLineStyle LineStyle { get; } = new CTVLineStyle();
    }

    public class CTVCurve
    {
        private readonly List<CTVStateStyle> stateStyles = new List<CTVStateStyle>();

        public CTVCurve(short index, CTVYScale yScale) { Index = index; YScale = yScale; }

        public short Index { get; }
        public CTVYScale YScale { get; set; }
        public CTVXScale XScale { get; set; }
        public bool RulerViewSync { get; set; }
        public CCurveData Data { get; } = new CCurveData();
        public CTVLineStyle LineStyle { get; } = new CTVLineStyle();
        public CTVFillStyle FillStyle { get; } = new CTVFillStyle();
        public CTVSymbol Symbol { get; } = new CTVSymbol();
        public CTVRuler Ruler { get; } = new CTVRuler(null);
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool Average { get; set; }
        public bool Envelope { get; set; }
        public int EnvelopeThreshold { get; set; }
        public int SymbolStep { get; set; }
        public enumCurveTypes TypeTrendCurve { get; set; }
        public CCurveData.enumFloodStyle FloodStyle { get; set; }
        public double FloodYValue { get; set; }

        public int StateStylesCount
        {
            get { return stateStyles.Count; }
            set
            {
                while (stateStyles.Count < value) stateStyles.Add(new CTVStateStyle());
                if (stateStyles.Count > value) stateStyles.RemoveRange(value, stateStyles.Count - value);
            }
        }

        public CTVStateStyle GetStateStyle(int index) { return stateStyles[index]; }
        public void SetStateStyle(int index, CTVStateStyle style) { stateStyles[index] = style; }
    }

    /// <summary>The vertical ruler line: a pixel position in the trend window.</summary>
    public class CTVRuler
    {
        private readonly TrendViewer owner;
        private int x;
        private int y;

        public CTVRuler(TrendViewer owner) { this.owner = owner; }

        public bool Visible { get; set; }
        public bool CustomStyle { get; set; }
        public enumRulerStyle ViewType { get; set; }
        public CTVLineStyle LineStyle { get; } = new CTVLineStyle();

        public void SetPosition(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>The ruler's pixel; false while it is hidden.</summary>
        public bool GetPosition(ref int x, ref int y)
        {
            x = this.x;
            y = this.y;
            return Visible;
        }

        /// <summary>The scale value under the ruler, and whether it lies in the shown range.</summary>
        public double GetScValue(CTVXScale scale, ref bool isVisible, int curve)
        {
            double value = scale.CalculateValue(x);
            isVisible = Visible && value >= scale.Range.ActualMin && value <= scale.Range.ActualMax;
            return value;
        }
    }

    /// <summary>The trend chart: one or more X scales, Y scales and curves drawn in the trend window.</summary>
    public class TrendViewer : UserControl
    {
        private readonly List<CTVXScale> xScales = new List<CTVXScale>();
        private readonly List<CTVYScale> yScales = new List<CTVYScale>();
        private readonly List<CTVCurve> curves = new List<CTVCurve>();

        public TrendViewer()
        {
            xScales.Add(new CTVXScale(this, 0));
            xScales.Add(new CTVXScale(this, 1));
            YScales = 1;
            Curves = 1;
            Ruler = new CTVRuler(this);
        }

        public event ScaleRangeEventHandler YScActualRangeChanging;
        public event ScaleRangeEventHandler YScActualRangeChanged;
        public event ScaleRangeEventHandler XScActualRangeChanging;
        public event RulerPosChangedEventHandler RulerPosChanged;
        public event PostDrawCurvesEventHandler PostDrawCurves;

        public CTVRuler Ruler { get; }
        public CTVLineStyle TrendAuxLineStyle { get; } = new CTVLineStyle();

        /// <summary>The number of Y scales; setting it adds or drops scales at the end.</summary>
        public short YScales
        {
            get { return (short)yScales.Count; }
            set
            {
                while (yScales.Count < value) yScales.Add(new CTVYScale(this, (short)yScales.Count));
                if (yScales.Count > value) yScales.RemoveRange(value, yScales.Count - value);
            }
        }

        /// <summary>The number of curves; new curves are tied to the first Y scale.</summary>
        public short Curves
        {
            get { return (short)curves.Count; }
            set
            {
                while (curves.Count < value) curves.Add(new CTVCurve((short)curves.Count, yScales[0]));
                if (curves.Count > value) curves.RemoveRange(value, curves.Count - value);
            }
        }

        public CTVXScale GetXScale(int index) { return xScales[index]; }
        public CTVYScale GetYScale(int index) { return yScales[index]; }
        public CTVCurve GetCurve(int index) { return curves[index]; }

        /// <summary>The trend window: the client area of the control.</summary>
        public void GetTrendWindow(ref int left, ref int top, ref int width, ref int height)
        {
            left = ClientRectangle.Left;
            top = ClientRectangle.Top;
            width = ClientRectangle.Width;
            height = ClientRectangle.Height;
        }

        public bool LockUpdate { get; set; }
        public bool AutoScaleGrid { get; set; }
        public bool AutoScaleVisibility { get; set; }
        public enumCurveButtons CurveButtons { get; set; }
        public bool DataWindows { get; set; }
        public bool DockingScales { get; set; }
        public bool FixedFont { get; set; }
        public double FontScaleFactor { get; set; } = 1;
        public bool HorizontalScText { get; set; }
        public int HorizontalScTextAlign { get; set; }
        public bool Interactive { get; set; }
        public bool OptimizePerformance { get; set; }
        public int Orientation { get; set; }
        public Color OvBarsBackColor { get; set; }
        public Color OvBarsRangeColor { get; set; }
        public bool OverviewBars { get; set; }
        public bool ReleaseKey { get; set; }
        public bool Rotated { get; set; }
        public bool ScaleLegends { get; set; }
        public bool ScaleSizeButton { get; set; }
        public double ScaleWidthFactor { get; set; } = 1;
        public enumStripChartsStyle StripChartsStyle { get; set; }
        public int TrendAuxLinesCount { get; set; }
        public double TrendAuxLinesStart { get; set; }
        public double TrendAuxLinesStep { get; set; }
        public Color TrendBackColor { get; set; }
        public Image TrendPicture { get; set; }
        public enumTrendZoom Zoom { get; set; }
    }
}

namespace ICS.Libraries.TrendLib.MfcLib
{
    /// <summary>The drawing surface handed to PostDrawCurves handlers.</summary>
    public class CTrendGraphics
    {
        private readonly Graphics graphics;

        public CTrendGraphics(Graphics graphics) { this.graphics = graphics; }

        public void DrawLine(Pen pen, Point start, Point end) { graphics.DrawLine(pen, start, end); }
    }
}

namespace ICSLibrariesTrendLib
{
    /// <summary>Holds the namespace the datalogger core imports; none of its types is called.</summary>
    internal static class ICSLibrariesTrendLibNamespace { }
}
