/*
 * Reads the report and component-level switches from itkstatus.config when constructed. It then
 * turns a '~'-separated event string into a report id and a packed parameter string built from
 * values on the current screen. The constructor reads the current request's session, so it needs
 * an HTTP request whose session holds an entry under "SessionManager". PopulateReportParameter
 * picks the config file from the enabled flag, loads its param mappings, and asks GetUsageID for
 * each control value. WriteToLog prints only when the log flag is on and the loglevel text
 * contains the severity digit.
 */
using System;

using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.XPath;

using Ramco.VW.RT.Web.Core;
using Ramco.VW.RT.Web.Controls;


namespace Jallanix.Ui.Norvano.Utility
{
    public class EzReport
    {
        IContext ISMContext;
        /// <summary>
        /// Set only by the constructor from the report element's enabled attribute; it chooses
        /// which of two config file layouts PopulateReportParameter reads.
        /// </summary>
        private bool enabled = false;
        private bool logEnabled = false;
        private bool bCompLevelEnabled = false;
        /// <summary>
        /// Free text from the loglevel attribute; WriteToLog treats it as a set of digits, so "03"
        /// lets severities 0 and 3 through and an empty value lets nothing through.
        /// </summary>
        private string logLevel = string.Empty;
        /// <summary>
        /// Root folder for every config path built here, taken from _ITKPATH_ or a Program Files
        /// default, and the bound that IsInsideFolder checks those paths against.
        /// </summary>
        private string progFilesPath = string.Empty;

        //Constructor
        public EzReport()
        {
            string itkStatusFilePath = string.Empty;
            // This is outside the try below, so a missing session or SessionManager entry throws
            // out of the constructor instead of being ignored.
            ISessionManager oSessionManager = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
            this.ISMContext = oSessionManager.GetContextObject();
            progFilesPath = System.Environment.GetEnvironmentVariable("_ITKPATH_");
            if (string.IsNullOrEmpty(progFilesPath))
                progFilesPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\VirtualWorks\IIS\";
            itkStatusFilePath = string.Format(@"{0}\_ITK_\itkstatus.config", progFilesPath);
            // Any error reading or parsing the status file is swallowed, so every flag keeps its
            // false default and logLevel stays empty, which turns logging off.
            try
            {
                XPathDocument xDoc = new XPathDocument(itkStatusFilePath);
                XPathNavigator XNav = xDoc.CreateNavigator();
                if (XNav != null)
                {
                    XPathNavigator ItkStatus = XNav.SelectSingleNode("/ItkConfiguration");

                    if (ItkStatus != null)
                    {
                        XPathNavigator ILBOStatus = ItkStatus.SelectSingleNode("report");

                        // check if component status is enabled
                        if (ILBOStatus != null)
                        {
                            // Case-insensitive, so "true" or "TRUE" also enable it; any other
                            // value, or a missing attribute (read as an empty string), leaves the
                            // flag false.
                            if (string.Compare(ILBOStatus.GetAttribute("enabled", string.Empty), "True", true) == 0)
                                enabled = true;
                            if (string.Compare(ILBOStatus.GetAttribute("log", string.Empty), "True", true) == 0)
                                logEnabled = true;
                            logLevel = ILBOStatus.GetAttribute("loglevel", string.Empty);
                        }

                        XPathNavigator componentLevelILBOStatus = XNav.SelectSingleNode("/ItkConfiguration/componentlevel");

                        if (componentLevelILBOStatus != null)
                        {
                            if (string.Compare(componentLevelILBOStatus.GetAttribute("enabled", string.Empty), "True", true) == 0)
                                bCompLevelEnabled = true;
                        }
                    }
                }
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// Results go out through the ref parameters: sReportId and _FilePath are overwritten,
        /// while sReportParameter is appended to, so any text the caller passes in is kept ahead of
        /// the new segments.
        /// </summary>
        public void PopulateReportParameter(IILBO oILBO, string sComponentName, string sActivityName, string sUiName, string sEventDetails, ref string sReportId, ref string sReportParameter, ref string _FilePath)
        {
            string sParaName = string.Empty;
            string sType = string.Empty;
            string sLength = string.Empty;
            string sControlID = string.Empty;
            string sViewName = string.Empty;
            string sValue = string.Empty;
            string sTrigCtrls = string.Empty;
            string sXPath = string.Empty;
            string[] arrEventDetails = new string[0];
            XmlDocument objReportParams = new XmlDocument();
            try
            {
                // sEventDetails needs at least two parts, report id then triggering control, as in
                // "RPT01~btnPrint". With only one part, sReportId is set before the index 1 read
                // throws, and the outer catch just logs it.
                arrEventDetails = sEventDetails.Split('~');
                sReportId = arrEventDetails[0];
                sTrigCtrls = arrEventDetails[1];

                // Check flag in ItkStatus.Config
                if (enabled)
                    _FilePath = string.Format(@"{0}\_ITK_\\{1}\\reports\\{2}_{3}_config.xml", progFilesPath, sComponentName, sActivityName, sUiName);
                else
                    _FilePath = string.Format(@"{0}\{1}\{2}_config.xml", progFilesPath, sComponentName, sReportId);

                // When enabled, the file is
                // <root>\_ITK_\<component>\reports\<activity>_<ui>_config.xml; otherwise it is
                // <root>\<component>\<reportId>_config.xml. For example, component SAL, activity
                // ORD and ui MAIN with enabled true read ORD_MAIN_config.xml from SAL\reports
                // under _ITK_.
                try
                {
                    // A component, activity, ui or report id that resolves outside the root, such
                    // as one holding ..\ segments, is refused here; the exception lands in the
                    // inner catch and is only logged.
                    if (!IsInsideFolder(_FilePath, progFilesPath))
                        throw new ArgumentException("Report config file path is outside the configuration folder");
                    objReportParams.Load(_FilePath);

                    // Logged at severity 0, so it prints only when loglevel contains 0.
                    WriteToLog("ReportControl", 0, "Succeeded", "PopulateReportParameter::Report config xml loaded", 0);
                    if (objReportParams.DocumentElement != null)
                    {
                        // Selects the param elements of the mapping whose report id, component,
                        // activity, ui and triggering control all match. No match gives an empty
                        // list and leaves sReportParameter as it was.
                        sXPath = string.Format(@"/reports/report[@id='{0}']/mapping/map[@componentname='{1}' and @activityname='{2}' and @uiname='{3}' and @triggering_ctrl='{4}']/param", sReportId, sComponentName, sActivityName, sUiName, sTrigCtrls);
                        XmlNodeList XMLNodeList = objReportParams.SelectNodes(sXPath);
                        foreach (XmlElement xmlFileNode in XMLNodeList)
                        {
                            sParaName = xmlFileNode.GetAttribute("inparaname");
                            sType = xmlFileNode.GetAttribute("datatype");
                            sLength = xmlFileNode.GetAttribute("length");
                            sControlID = xmlFileNode.GetAttribute("controlid");
                            sViewName = xmlFileNode.GetAttribute("viewname");
                            // GetUsageID returns an empty string on any lookup failure, so the
                            // parameter is still appended, with an empty value.
                            sValue = GetUsageID(oILBO, sControlID, sViewName);

                            // Each param adds one segment, so inparaname id, datatype int, length
                            // 10 and value 42 give '!!'id~~int~~10~~42, and further params follow
                            // directly after it.
                            sReportParameter += string.Format(@"'!!'{0}~~{1}~~{2}~~{3}", sParaName, sType, sLength, sValue);
                        }
                        // The component prefix is added once, after the loop, and only if some
                        // text exists, giving for example SAL:'!!'id~~int~~10~~42.
                        if (!string.IsNullOrEmpty(sReportParameter))
                            sReportParameter = string.Format("{0}:{1}", sComponentName, sReportParameter);
                    }
                }
                catch (Exception objEx)
                {
                    WriteToLog("ReportControl", 0, "Failed", "PopulateReportParameter::" + objEx.Message, 0);
                }
            }
            catch (Exception Ex)
            {
                WriteToLog("ReportControl", 0, "Failed", "PopulateReportParameter::" + Ex.Message, 0);
            }
        }
        /// <summary>
        /// Both paths are made absolute and compared case-insensitively by prefix. The added
        /// trailing backslash keeps a sibling such as C:\ItkOther from matching a base of C:\Itk.
        /// </summary>
        private static bool IsInsideFolder(string filePath, string baseFolder)
        {
            string basePath = Path.GetFullPath(baseFolder + @"\");
            return Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Reads the value bound to sViewname on the named control. A control whose CCT_CTROLTYPE
        /// is rsgrid is read at the row in CCT_CURRENTROW; any other control gives its single
        /// value. Errors are logged and leave the result empty.
        /// </summary>
        private string GetUsageID(IILBO oILBO, string sControlID, string sViewname)
        {
            string sCtrlType = string.Empty;
            string sUsageID = string.Empty;
            try
            {
                long lCurrentRow = 0;
                IControl oControl = oILBO.GetControl(sControlID);
                // The cast throws if the control does not implement IContext; the catch below
                // turns that into an empty result.
                sCtrlType = (string)((IContext)oControl).GetContextValue("CCT_CTROLTYPE");
                if (sCtrlType == "rsgrid")
                {
                    // Convert.ToInt64 accepts a number or numeric string here, and a null context
                    // value becomes row 0.
                    lCurrentRow = Convert.ToInt64(((IContext)oControl).GetContextValue("CCT_CURRENTROW"));
                    IGridControl oGridControl = (IGridControl)oILBO.GetControl(sControlID);
                    sUsageID = oGridControl.GetControlValue(sViewname, lCurrentRow);
                }
                else
                {
                    sUsageID = oControl.GetControlValue(sViewname);
                }
            }
            catch (Exception Ex)
            {
                WriteToLog("ReportControl", 0, "Failed", "GetUsageID::" + Ex.Message, 0);
            }

            return sUsageID;
        }
        /// <summary>
        /// Only message reaches the output, with the prefix ControlExtensions::, through a
        /// DefaultTraceListener. The severity test is a substring match on its decimal text, so
        /// severity 1 passes for loglevel "12" and also for "10".
        /// </summary>
        public void WriteToLog(string source, long timeTaken, string status, string message, int severity)
        {
            if (logEnabled)
            {
                if (logLevel.Contains(severity.ToString()))
                {
                    try
                    {
                        // A listener is created and disposed per call; if writing fails, a second
                        // listener reports the exception message instead.
                        using (DefaultTraceListener output = new DefaultTraceListener())
                        {
                            output.WriteLine("ControlExtensions:: " + message);
                        }
                    }
                    catch (Exception exp)
                    {
                        using (DefaultTraceListener output = new DefaultTraceListener())
                        {
                            output.WriteLine("ControlExtensions::WriteToLog:Exception - " + exp.Message);
                        }
                    }
                }
            }
        }
    }
}
