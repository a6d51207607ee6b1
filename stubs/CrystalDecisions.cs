// Stand-in for the report engine (namespaces CrystalDecisions.Shared, CrystalDecisions.ReportSource
// and CrystalDecisions.CrystalReports.Engine), which no registry serves. It holds only what the
// project calls: a report loads a plain-text layout from its assembly, keeps the rows it is given,
// and lets callers hide and move the layout's objects. The viewer is in CrystalReportViewer.cs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;

namespace CrystalDecisions.Shared
{
    public interface IParameterField
    {
        string Name { get; }
    }

    public class ParameterField
    {
        private readonly List<ParameterDiscreteValue> _currentValues = new List<ParameterDiscreteValue>();

        public string Name { get; set; }

        public List<ParameterDiscreteValue> CurrentValues
        {
            get { return _currentValues; }
        }
    }

    public class ParameterFields : List<ParameterField>
    {
    }

    public class ParameterDiscreteValue
    {
        public object Value { get; set; }
    }

    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;

    public class ReportDocument : Component
    {
        private ReportDefinition _reportDefinition;
        private DataDefinition _dataDefinition;

        /// <summary>The rows given by SetDataSource, or null.</summary>
        internal DataTable Data { get; private set; }

        public ReportDefinition ReportDefinition
        {
            get { Load(); return _reportDefinition; }
        }

        public DataDefinition DataDefinition
        {
            get { Load(); return _dataDefinition; }
        }

        public void SetDataSource(DataTable table)
        {
            Data = table;
        }

        /// <summary>
        /// Drops the loaded layout with every change made to it, and the rows; the next use reloads
        /// the layout as designed.
        /// </summary>
        public void Close()
        {
            _reportDefinition = null;
            _dataDefinition = null;
            Data = null;
        }

        protected virtual Stream OpenLayout()
        {
            throw new InvalidOperationException("This report has no layout.");
        }

        /// <summary>
        /// Reads the layout, one entry a line: "parameterfield NAME"; "section NAME [details]";
        /// "KIND NAME LEFT LINE VALUE" for an object of the last section, where KIND is text, field,
        /// parameter or chart. Blank lines and lines starting with # are skipped.
        /// </summary>
        private void Load()
        {
            if (_reportDefinition != null)
                return;
            ReportDefinition report = new ReportDefinition();
            DataDefinition data = new DataDefinition();
            using (StreamReader reader = new StreamReader(OpenLayout()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] parts = line.Trim().Split(new[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 0 || parts[0].StartsWith("#"))
                        continue;
                    if (parts[0] == "parameterfield")
                        data.ParameterFields.Add(new ParameterFieldDefinition(parts[1]));
                    else if (parts[0] == "section")
                        report.Sections.Add(new Section(parts.Length > 2 && parts[2] == "details"));
                    else
                        report.Sections[report.Sections.Count - 1].ReportObjects.Add(new ReportObject(parts[0], parts[1],
                            int.Parse(parts[2]), int.Parse(parts[3]), parts.Length > 4 ? parts[4] : ""));
                }
            }
            _reportDefinition = report;
            _dataDefinition = data;
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }

        /// <summary>Opens the layout embedded in the assembly of the report's own class.</summary>
        protected override Stream OpenLayout()
        {
            Stream stream = GetType().Assembly.GetManifestResourceStream(ResourceName);
            if (stream == null)
                throw new InvalidOperationException("The layout " + ResourceName + " is not embedded.");
            return stream;
        }
    }

    public class ReportDefinition
    {
        private readonly List<Section> _sections = new List<Section>();

        public List<Section> Sections
        {
            get { return _sections; }
        }
    }

    public class Section
    {
        private readonly ReportObjects _reportObjects = new ReportObjects();

        public Section(bool details)
        {
            Details = details;
        }

        /// <summary>True for the details section, which is printed once for each row.</summary>
        public bool Details { get; private set; }

        public ReportObjects ReportObjects
        {
            get { return _reportObjects; }
        }
    }

    /// <summary>A section's objects, found by name without regard to case.</summary>
    public class ReportObjects : KeyedCollection<string, ReportObject>
    {
        public ReportObjects() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        protected override string GetKeyForItem(ReportObject item)
        {
            return item.Name;
        }
    }

    public class ReportObject
    {
        private readonly ObjectFormat _objectFormat = new ObjectFormat();

        public ReportObject(string kind, string name, int left, int line, string value)
        {
            Kind = kind;
            Name = name;
            Left = left;
            Line = line;
            Value = value;
        }

        /// <summary>text, field, parameter or chart.</summary>
        public string Kind { get; private set; }
        public string Name { get; private set; }
        public int Left { get; set; }
        /// <summary>The object's line in its section, counted from 0.</summary>
        public int Line { get; private set; }
        /// <summary>A text's words, a field's column, a parameter's name, or a chart's column and title.</summary>
        public string Value { get; private set; }

        public ObjectFormat ObjectFormat
        {
            get { return _objectFormat; }
        }
    }

    public class ObjectFormat
    {
        public bool EnableSuppress { get; set; }
    }

    public class DataDefinition
    {
        private readonly List<ParameterFieldDefinition> _parameterFields = new List<ParameterFieldDefinition>();

        public List<ParameterFieldDefinition> ParameterFields
        {
            get { return _parameterFields; }
        }
    }

    public class ParameterFieldDefinition : IParameterField
    {
        public ParameterFieldDefinition(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
