// Stands in for the .NET Framework chart control (System.Windows.Forms.DataVisualization.Charting), whose Mono copy
// is an unimplemented skeleton: the element collections of a chart. They keep what is added, by index and by name,
// and have the chart redrawn when they change.
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A part of a chart. Its owner (the chart or another element) is set when it is added to a collection,
    /// so that a change of the part redraws the chart.</summary>
    public abstract class ChartElement
    {
        internal object Owner;

        internal Chart Chart => Owner as Chart ?? (Owner as ChartElement)?.Chart;

        internal void Changed() => Chart?.Invalidate();

        internal void Set<T>(ref T field, T value)
        {
            field = value;
            Changed();
        }
    }

    /// <summary>A chart element known by its name in its collection.</summary>
    public abstract class ChartNamedElement : ChartElement
    {
        private string name = "";

        public virtual string Name
        {
            get => name;
            set => Set(ref name, value ?? "");
        }
    }

    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        private readonly object owner;

        internal ChartElementCollection(object owner)
        {
            this.owner = owner;
        }

        private void Changed() => (owner as Chart ?? (owner as ChartElement)?.Chart)?.Invalidate();

        protected override void InsertItem(int index, T item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            item.Owner = owner;
            base.InsertItem(index, item);
            Changed();
        }

        protected override void SetItem(int index, T item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            item.Owner = owner;
            base.SetItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }
    }

    /// <summary>Elements with unique names: an element added without a name gets the collection's prefix and the
    /// first free number (Series1, ChartArea1...), and a name already taken is refused, as the framework does.</summary>
    public abstract class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
    {
        internal ChartNamedElementCollection(object owner) : base(owner)
        {
        }

        internal abstract string NamePrefix { get; }

        public T this[string name]
        {
            get
            {
                T element = FindByName(name);
                if (element == null)
                    throw new ArgumentException($"A chart element with the name '{name}' could not be found in the '{GetType().Name}'.");
                return element;
            }
        }

        internal T FindByName(string name)
        {
            foreach (T element in this)
                if (element.Name == name)
                    return element;
            return null;
        }

        protected override void InsertItem(int index, T item)
        {
            if (item != null)
            {
                if (item.Name.Length == 0)
                {
                    int number = Count + 1;
                    while (FindByName(NamePrefix + number.ToString(CultureInfo.InvariantCulture)) != null)
                        number++;
                    item.Name = NamePrefix + number.ToString(CultureInfo.InvariantCulture);
                }
                else if (FindByName(item.Name) != null)
                    throw new ArgumentException($"A chart element with the name '{item.Name}' already exists in the '{GetType().Name}'.");
            }
            base.InsertItem(index, item);
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart)
        {
        }

        internal override string NamePrefix => "Series";

        /// <summary>Adds a new series of that name and returns it.</summary>
        public Series Add(string name)
        {
            Series series = new Series(name);
            Add(series);
            return series;
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart)
        {
        }

        internal override string NamePrefix => "ChartArea";
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart chart) : base(chart)
        {
        }

        internal override string NamePrefix => "Legend";
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection(Chart chart) : base(chart)
        {
        }

        internal override string NamePrefix => "Title";
    }

    public class CustomLabelsCollection : ChartElementCollection<CustomLabel>
    {
        internal CustomLabelsCollection(Axis axis) : base(axis)
        {
        }
    }

    public class StripLinesCollection : ChartElementCollection<StripLine>
    {
        internal StripLinesCollection(Axis axis) : base(axis)
        {
        }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        internal DataPointCollection(Series series) : base(series)
        {
        }

        /// <summary>Replaces the points by one point per X value, its Y values taken at the same index from each Y
        /// source. An X value that is not a number (a text) places the point at its position, 1, 2, 3...</summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            if (xValue == null)
                throw new ArgumentNullException(nameof(xValue));
            if (yValues == null || yValues.Length == 0)
                throw new ArgumentException("At least one Y value source is needed.", nameof(yValues));
            IEnumerator[] yEnumerators = new IEnumerator[yValues.Length];
            for (int j = 0; j < yValues.Length; j++)
                yEnumerators[j] = yValues[j].GetEnumerator();
            Clear();
            int index = 0;
            foreach (object x in xValue)
            {
                index++;
                double[] ys = new double[yValues.Length];
                for (int j = 0; j < yValues.Length; j++)
                {
                    if (!yEnumerators[j].MoveNext())
                        throw new ArgumentOutOfRangeException(nameof(yValues), "The Y values hold fewer items than the X values.");
                    ys[j] = Convert.ToDouble(yEnumerators[j].Current, CultureInfo.InvariantCulture);
                }
                double xNumber = x is string || x == null ? index : Convert.ToDouble(x, CultureInfo.InvariantCulture);
                Add(new DataPoint { XValue = xNumber, YValues = ys });
            }
        }
    }
}
