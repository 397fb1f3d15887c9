using System;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;

using Ramco.VW.RT.Web.Core;
using Ramco.VW.RT.Web.Controls;
using Jallanix.Itk.Norvano.ComponentLevel;

namespace Jallanix.Ui.Norvano.Utility
{
    // Control extensions of a screen: the controls it extends (such as itk_text_01), the data items they carry,
    // the icons shown beside them and the tasks whose data renders them.
    //
    // Switch: /ItkConfiguration/link of {P}\_ITK_\itkstatus.config (enabled, log, loglevel), and the component's own
    // link switch when componentlevel is enabled, as for DynamicLink: the extended controls' data items are link data
    // items, answered in DynamicLink's stead, and ItkUtility writes no switch of their own.
    //
    // CE table, one file per screen: {P}\_ITK_\{component}\ControlExtensions\{activity}_{ilbo}_ce.xml
    //   <controlextensions>
    //     <control id="itk_text_01" view="itk_text_01" dataitem="customerref">
    //       <icon src="customer.gif" tooltip="Customer reference"/>
    //       <task name="banmaincramplantr"/>
    //     </control>
    //   </controlextensions>
    // - id, view: the screen's control and view that hold the value; dataitem: the data item's name (lower case), whatever the link.
    //   A data item the table does not hold is answered as DynamicLink answers it.
    // - icon: the icon details; GetCEIconDetails gives <c n="{id}">{icon}</c> for each control that has one,
    //   from {activity}_{ilbo}_ce_{langId}.xml (same shape) for a language other than 1.
    // - task: the tasks (lower case) whose task data carries the control.
    public class ControlExtensions
    {
        /// <summary>
        /// Set from the link switch, then replaced by the component's own switch in
        /// InitializeCETable when component level is on.
        /// </summary>
        private bool enabled = false;
        private bool linkEnabled = false;
        private bool logEnabled = false;
        private bool bCompLevelEnabled = false;
        private string logLevel = string.Empty;
        private string progFilesPath = string.Empty;
        private XmlDocument ceTable = null;
        private DynamicLink dynamicLink = null;
        /// <summary>
        /// True only when DynamicLink loaded link data; the fallbacks to DynamicLink depend on it.
        /// </summary>
        private bool bLink = false;

        //Constructor
        public ControlExtensions()
        {
            string itkStatusFilePath = string.Empty;
            // _ITKPATH_ overrides the install folder.
            progFilesPath = System.Environment.GetEnvironmentVariable("_ITKPATH_");
            if (string.IsNullOrEmpty(progFilesPath))
                progFilesPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\VirtualWorks\IIS\";
            itkStatusFilePath = string.Format(@"{0}\_ITK_\itkstatus.config", progFilesPath);
            try
            {
                XPathDocument xDoc = new XPathDocument(itkStatusFilePath);
                XPathNavigator XNav = xDoc.CreateNavigator();
                if (XNav != null)
                {
                    XPathNavigator ItkStatus = XNav.SelectSingleNode("/ItkConfiguration");

                    if (ItkStatus != null)
                    {
                        XPathNavigator linkStatus = ItkStatus.SelectSingleNode("link");

                        // check if component status is enabled
                        if (linkStatus != null)
                        {
                            // Compared case-insensitively to "True". Anything else, or a missing
                            // attribute, leaves the switch off.
                            if (string.Compare(linkStatus.GetAttribute("enabled", string.Empty), "True", true) == 0)
                                enabled = linkEnabled = true;
                            if (string.Compare(linkStatus.GetAttribute("log", string.Empty), "True", true) == 0)
                                logEnabled = true;
                            // Severity digits to log: "023" logs severities 0, 2 and 3.
                            logLevel = linkStatus.GetAttribute("loglevel", string.Empty);
                        }

                        XPathNavigator componentLevelStatus = XNav.SelectSingleNode("/ItkConfiguration/componentlevel");

                        if (componentLevelStatus != null)
                        {
                            if (string.Compare(componentLevelStatus.GetAttribute("enabled", string.Empty), "True", true) == 0)
                                bCompLevelEnabled = true;
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        //Loads the CE table of the screen; true only when it extends controls
        public bool InitializeCETable(string sComponentName, string sActivityName, string sIlboName, string sReserved)
        {
            // Overwrites enabled on each call, so an instance follows the last component it was
            // initialised for.
            if (bCompLevelEnabled && linkEnabled)
            {
                ComponentLevel objCompLevel = new ComponentLevel(sComponentName);
                string configstatus = objCompLevel.GetComponentStatus(Convert.ToString(linkEnabled), sComponentName, "/ItkConfiguration/link", "enabled", logEnabled, logLevel);
                enabled = string.Compare(configstatus, "True", true) == 0;
                objCompLevel = null;
            }

            if (!enabled) return false;

            try
            {
                XmlDocument objCETable = new XmlDocument();
                objCETable.Load(string.Format(@"{0}\_ITK_\{1}\ControlExtensions\{2}_{3}_ce.xml", progFilesPath, sComponentName, sActivityName, sIlboName));
                // A table without controls is not kept and DynamicLink is not set up, so data item
                // reads then return empty.
                if (objCETable.SelectSingleNode("/controlextensions/control") == null)
                {
                    WriteToLog("ControlExtensions", 0, "Failed", "InitializeCETable::No extended controls for the ilbo - " + sIlboName, 2);
                    return false;
                }
                // The table is kept before DynamicLink starts. If InitializeLinkData throws, the
                // method returns false yet the table stays loaded.
                ceTable = objCETable;
                dynamicLink = new DynamicLink();
                bLink = dynamicLink.InitializeLinkData(sComponentName, sActivityName, sIlboName);
                WriteToLog("ControlExtensions", 0, "Succeeded", "InitializeCETable::CE table loaded for the ilbo - " + sIlboName, 0);
                return true;
            }
            catch (Exception Ex)
            {
                WriteToLog("ControlExtensions", 0, "Failed", "InitializeCETable::" + Ex.Message, 2);
                return false;
            }
        }

        //The icon details that the screen puts inside <controlextensions>
        public string GetCEIconDetails(string sLangId, string sComponentName, string sActivityName, string sIlboName, string sReserved)
        {
            string sIconDetails = string.Empty;
            if (!enabled) return sIconDetails;
            try
            {
                // Language 1 is the CE table InitializeCETable loaded; another language has its own file.
                XmlDocument objIcons = ceTable;
                // A null, empty or "1" language id uses the loaded table. Another id loads its own
                // file, and a missing file logs and returns empty.
                if (!(string.IsNullOrEmpty(sLangId) || string.Compare(sLangId, "1") == 0))
                {
                    objIcons = new XmlDocument();
                    objIcons.Load(string.Format(@"{0}\_ITK_\{1}\ControlExtensions\{2}_{3}_ce_{4}.xml", progFilesPath, sComponentName, sActivityName, sIlboName, sLangId));
                }
                // Null when InitializeCETable was not run or failed.
                if (objIcons == null) return sIconDetails;
                foreach (XmlElement xmlControl in objIcons.SelectNodes("/controlextensions/control"))
                {
                    XmlNode xmlIcon = xmlControl.SelectSingleNode("icon");
                    if (xmlIcon != null)
                    {
                        // Example: <c n="itk_text_01"><icon src="customer.gif" tooltip="Customer
                        // reference"/></c>. The icon is cloned so that appending it does not move
                        // it out of the table.
                        XmlElement xmlIconDetails = objIcons.CreateElement("c");
                        xmlIconDetails.SetAttribute("n", xmlControl.GetAttribute("id"));
                        xmlIconDetails.AppendChild(xmlIcon.Clone());
                        sIconDetails += xmlIconDetails.OuterXml;
                    }
                }
            }
            catch (Exception Ex)
            {
                WriteToLog("ControlExtensions", 0, "Failed", "GetCEIconDetails::" + Ex.Message, 2);
            }
            return sIconDetails;
        }

        //Called by event manager to get the DataItem value
        public string GetCEDataItem(IILBO oILBO, string sActivityName, string sIlboName, string sLinkID, string sDataItemName, long nInstance)
        {
            WriteToLog("ControlExtensions", 0, "Information", "GetCEDataItem::Link: " + sLinkID + " Dataitem: " + sDataItemName, 0);
            XmlElement xmlControl = GetExtendedControl(sDataItemName);
            if (xmlControl == null)
                return bLink ? dynamicLink.GetDynamicLinkDataItem(oILBO, sActivityName, sIlboName, sLinkID, sDataItemName, nInstance) : string.Empty;
            try
            {
                IControl oControl = oILBO.GetControl(xmlControl.GetAttribute("id"));
                if (IsGrid(oControl))
                {
                    IGridControl oGridControl = (IGridControl)oControl;
                    // nInstance picks the nth selected grid row; other controls ignore it.
                    return oGridControl.GetControlValue(xmlControl.GetAttribute("view"), oGridControl.GetNthSelectedRow(nInstance));
                }
                return oControl.GetControlValue(xmlControl.GetAttribute("view"));
            }
            catch (Exception Ex)
            {
                // Only the message is kept in the rethrown exception.
                throw new Exception("GetCEDataItem:: Exception - " + Ex.Message);
            }
        }

        //Called by event manager to get the DataItem instances
        public long GetCEDataItemIntstances(IILBO oILBO, string sActivityName, string sIlboName, string sLinkID, string sDataItemName)
        {
            WriteToLog("ControlExtensions", 0, "Information", "GetCEDataItemIntstances::Link: " + sLinkID + " Dataitem: " + sDataItemName, 0);
            XmlElement xmlControl = GetExtendedControl(sDataItemName);
            if (xmlControl == null)
                return bLink ? dynamicLink.GetDynamicLinkDataItemIntstances(oILBO, sActivityName, sIlboName, sLinkID, sDataItemName) : 0;
            try
            {
                IControl oControl = oILBO.GetControl(xmlControl.GetAttribute("id"));
                if (IsGrid(oControl))
                    return ((IGridControl)oControl).GetNumSelectedRows();
                // A non-grid control counts as one instance.
                return 1;
            }
            catch (Exception Ex)
            {
                throw new Exception("GetCEDataItemIntstances:: Exception - " + Ex.Message);
            }
        }

        //Called by event manager to set the DataItem value; the screen hands the data items it does not extend to DynamicLink itself
        public void SetCEDataItem(IILBO oILBO, string sActivityName, string sIlboName, string sLinkID, string sDataItemName, long nInstance, string sValue)
        {
            WriteToLog("ControlExtensions", 0, "Information", "SetCEDataItem::Link: " + sLinkID + " Dataitem: " + sDataItemName, 0);
            XmlElement xmlControl = GetExtendedControl(sDataItemName);
            if (xmlControl == null) return;
            try
            {
                IControl oControl = oILBO.GetControl(xmlControl.GetAttribute("id"));
                // The instance reaches only grids; other controls get 0.
                oControl.SetControlValue(xmlControl.GetAttribute("view"), sValue, IsGrid(oControl) ? nInstance : 0);
            }
            catch (Exception Ex)
            {
                throw new Exception("SetCEDataItem:: Exception - " + Ex.Message);
            }
        }

        //Renders the extended controls of the task that controlInfo does not hold yet
        public void GetTaskData(IILBO oILBO, string sTabName, string sTaskName, XmlElement controlInfo)
        {
            try
            {
                if (ceTable == null) return;
                // Task names in the table must be lower case, since the task name is lowered
                // before matching.
                foreach (XmlElement xmlControl in ceTable.SelectNodes("/controlextensions/control[task/@name='" + sTaskName.ToLower() + "']"))
                {
                    string sControlID = xmlControl.GetAttribute("id");
                    // Skips controls that controlInfo already holds as c[@n=id], so none renders
                    // twice.
                    if (controlInfo.SelectSingleNode("c[@n='" + sControlID + "']") != null) continue;
                    IControl oControl = oILBO.GetControl(sControlID);
                    if (oControl != null) oControl.RenderAsXML(RenderType.RenderChanged, controlInfo);
                }
            }
            catch (Exception Ex)
            {
                WriteToLog("ControlExtensions", 0, "Failed", "GetTaskData::" + Ex.Message, 3);
            }
        }

        private XmlElement GetExtendedControl(string sDataItemName)
        {
            if (ceTable == null) return null;
            // Table dataitem values must be lower case. If several controls match, the first one
            // wins.
            return (XmlElement)ceTable.SelectSingleNode("/controlextensions/control[@dataitem='" + sDataItemName.ToLower() + "']");
        }

        private static bool IsGrid(IControl oControl)
        {
            // The control must also implement IContext, or the cast throws.
            return (string)((IContext)oControl).GetContextValue("CCT_CTROLTYPE") == "rsgrid";
        }

        private void WriteToLog(string source, long timeTaken, string status, string message, int severity)
        {
            if (logEnabled)
            {
                // A substring test on the digit string, e.g. "023" passes for severity 2.
                if (logLevel.Contains(severity.ToString()))
                {
                    try
                    {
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
