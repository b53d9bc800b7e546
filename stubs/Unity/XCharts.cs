// Stand-in for the XCharts 3 chart plug-in (XCharts.Runtime): stores the title, series, values and x labels a
// script gives a bar chart, so the player can show them. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace XCharts.Runtime
{
    public class MainComponent { }
    public class ChildComponent { }
    public class CoordSystem : MainComponent { }
    public class Serie { internal string name; internal readonly List<double> data = new List<double>(); }
    public class Bar : Serie { }
    public class Line : Serie { }
    public class SerieData { }

    public class Title : MainComponent { public string text { set; internal get; } }
    public class Legend : MainComponent { public bool show { set; internal get; } public Location location { set; internal get; } }
    public class Tooltip : MainComponent { public bool show { set; internal get; } public float fixedY { set; internal get; } public string numericFormatter { set; internal get; } }
    public class GridCoord : CoordSystem { public float left { set; internal get; } public float right { set; internal get; } public float top { set; internal get; } public float bottom { set; internal get; } }
    public class LabelStyle { }
    public class AxisLabel : LabelStyle { public string numericFormatter { set; internal get; } }
    public class Axis : MainComponent { public AxisLabel axisLabel { get; } = new AxisLabel(); }
    public class YAxis : Axis { }

    public class Location : ChildComponent
    {
        public enum Align { TopLeft, TopRight, BottomLeft, BottomRight, Center }
        public Align align { set; internal get; }
        public float top { set; internal get; }
        public float left { set; internal get; }
    }

    /// <summary>
    /// SetSize has an empty body here, while XCharts resizes the chart.
    /// </summary>
    public class BaseGraph : MaskableGraphic { public void SetSize(float width, float height) { } }
    public class BaseChart : BaseGraph { }

    public class BarChart : BaseChart
    {
        readonly List<MainComponent> parts = new List<MainComponent>();
        internal readonly List<Serie> series = new List<Serie>();
        internal readonly List<string> xLabels = new List<string>();

        public T EnsureChartComponent<T>() where T : MainComponent, new() => GetOrAddChartComponent<T>();
        public T GetOrAddChartComponent<T>() where T : MainComponent, new()
        {
            var t = parts.OfType<T>().FirstOrDefault();
            if (t == null) parts.Add(t = new T());
            return t;
        }
        /// <summary>
        /// The show argument is ignored, since the stub series has no visibility flag.
        /// </summary>
        public T AddSerie<T>(string serieName = null, bool show = true, bool addToHead = false) where T : Serie, new()
        {
            var s = new T { name = serieName };
            if (addToHead) series.Insert(0, s); else series.Add(s);
            return s;
        }
        /// <summary>
        /// XCharts adds nothing and returns null when no series has that index, but this stub
        /// creates Bar series up to it and returns a new SerieData.
        /// </summary>
        public SerieData AddData(int serieIndex, double data, string dataName = null, string dataId = null)
        {
            // the series the scene file holds are there to fill: a chart gets the one a script names by index
            while (serieIndex >= series.Count) series.Add(new Bar { name = series.Count.ToString() });
            series[serieIndex].data.Add(data);
            return new SerieData();
        }
        public void AddXAxisData(string category, int xAxisIndex = 0) => xLabels.Add(category);
        public void RemoveData() { series.Clear(); xLabels.Clear(); }
        public void ClearData() { foreach (var s in series) s.data.Clear(); xLabels.Clear(); }

        internal string Describe() =>
            $"chart '{parts.OfType<Title>().FirstOrDefault()?.text}' x=[{string.Join(", ", xLabels)}] "
            + string.Join(" ", series.Select(s => $"{s.name}=[{string.Join(", ", s.data)}]"));
    }
}
