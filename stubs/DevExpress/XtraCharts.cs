// Stand-in for the DevExpress chart control of the snap-in's dashboard: draws each series' points as bars with their values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public enum FillMode { Empty, Solid }

    public enum ScaleType { Qualitative, Numerical }

    public class FillStyle
    {
        public FillMode FillMode { get; set; }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
    }

    public class PaletteEntry
    {
        internal PaletteEntry(Color color)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }

    public class Palette
    {
        private PaletteEntry[] entries;

        public Palette(string name, PaletteEntry[] entries)
        {
            Name = name;
            this.entries = entries;
        }

        public string Name { get; private set; }
        public int Count { get { return entries.Length; } }
        public PaletteEntry this[int index] { get { return entries[index]; } }
    }

    // Named palettes; two plain ones are there from the start.
    public class PaletteRepository
    {
        private Dictionary<string, Palette> palettes = new Dictionary<string, Palette>();

        /// <summary>
        /// Only these two names are built in, with colours of their own; DevExpress ships more
        /// palettes, with other colours.
        /// </summary>
        internal PaletteRepository()
        {
            Add("Office", Plain("Office", Color.SteelBlue, Color.IndianRed, Color.OliveDrab, Color.MediumPurple));
            Add("Opulent", Plain("Opulent", Color.DarkOrange, Color.Teal, Color.Goldenrod, Color.Firebrick));
        }

        public Palette this[string name]
        {
            get
            {
                Palette palette;
                return palettes.TryGetValue(name, out palette) ? palette : null;
            }
        }

        public void Add(string name, Palette palette)
        {
            palettes[name] = palette;
        }

        private static Palette Plain(string name, params Color[] colors)
        {
            PaletteEntry[] entries = new PaletteEntry[colors.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                entries[i] = new PaletteEntry(colors[i]);
            }
            return new Palette(name, entries);
        }
    }

    public class SeriesPoint
    {
        internal SeriesPoint(string argument, params double[] values)
        {
            Argument = argument;
            Values = values;
        }

        public string Argument { get; private set; }
        public double[] Values { get; private set; }
    }

    public class Series
    {
        private List<string> valueDataMembers = new List<string>();
        private object dataSource;
        internal Control Owner;

        // New data redraws the chart that shows the series.
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (Owner != null)
                {
                    Owner.Invalidate();
                }
            }
        }
        public string ArgumentDataMember { get; set; }
        public ScaleType ValueScaleType { get; set; }
        public List<string> ValueDataMembers { get { return valueDataMembers; } }

        // The points read from DataSource: one per row, its argument and first value member.
        internal List<SeriesPoint> Points()
        {
            List<SeriesPoint> points = new List<SeriesPoint>();
            IList rows = DataSource == null ? null : ListBindingHelper.GetList(DataSource) as IList;
            if (rows == null || ArgumentDataMember == null || valueDataMembers.Count == 0)
            {
                return points;
            }
            foreach (object row in rows)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(row);
                PropertyDescriptor argument = properties[ArgumentDataMember];
                PropertyDescriptor value = properties[valueDataMembers[0]];
                if (argument == null || value == null)
                {
                    continue;
                }
                double number;
                double.TryParse(Convert.ToString(value.GetValue(row)), out number);
                points.Add(new SeriesPoint(Convert.ToString(argument.GetValue(row)), number));
            }
            return points;
        }
    }

    public class SeriesCollection : System.Collections.ObjectModel.Collection<Series>
    {
        private readonly Control owner;

        internal SeriesCollection(Control owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
        }
    }

    public class SeriesDrawOptions
    {
        public Color Color { get; set; }
    }

    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        internal CustomDrawSeriesPointEventArgs(Series series, SeriesPoint point, SeriesDrawOptions options)
        {
            Series = series;
            SeriesPoint = point;
            SeriesDrawOptions = options;
        }

        public Series Series { get; private set; }
        public SeriesPoint SeriesPoint { get; private set; }
        public SeriesDrawOptions SeriesDrawOptions { get; private set; }
    }

    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public class HotTrackEventArgs : EventArgs
    {
        internal HotTrackEventArgs(object obj, object additionalObject)
        {
            Object = obj;
            AdditionalObject = additionalObject;
        }

        public object Object { get; private set; }
        public object AdditionalObject { get; private set; }
    }

    public delegate void HotTrackEventHandler(object sender, HotTrackEventArgs e);

    // Draws the points of each series as labelled bars under the first title; a click on a bar
    // raises ObjectSelected with its series and point.
    public class ChartControl : Control, ISupportInitialize
    {
        private SeriesCollection series;
        private List<ChartTitle> titles = new List<ChartTitle>();
        private FillStyle fillStyle = new FillStyle();
        private PaletteRepository paletteRepository = new PaletteRepository();
        private List<KeyValuePair<Rectangle, KeyValuePair<Series, SeriesPoint>>> bars = new List<KeyValuePair<Rectangle, KeyValuePair<Series, SeriesPoint>>>();

        public ChartControl()
        {
            series = new SeriesCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = SystemColors.Window;
        }

        public SeriesCollection Series { get { return series; } }
        public List<ChartTitle> Titles { get { return titles; } }
        public FillStyle FillStyle { get { return fillStyle; } }
        public PaletteRepository PaletteRepository { get { return paletteRepository; } }
        public string PaletteName { get; set; }
        public bool RuntimeSelection { get; set; }

        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
        public event HotTrackEventHandler ObjectSelected;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            bars.Clear();
            int top = 4;
            // Only the first title is drawn, unlike DevExpress, which draws every title.
            if (titles.Count > 0 && !string.IsNullOrEmpty(titles[0].Text))
            {
                g.DrawString(titles[0].Text, Font, SystemBrushes.WindowText, 4, top);
                top += Font.Height + 4;
            }
            List<KeyValuePair<Series, SeriesPoint>> all = new List<KeyValuePair<Series, SeriesPoint>>();
            double max = 0;
            foreach (Series each in series)
            {
                foreach (SeriesPoint point in each.Points())
                {
                    all.Add(new KeyValuePair<Series, SeriesPoint>(each, point));
                    max = Math.Max(max, point.Values[0]);
                }
            }
            if (all.Count == 0)
            {
                return;
            }
            Palette palette = PaletteName == null ? null : paletteRepository[PaletteName];
            // Rows never shrink below one text line, so many points run past the bottom edge: at
            // Height 100 with no title and 20 points, (100 - 4 - 4) / 20 = 4 is raised to the line
            // height and most rows are cut off, whereas DevExpress fits every bar.
            int rowHeight = Math.Max(Font.Height + 4, (Height - top - 4) / all.Count);
            int labelWidth = Width / 3;
            for (int i = 0; i < all.Count; i++)
            {
                SeriesPoint point = all[i].Value;
                SeriesDrawOptions options = new SeriesDrawOptions();
                // Colours go by the point's place across all series, so every bar changes colour
                // and the fifth bar takes the first of four palette colours again; DevExpress
                // gives each series one colour by default.
                options.Color = palette != null && palette.Count > 0 ? palette[i % palette.Count].Color : Color.SteelBlue;
                CustomDrawSeriesPoint?.Invoke(this, new CustomDrawSeriesPointEventArgs(all[i].Key, point, options));
                int y = top + i * rowHeight;
                // Bars start at the label column and scale to the largest value, so a negative
                // value draws as a 1-pixel bar, unlike DevExpress, which draws it on the other
                // side of zero; for Width 300, a value of 5 with a max of 10 gives (300 - 100 -
                // 60) * 5 / 10 = 70 pixels.
                int length = max <= 0 ? 0 : (int)((Width - labelWidth - 60) * point.Values[0] / max);
                Rectangle bar = new Rectangle(labelWidth, y + 2, Math.Max(1, length), rowHeight - 4);
                using (Brush brush = new SolidBrush(options.Color))
                {
                    g.FillRectangle(brush, bar);
                }
                g.DrawString(point.Argument, Font, SystemBrushes.WindowText, 4, y + 2);
                g.DrawString(point.Values[0].ToString(), Font, SystemBrushes.WindowText, bar.Right + 4, y + 2);
                // The hit area is the whole row, label included, unlike DevExpress, where only the
                // bar itself is hit.
                bars.Add(new KeyValuePair<Rectangle, KeyValuePair<Series, SeriesPoint>>(new Rectangle(0, y, Width, rowHeight), all[i]));
            }
        }

        // The console host's click on the bar of that argument, once it shows a value (a chart
        // whose data loads in the background shows empty bars first).
        internal bool Pick(string argument)
        {
            foreach (Series each in series)
            {
                SeriesPoint point = each.Points().FirstOrDefault(p => p.Argument == argument && p.Values[0] > 0);
                if (point != null)
                {
                    ObjectSelected?.Invoke(this, new HotTrackEventArgs(each, point));
                    return true;
                }
            }
            return false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (KeyValuePair<Rectangle, KeyValuePair<Series, SeriesPoint>> bar in bars)
            {
                if (bar.Key.Contains(e.Location))
                {
                    ObjectSelected?.Invoke(this, new HotTrackEventArgs(bar.Value.Key, bar.Value.Value));
                    return;
                }
            }
        }
    }
}
