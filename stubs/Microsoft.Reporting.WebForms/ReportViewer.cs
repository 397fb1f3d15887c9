// Stand-in for the ReportViewer (Microsoft.Reporting.WebForms), which no registry here serves. It is a
// renderer and is not rebuilt: LocalReport.Render returns a plain text rendering of the report's
// parameters and bound data sources, so that what comes out follows what went in.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>
    /// Imitates ReportViewer: LocalReport collects parameters and data sources, and Render writes
    /// them as UTF-8 text instead of rendering the report definition as the library does; the
    /// library's enum also has Remote.
    /// </summary>
    public enum ProcessingMode { Local }

    public class ReportViewer
    {
        private readonly LocalReport localReport = new LocalReport();

        public ProcessingMode ProcessingMode { get; set; }
        public LocalReport LocalReport { get { return localReport; } }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public DataTable Value { get; private set; }
    }

    public class Warning
    {
    }

    public class LocalReport
    {
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();
        private readonly List<ReportDataSource> dataSources = new List<ReportDataSource>();

        public string ReportPath { get; set; }
        public IList<ReportDataSource> DataSources { get { return dataSources; } }

        public void SetParameters(IEnumerable<ReportParameter> reportParameters)
        {
            parameters.AddRange(reportParameters);
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(format + " " + ReportPath);
            foreach (ReportParameter parameter in parameters)
                text.AppendLine(parameter.Name + "=" + parameter.Value);
            foreach (ReportDataSource source in dataSources)
            {
                text.AppendLine("[" + source.Name + "]");
                foreach (DataRow row in source.Value.Rows)
                    text.AppendLine(string.Join("\t", Array.ConvertAll(row.ItemArray, Convert.ToString)));
            }
            // Every non-PDF format gets the Excel type and extension here.
            mimeType = format == "PDF" ? "application/pdf" : "application/vnd.ms-excel";
            encoding = "utf-8";
            fileNameExtension = format == "PDF" ? "pdf" : "xls";
            streams = new string[0];
            warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(text.ToString());
        }
    }
}
