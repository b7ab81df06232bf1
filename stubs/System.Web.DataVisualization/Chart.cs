// Stand-in for System.Web.DataVisualization (namespace System.Web.UI.DataVisualization.Charting),
// the ASP.NET Chart control, which Mono does not have. The chart binds its series to the data
// source's columns (XValueMember / YValueMembers) and renders each series plainly: an HTML table
// of its points with a bar for each value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    [ParseChildren(true), PersistChildren(false)]
    public class Chart : WebControl
    {
        private readonly SeriesCollection series = new SeriesCollection();

        public Chart() : base(HtmlTextWriterTag.Div) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SeriesCollection Series { get { return series; } }

        public object DataSource { get; set; }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            IEnumerable rows = Rows(DataSource);
            foreach (Series s in series)
            {
                s.Points.Clear();
                if (rows == null || string.IsNullOrEmpty(s.YValueMembers)) continue;
                foreach (object row in rows)
                {
                    string x = string.IsNullOrEmpty(s.XValueMember) ? "" : Convert.ToString(DataBinder.Eval(row, s.XValueMember), CultureInfo.CurrentCulture);
                    // Only the first name in YValueMembers is bound, and each point keeps a single
                    // YValue; the library binds every comma-separated member into the point's
                    // YValues array.
                    object y = DataBinder.Eval(row, s.YValueMembers.Split(',')[0].Trim());
                    double value = (y == null || y == DBNull.Value) ? 0 : Convert.ToDouble(y, CultureInfo.CurrentCulture);
                    s.Points.Add(new DataPoint { AxisLabel = x, YValue = value });
                }
            }
        }

        private static IEnumerable Rows(object source)
        {
            if (source is DataSet) source = ((DataSet)source).Tables.Count > 0 ? ((DataSet)source).Tables[0] : null;
            if (source is DataTable) return ((DataTable)source).DefaultView;
            return source as IEnumerable;
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, string.IsNullOrEmpty(CssClass) ? "chart" : CssClass);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (Series s in series)
            {
                double max = 0;
                foreach (DataPoint p in s.Points) max = Math.Max(max, Math.Abs(p.YValue));
                writer.Write("<table class=\"chart-series\" data-series=\"" + HttpUtility.HtmlAttributeEncode(s.Name) + "\">");
                writer.Write("<caption>" + HttpUtility.HtmlEncode(s.Name) + "</caption>");
                foreach (DataPoint p in s.Points)
                {
                    int width = max > 0 ? (int)(Math.Abs(p.YValue) * 200 / max) : 0;
                    writer.Write("<tr><th>" + HttpUtility.HtmlEncode(p.AxisLabel) + "</th><td>"
                        + p.YValue.ToString(CultureInfo.CurrentCulture)
                        + "</td><td><div style=\"background:#4a7ebb;height:12px;width:" + width + "px\"></div></td></tr>");
                }
                writer.Write("</table>");
            }
        }
    }

    /// <summary>A named series of points bound from two columns of the chart's data source.</summary>
    public class Series
    {
        private readonly List<DataPoint> points = new List<DataPoint>();

        public Series() { }
        public Series(string name) { Name = name; }

        public string Name { get; set; }
        public string XValueMember { get; set; }
        public string YValueMembers { get; set; }
        /// <summary>
        /// ChartType is stored, but RenderContents never reads it, so every series renders as the
        /// same table; the library draws each series by this type.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public List<DataPoint> Points { get { return points; } }
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; }
        public double YValue { get; set; }
    }

    public enum SeriesChartType { Column, Bar, Line, Pie, Doughnut, Area }

    public class SeriesCollection : Collection<Series>
    {
        /// <summary>The series of that name; one is added when the markup declared none of that name.</summary>
        public Series this[string name]
        {
            // A name that no series has adds a new series here, unlike the library, whose name
            // indexer throws an ArgumentException.
            get
            {
                foreach (Series s in this)
                    if (s.Name == name) return s;
                Series added = new Series(name);
                Add(added);
                return added;
            }
        }
    }
}
