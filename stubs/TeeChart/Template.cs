// Stand-in for the chart control's template export and import: the chart-level settings (titles,
// legend, panel, aspect, walls, axes) written to a stream behind a marker, and read back; a stream
// without the marker is left alone.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;

namespace Steema.TeeChart
{
    internal static class TemplateFormat
    {
        private static readonly byte[] Marker = Encoding.ASCII.GetBytes("NRC-CHART-TEMPLATE/1\n");

        private static IEnumerable<(string Key, Func<string> Get, Action<string> Set)> Walk(object owner, string prefix)
        {
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(owner))
            {
                if (!p.IsBrowsable)
                    continue;
                if (p.GetValue(owner) is ChartObject inner)
                {
                    foreach (var item in Walk(inner, prefix + p.Name + "."))
                        yield return item;
                }
                else if (!p.IsReadOnly)
                {
                    bool lines = p.PropertyType == typeof(string[]);
                    yield return (prefix + p.Name,
                        () => lines ? string.Join("\n", (string[])p.GetValue(owner)) : p.Converter.ConvertToInvariantString(p.GetValue(owner)),
                        text => p.SetValue(owner, lines ? text.Split('\n') : p.Converter.ConvertFromInvariantString(text)));
                }
            }
        }

        internal static void Save(Chart chart, Stream stream)
        {
            var items = Walk(chart, string.Empty).ToList();
            stream.Write(Marker, 0, Marker.Length);
            using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                writer.Write(items.Count);
                foreach (var item in items)
                {
                    writer.Write(item.Key);
                    writer.Write(item.Get() ?? string.Empty);
                }
            }
        }

        internal static void Load(Chart chart, Stream stream)
        {
            var head = new byte[Marker.Length];
            if (stream.Read(head, 0, head.Length) != head.Length || !head.SequenceEqual(Marker))
                return;
            Dictionary<string, Action<string>> setters = Walk(chart, string.Empty).ToDictionary(item => item.Key, item => item.Set);
            try
            {
                using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
                {
                    for (int i = reader.ReadInt32(); i > 0; i--)
                    {
                        string key = reader.ReadString(), text = reader.ReadString();
                        if (setters.TryGetValue(key, out Action<string> set))
                        {
                            try
                            {
                                set(text);
                            }
                            catch (Exception e) when (e is FormatException || e is NotSupportedException || e is ArgumentException)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception e) when (e is EndOfStreamException || e is IOException)
            {
            }
        }
    }
}

namespace Steema.TeeChart.Export
{
    public class Exports
    {
        internal Exports(Chart chart) => Template = new TemplateExport(chart);

        public TemplateExport Template { get; }
    }

    public class TemplateExport
    {
        private readonly Chart _chart;

        internal TemplateExport(Chart chart) => _chart = chart;

        public bool IncludeData { get; set; }

        public void Save(Stream stream) => TemplateFormat.Save(_chart, stream);
    }
}

namespace Steema.TeeChart.Import
{
    public class Imports
    {
        internal Imports(Chart chart) => Template = new TemplateImport(chart);

        public TemplateImport Template { get; }
    }

    public class TemplateImport
    {
        private readonly Chart _chart;

        internal TemplateImport(Chart chart) => _chart = chart;

        public void Load(Stream stream) => TemplateFormat.Load(_chart, stream);
    }
}
