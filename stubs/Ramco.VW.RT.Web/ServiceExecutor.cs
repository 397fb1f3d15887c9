// Stand-in for the VW runtime (not rebuilt): the service executor. It records the layout that a screen
// gives (segments and the controls mapped to their data items), builds the request in the runtime's data
// format (root VW-TD, one element per segment, rows I for single and I2 for multi-instance segments, data
// items as attributes), hands it to the stand-in application server and writes the reply back into the
// mapped controls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Ramco.VW.RT.Web.Controls;

namespace Ramco.VW.RT.Web.Core
{
    [Serializable]
    public class ServiceExecutor : IServiceExecutor
    {
        private class DataSource
        {
            public string DataItem, ILBO, ControlID, ViewName;
            public ControlBase Control;
        }

        private class Segment
        {
            public string Name;
            public bool MultiInstance, FillList;
            public readonly List<DataSource> Sources = new List<DataSource>();
        }

        private readonly SessionManager session;
        private string service, activity;
        private readonly List<Segment> segments = new List<Segment>();
        private string lastOutMTD = string.Empty;

        public ServiceExecutor(SessionManager session)
        {
            this.session = session;
        }

        public void SetExecutionContext(string sComponent, string sService, string sActivity, string sILBO)
        {
            service = sService;
            activity = sActivity;
            segments.Clear();
        }

        public void SetSegmentContext(string sSegment, string sSegmentType, bool bMultiInstance, FlowAttribute flow, bool bFillList)
        {
            segments.Add(new Segment { Name = sSegment, MultiInstance = bMultiInstance, FillList = bFillList });
        }

        public void SetServiceDataSource(string sDataItem, FlowAttribute flow, string sILBO, string sControlID, string sViewName, string sPrecision)
        {
            segments[segments.Count - 1].Sources.Add(new DataSource { DataItem = sDataItem, ILBO = sILBO, ControlID = sControlID, ViewName = sViewName });
        }

        public string GetLastOutMTD()
        {
            return lastOutMTD;
        }

        public bool ExecuteService()
        {
            XmlDocument request = new XmlDocument();
            XmlElement root = request.CreateElement("VW-TD");
            request.AppendChild(root);
            foreach (Segment segment in segments)
            {
                XmlElement segmentNode = request.CreateElement(segment.Name);
                root.AppendChild(segmentNode);
                long count = segment.MultiInstance ? 0 : 1;
                if (segment.MultiInstance)
                    foreach (DataSource source in segment.Sources)
                        count = Math.Max(count, Control(source).GetNumInstances());
                for (long row = 1; row <= count; row++)
                {
                    XmlElement rowNode = request.CreateElement(segment.MultiInstance ? "I2" : "I");
                    foreach (DataSource source in segment.Sources)
                        rowNode.SetAttribute(source.DataItem, segment.MultiInstance ? Control(source).GetControlValue(source.ViewName, row) : Control(source).GetControlValue(source.ViewName));
                    segmentNode.AppendChild(rowNode);
                }
            }

            XmlDocument reply = ApplicationServer.Execute(service, request);

            // A list segment fills the list items of its views; a multi-instance segment the rows of its grids.
            List<ControlBase> filledGrids = new List<ControlBase>();
            foreach (Segment segment in segments)
            {
                XmlNode segmentNode = reply.DocumentElement.SelectSingleNode(segment.Name);
                if (segmentNode == null) continue;
                XmlNodeList rows = segmentNode.SelectNodes("I|I2");
                foreach (DataSource source in segment.Sources)
                {
                    ControlBase control = Control(source);
                    if (segment.FillList) control.ClearListItems(source.ViewName);
                    else if (segment.MultiInstance && control is Multiline && !filledGrids.Contains(control))
                    {
                        control.ClearRows();
                        filledGrids.Add(control);
                    }
                    for (int row = 0; row < rows.Count; row++)
                    {
                        XmlAttribute value = FindAttribute(rows[row], source.DataItem);
                        if (value == null) continue;
                        if (segment.FillList) control.AddListItem(source.ViewName, row + 1, value.Value);
                        else if (segment.MultiInstance && control is Multiline) control.SetControlValue(source.ViewName, value.Value, row + 1);
                        else control.SetControlValue(source.ViewName, value.Value);
                    }
                }
            }
            lastOutMTD = reply.OuterXml;
            return true;
        }

        private static XmlAttribute FindAttribute(XmlNode row, string sDataItem)
        {
            foreach (XmlAttribute attribute in row.Attributes)
                if (string.Compare(attribute.Name, sDataItem, true) == 0) return attribute;
            return null;
        }

        // The mapped control, looked up once per service.
        private ControlBase Control(DataSource source)
        {
            if (source.Control != null) return source.Control;
            IILBO screen = (IILBO)session.GetScreenObject(activity, source.ILBO);
            ControlBase control = (ControlBase)screen.GetControl(source.ControlID);
            if (control == null) throw new Exception("Invalid control " + source.ControlID + " for data item " + source.DataItem);
            return source.Control = control;
        }
    }

    // Stand-in for the application server (the ERP's service layer, not rebuilt): it answers a service with
    // the VW-TD document {service}.xml of the folder that the environment variable VW_SERVICE_DATA names,
    // and with an empty reply when there is none; it keeps the last request of each service there as {service}.in.xml.
    public static class ApplicationServer
    {
        public const string DataFolderVariable = "VW_SERVICE_DATA";

        public static XmlDocument Execute(string sService, XmlDocument request)
        {
            XmlDocument reply = new XmlDocument();
            string folder = Environment.GetEnvironmentVariable(DataFolderVariable);
            if (string.IsNullOrEmpty(folder))
            {
                reply.LoadXml("<VW-TD/>");
                return reply;
            }
            request.Save(Path.Combine(folder, sService + ".in.xml"));
            string replyFile = Path.Combine(folder, sService + ".xml");
            if (File.Exists(replyFile)) reply.Load(replyFile);
            else reply.LoadXml("<VW-TD/>");
            return reply;
        }
    }
}
