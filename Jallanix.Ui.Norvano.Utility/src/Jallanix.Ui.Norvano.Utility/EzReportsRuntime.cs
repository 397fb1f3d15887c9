/*
 * Renders an RDLC report file in local mode on a ReportViewer, feeding it data parsed from an XML
 * string. Unless the report is view-only, it also streams the result to the HTTP response as PDF
 * or Excel. All the work runs from the constructor. GenerateReport loads the .rdlc, reads the page
 * size and margins, sets URLPATH and calls LoadInMTD, which parses the XML and calls LoadDatable;
 * that method builds one data source per dataset declared in the report through FormDatatable.
 * Every method writes trace lines to one shared DefaultTraceListener and rethrows failures wrapped
 * in a new Exception with the same message.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Xml;
using Microsoft.Reporting.WebForms;
using System.Web;

namespace Jallanix.Ui.Norvano.Utility
{
    public class EzReportsRuntime
    {
        /// <summary>
        /// Created first in the constructor, because every other method writes to it.
        /// </summary>
        DefaultTraceListener output = null;
        /// <summary>
        /// strFileName is set only by GenerateReport, to the content-disposition header value.
        /// </summary>
        private string strReportName = string.Empty, strReportpath = string.Empty, strFileName = string.Empty;
        /// <summary>
        /// When true, the report is only bound to the viewer and nothing is written to the
        /// response.
        /// </summary>
        private bool boolViewOnly = true;

        //Constructor
        public EzReportsRuntime(string strReportName, string strReportpath, string strInMtd, bool boolViewOnly, string strReportType, ref ReportViewer rptvwrRVW)
        {
            this.strReportName = strReportName;
            this.strReportpath = strReportpath;
            this.boolViewOnly = boolViewOnly;
            output = new DefaultTraceListener();
            try
            {
                output.WriteLine("Calling function GenerateReport");
                // Runs before the constructor returns; the viewer object passed in is configured
                // in place, so the caller has nothing more to call.
                GenerateReport(strReportName, strReportpath, strInMtd, strReportType, ref rptvwrRVW);
            }
            catch (Exception e)
            {
                output.WriteLine("ERROR:::" + e.Message);
                // The original stays as InnerException. Each method in the chain wraps again, so
                // one failure in FormDatatable reaches the caller about five layers deep with the
                // same message.
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Generates the report.
        /// </summary>
        /// <param name="strReportName">Name of the report.</param>
        /// <param name="strReportpath">The strReportpath.</param>
        /// <param name="strInMtd">The strInMtd.</param>
        /// <param name="strReportType">The strReportType.</param>
        protected void GenerateReport(string strReportName, string strReportpath, string strInMtd, string strReportType, ref ReportViewer rptvwrRVW)
        {
            string strReportFileName = string.Empty;
            string mimeType = string.Empty;
            string strExtension = string.Empty;
            string strEncoding = string.Empty;
            string strURL = string.Empty;
            string[] strTempURL;

            XmlDocument xDomCompleteXML = null;
            XmlDocument xDomRDLC = null;

            XmlElement xmlRootElem = null;
            XmlElement xmlElem = null;

            // Defaults are US Letter portrait with half-inch margins; they are used for any
            // dimension the .rdlc does not set.
            string PAGEWIDTH = "8.5in";
            string PAGEHEIGHT = "11in";
            string STRMARGINTOP = "0.5in";
            string STRMARGINLEFT = "0.5in";
            string STRMARGINRIGHT = "0.5in";
            string STRMARGINBOTTOM = "0.5in";

            Warning[] wrningRVW = null;
            string[] strStreams = null;
            Byte[] byteRVW = null;

            try
            {
                output.WriteLine("Inside Function : GenerateReport");
                // The report file is <strReportpath>\<strReportName>.rdlc; a name whose ..\
                // segments leave that folder is refused by IsInsideFolder.
                strReportFileName = strReportpath + @"\" + strReportName + ".rdlc";
                if (!IsInsideFolder(strReportFileName, strReportpath))
                    throw new ArgumentException("Report file path is outside the report folder");

                xDomRDLC = new XmlDocument();
                xDomRDLC.Load(strReportFileName);

                XmlNamespaceManager manager = new System.Xml.XmlNamespaceManager(xDomRDLC.NameTable);
                // Every rpt lookup matches only elements in the namespace bound here. An .rdlc in
                // another report definition namespace finds no sizes and no DataSet nodes, so the
                // defaults stay and no data sources are added.
                manager.AddNamespace("rpt", "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition");

                //Page Dimenssion value present in rdlc
                if (xDomRDLC.SelectSingleNode("//rpt:Report/rpt:PageWidth", manager) != null)
                    PAGEWIDTH = xDomRDLC.SelectSingleNode("//rpt:Report/rpt:PageWidth", manager).InnerText;
                // Values are copied as RDL size text such as 21cm and reach the PDF device info
                // unchanged; SelectSingleNode takes the first match.
                if (xDomRDLC.SelectSingleNode("//rpt:Report/rpt:PageHeight", manager) != null)
                    PAGEHEIGHT = xDomRDLC.SelectSingleNode("//rpt:Report/rpt:PageHeight", manager).InnerText;
                if (xDomRDLC.SelectSingleNode("//rpt:Report/rpt:BottomMargin", manager) != null)
                    STRMARGINBOTTOM = xDomRDLC.SelectSingleNode("//rpt:Report/rpt:BottomMargin", manager).InnerText;
                if (xDomRDLC.SelectSingleNode("//rpt:Report/rpt:TopMargin", manager) != null)
                    STRMARGINTOP = xDomRDLC.SelectSingleNode("//rpt:Report/rpt:TopMargin", manager).InnerText;
                if (xDomRDLC.SelectSingleNode("//rpt:Report/rpt:RightMargin", manager) != null)
                    STRMARGINRIGHT = xDomRDLC.SelectSingleNode("//rpt:Report/rpt:RightMargin", manager).InnerText;
                if (xDomRDLC.SelectSingleNode("//rpt:Report/rpt:LeftMargin", manager) != null)
                    STRMARGINLEFT = xDomRDLC.SelectSingleNode("//rpt:Report/rpt:LeftMargin", manager).InnerText;

                // Local mode makes the viewer process the .rdlc itself with the data sources added
                // below.
                rptvwrRVW.ProcessingMode = ProcessingMode.Local;
                rptvwrRVW.LocalReport.ReportPath = strReportFileName;

                strURL = HttpContext.Current.Request.Url.ToString();
                strTempURL = strURL.Split('/');
                strURL = strTempURL[0] + "//" + strTempURL[2] + "/" + strTempURL[3] + "/extui/Resources/images/application";

                ReportParameter rptParam;
                rptParam = new ReportParameter("URLPATH", strURL);
                // URLPATH is the only report parameter this class supplies, and it is set before
                // any data is loaded.
                rptvwrRVW.LocalReport.SetParameters(new ReportParameter[] { rptParam });

                output.WriteLine("Calling Function : LoadInMTD");
                // xDomRDLC is passed on so LoadDatable can read the dataset names declared in the
                // report.
                LoadInMTD(strInMtd, ref rptvwrRVW, ref xDomRDLC);


                //For print without Open-Word(EZ-Reports)
                if (!boolViewOnly)
                {
                    if (strReportType == "PDF")
                    {
                        //Defines MiMe Type
                        mimeType = "application/pdf";
                        strExtension = "pdf";

                        // Pagesize to create a pdf.(settings for Reporting Services)
                        xDomCompleteXML = new XmlDocument();

                        // This DeviceInfo document reaches Render as OuterXml for PDF, carrying
                        // the page size and margins read from the .rdlc.
                        xmlRootElem = xDomCompleteXML.CreateElement("DeviceInfo");
                        xDomCompleteXML.AppendChild(xmlRootElem);

                        xmlElem = xDomCompleteXML.CreateElement("OutputFormat");
                        xmlElem.InnerText = "PDF";
                        xmlRootElem.AppendChild(xmlElem);

                        xmlElem = xDomCompleteXML.CreateElement("PageWidth");
                        xmlElem.InnerText = PAGEWIDTH;
                        xmlRootElem.AppendChild(xmlElem);

                        xmlElem = xDomCompleteXML.CreateElement("PageHeight");
                        xmlElem.InnerText = PAGEHEIGHT;
                        xmlRootElem.AppendChild(xmlElem);

                        xmlElem = xDomCompleteXML.CreateElement("MarginTop");
                        xmlElem.InnerText = STRMARGINTOP;
                        xmlRootElem.AppendChild(xmlElem);

                        xmlElem = xDomCompleteXML.CreateElement("MarginBottom");
                        xmlElem.InnerText = STRMARGINBOTTOM;
                        xmlRootElem.AppendChild(xmlElem);

                        xmlElem = xDomCompleteXML.CreateElement("MarginLeft");
                        xmlElem.InnerText = STRMARGINLEFT;
                        xmlRootElem.AppendChild(xmlElem);

                        xmlElem = xDomCompleteXML.CreateElement("MarginRight");
                        xmlElem.InnerText = STRMARGINRIGHT;
                        xmlRootElem.AppendChild(xmlElem);

                    }
                    else if (strReportType == "EXCEL")
                    {
                        // Render writes mimeType and strExtension through its out parameters for
                        // both types, so the values preset in these branches are replaced.
                        strExtension = "xls";
                    }

                    output.WriteLine("Rendering Report...");

                    if (strReportType == "PDF")
                        byteRVW = rptvwrRVW.LocalReport.Render(strReportType, xDomCompleteXML.OuterXml, out mimeType, out strEncoding, out strExtension, out strStreams, out wrningRVW);
                    else if (strReportType == "EXCEL")
                        byteRVW = rptvwrRVW.LocalReport.Render(strReportType, null, out mimeType, out strEncoding, out strExtension, out strStreams, out wrningRVW);

                    xDomCompleteXML = null;
                    xDomRDLC = null;

                    // A report named SalesSummary rendered as PDF gives inline;
                    // filename=SalesSummary.pdf, using the extension Render returned; inline asks
                    // the browser to show the file instead of saving it.
                    strFileName = string.Format(@"inline; filename={0}.{1}", strReportName, strExtension);
                    // Clear discards output already buffered for the page, so the body holds only
                    // the rendered bytes; the response is not ended here.
                    HttpContext.Current.Response.Clear();
                    HttpContext.Current.Response.ContentType = mimeType;
                    HttpContext.Current.Response.AddHeader("content-disposition", strFileName);
                    HttpContext.Current.Response.BinaryWrite(byteRVW);
                }
            }
            catch (Exception exp)
            {
                output.WriteLine("ERROR:::" + exp.Message);
                throw new Exception(exp.Message, exp);
            }
        }

        /// <summary>
        /// Same prefix test as in the other classes: full paths, compared case-insensitively, with
        /// the base given a trailing separator.
        /// </summary>
        private static bool IsInsideFolder(string filePath, string baseFolder)
        {
            string basePath = Path.GetFullPath(baseFolder + @"\");
            return Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Loads the Dtatable, Intializes the Report Data&Disaply
        /// </summary>
        /// <param name="strInMtd">The strInMtd.</param>
        protected void LoadInMTD(string strInMtd, ref ReportViewer rptvwrRVW, ref XmlDocument xDomRDLC)
        {
            XmlDocument xDomInMTD = null;

            try
            {
                output.WriteLine("Inside Function : LoadInMTD");
                //Loads the inxml
                xDomInMTD = new XmlDocument();
                // With no resolver, parsing the XML string fetches no external DTDs or entities.
                xDomInMTD.XmlResolver = null;
                // strInMtd is XML text, not a path; malformed text throws here and is wrapped by
                // the catch below.
                xDomInMTD.LoadXml(strInMtd);

                //Loads Dataset
                output.WriteLine("Calling Function : LoadDatable");
                LoadDatable(ref xDomInMTD, ref rptvwrRVW, ref xDomRDLC);
                output.WriteLine("End Function : LoadInMTD");
            }
            catch (Exception e)
            {
                output.WriteLine("ERROR:::" + e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Loads the Datatable
        /// </summary>
        /// <param name="xDomInMTD">The inmtd.</param>
        /// <param name="rptvwrRVW">The rptvwr RVW.</param>
        protected void LoadDatable(ref XmlDocument xDomInMTD, ref ReportViewer rptvwrRVW, ref XmlDocument xDomRDLC)
        {
            ReportDataSource objRptDataSource;
            string strAttDatasetName = string.Empty;

            XmlNodeList XMLNodeList;

            try
            {
                output.WriteLine("Inside Function : LoadDatable");
                System.Data.DataTable dtInMTD;

                XmlNamespaceManager manager = new System.Xml.XmlNamespaceManager(xDomRDLC.NameTable);
                manager.AddNamespace("rpt", "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition");

                // One data source is added per DataSet the report declares, under the same name,
                // so the viewer can bind each report dataset to its table.
                XMLNodeList = xDomRDLC.SelectNodes("//rpt:Report/rpt:DataSets/rpt:DataSet", manager);

                foreach (XmlNode ndDataset in XMLNodeList)
                {
                    // A DataSet without a Name attribute makes GetNamedItem return null, so
                    // reading Value throws.
                    strAttDatasetName = ndDataset.Attributes.GetNamedItem("Name").Value;
                    output.WriteLine("Calling Function : FormDatatable");
                    // Looks for an element named after the dataset directly under a VW-TD element,
                    // such as //VW-TD/Orders for dataset Orders. If the input has none,
                    // FormDatatable receives null and throws.
                    dtInMTD = FormDatatable(xDomInMTD.SelectSingleNode("//VW-TD/" + strAttDatasetName));
                    objRptDataSource = new ReportDataSource(strAttDatasetName, dtInMTD);
                    // Sources are added to the viewer's LocalReport and not removed here, so they
                    // stay in place for rendering.
                    rptvwrRVW.LocalReport.DataSources.Add(objRptDataSource);
                }

                output.WriteLine("End Function : LoadDatable");
            }
            catch (Exception e)
            {
                output.WriteLine("ERROR:::" + e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Forms the datable.
        /// </summary>
        /// <param name="ndDataset">The nd dataset.</param>
        /// <returns></returns>
        protected DataTable FormDatatable(XmlNode ndDataset)
        {
            // Builds a table with one row per I2 child of ndDataset, taking every column name and
            // value from attributes.
            DataTable dtInput = new DataTable();
            DataColumn dataColumn;
            DataRow dRow;
            XmlNodeList xmlNodeListAttr = null;
            try
            {
                output.WriteLine("Inside Function : FormDatatable");
                // Only direct I2 children are read; other child elements are ignored.
                xmlNodeListAttr = ndDataset.SelectNodes("I2");

                // Columns come only from the first I2 element's attributes, so <I2 id="1"
                // name="A"/> gives id and name. A later row with an attribute the first lacks
                // makes the row indexer throw.
                if (xmlNodeListAttr.Count > 0) //a dataset without rows has no columns
                    foreach (XmlAttribute xmlRowAttr in xmlNodeListAttr[0].Attributes)
                    {
                        // Columns are created without a type, so every cell holds a string;
                        // LocalName drops any namespace prefix.
                        dataColumn = new DataColumn(xmlRowAttr.LocalName);
                        dtInput.Columns.Add(dataColumn);
                    }
                foreach (XmlNode xmlRow in xmlNodeListAttr)
                {
                    dRow = dtInput.NewRow();
                    foreach (XmlAttribute xmlRowAttr in xmlRow.Attributes)
                    {
                        // Any column a row has no attribute for stays DBNull in that row.
                        dRow[xmlRowAttr.LocalName] = xmlRowAttr.Value;
                    }
                    dtInput.Rows.Add(dRow);
                }
                output.WriteLine("End Function : FormDatatable");
            }
            catch (Exception e)
            {
                output.WriteLine("ERROR:::" + e.Message);
                throw new Exception(e.Message, e);
            }
            return dtInput;
        }
    }
}
