/*
 * Decides whether a screen has customised pages and records them in the session context. The
 * constructor reads the customurl and componentlevel switches from itkstatus.config. IsCustomised
 * applies those switches, reads the component's <component>_CustomUI.xml under the _ITK_ UILayout
 * folder, and for a matching activity and screen stores the customized value under .htm-named
 * context keys for the screen and each named child. Failures go through WriteToLog, which writes
 * only when logging is on and the severity appears in loglevel.
 */
#region UsingClauses
using System;
using System.Xml;
using System.Xml.XPath;
using System.Diagnostics;
using Ramco.VW.RT.Web.Core;


#endregion
namespace Jallanix.Ui.Norvano.Utility
{
    /// <summary>
    /// Checks whether a screen has a custom page configured for its component.
    /// </summary>
    public class CustomURL
    {
	    #region Class Declarations

	    bool enabled = false;
	    bool logEnabled = false;
	    bool bCompLevelEnabled = false;
	    string logLevel = string.Empty;
    	
	    /// <summary>
	    /// Root folder: _ITKPATH_, or Program Files\VirtualWorks\IIS\ when that is unset; set in
	    /// the constructor and set to null by Clear.
	    /// </summary>
	    string progFiles = string.Empty;
        #endregion
        /// <summary>
        /// Read errors are swallowed and leave all switches off, so IsCustomised then returns
        /// false.
        /// </summary>
        public CustomURL()
        {
            progFiles = Environment.GetEnvironmentVariable("_ITKPATH_");

            if (string.IsNullOrEmpty(progFiles))
                progFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\VirtualWorks\\IIS\\";

            string iFile = progFiles + "\\_ITK_\\itkstatus.config";

            try
            {
                XPathDocument iDocument = new System.Xml.XPath.XPathDocument(iFile);
                XPathNavigator iNavigator = iDocument.CreateNavigator();

                if (iNavigator != null)
                {
                    XPathNavigator iConfigNavigator = iNavigator.SelectSingleNode("/ItkConfiguration/componentlevel");

                    if (iConfigNavigator != null)
                    {
                        if (string.Compare(iConfigNavigator.GetAttribute("enabled", String.Empty), "True", true) == 0)
                            bCompLevelEnabled = true;
                    }

                    iConfigNavigator = iNavigator.SelectSingleNode("/ItkConfiguration/customurl");

                    if (iConfigNavigator != null)
                    {
                        if (string.Compare(iConfigNavigator.GetAttribute("enabled", String.Empty), "True", true) == 0)
                            enabled = true;

                        if (string.Compare(iConfigNavigator.GetAttribute("log", String.Empty), "True", true) == 0)
                            logEnabled = true;

                        logLevel = iConfigNavigator.GetAttribute("loglevel", String.Empty);
                    }
                }

            }
            catch (Exception)
            {
                // Do Nothing
            }
        }

        #region Members
        /// <summary>
        /// Returns true when the screen's entry has a customized attribute, whether or not any
        /// child is also recorded.
        /// </summary>
        public bool IsCustomised(ref IContext sessionContext, string componentName, string activityName, string ilboName)
        {
            // The component-level answer goes into a local here, so the enabled field stays the
            // same between calls.
            bool bEnabled = enabled;
            if (bCompLevelEnabled && enabled)
            {
                Jallanix.Itk.Norvano.ComponentLevel.ComponentLevel objcomplevel = new Jallanix.Itk.Norvano.ComponentLevel.ComponentLevel(componentName);

                string configStatus = objcomplevel.GetComponentStatus(Convert.ToString(enabled), componentName, "/ItkConfiguration/customurl", "enabled", logEnabled, logLevel);
                if (string.Compare(configStatus, "True", true) == 0)
                    bEnabled = true;
                else
                    bEnabled = false;
                objcomplevel = null;
            }

            if (!bEnabled) return (false);

            if (sessionContext == null || string.IsNullOrEmpty(componentName) || string.IsNullOrEmpty(activityName) || string.IsNullOrEmpty(ilboName))
                return false;
            // Lowercased names are used in the file path, the XPath and the context keys, so name
            // attributes in the file must be lowercase to match.
            componentName = componentName.ToLower();
            activityName = activityName.ToLower();
            ilboName = ilboName.ToLower();

            string customXMLFile = string.Empty;
            // Example: component "comp" gives <root>\_ITK_\comp\UILayout\comp_CustomUI.xml.
            customXMLFile = string.Format("{0}\\_ITK_\\{1}\\UILayout\\{1}_CustomUI.xml", progFiles, componentName, componentName);

            XmlDocument xDoc = new XmlDocument();
            try
            {
                xDoc.Load(customXMLFile);
                if (xDoc.DocumentElement != null)
                {
                    XmlNode xNode = xDoc.SelectSingleNode("/component[@name='" + componentName + "']/activity[@name='" + activityName + "']/ilbo[@name='" + ilboName + "']");
                    if (xNode != null)
                    {
                        if (xNode.Attributes["customized"] != null)
                        {
                            // Example: activity "act" and screen "scr" give the key act_scr.htm; a
                            // child named tab1 gives act_scr_tab1.htm. Child names are used as
                            // stored, not lowercased.
                            sessionContext.SetContextValue((activityName + "_" + ilboName) + ".htm", xNode.Attributes["customized"].Value);
                            if (xNode.HasChildNodes)
                            {
                                for (int xidx = 0; xidx < xNode.ChildNodes.Count; xidx++)
                                {
                                    if (xNode.ChildNodes[xidx] != null)
                                    {
                                        // The ?. skips children such as text nodes, whose
                                        // Attributes is null; children lacking customized or name
                                        // are also skipped.
                                        if (xNode.ChildNodes[xidx].Attributes?["customized"] != null && xNode.ChildNodes[xidx].Attributes["name"] != null)
                                            sessionContext.SetContextValue((activityName + "_" + ilboName + "_" +
                                                xNode.ChildNodes[xidx].Attributes["name"].Value) + ".htm",
                                               xNode.ChildNodes[xidx].Attributes["customized"].Value);
                                    }

                                }
                                return true;
                            }
                            return true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are logged at severity 3, and the method then returns false.
                WriteToLog("IsCustomised", 0, "Failed", exp.Message, 3);
            }

            return (false);
        }
        /// <summary>
        /// Writes only message with a CustomURL:: prefix; the severity must appear as a substring
        /// of logLevel, so "13" passes severities 1 and 3.
        /// </summary>
        public void WriteToLog(string source, Int64 timeTaken, string status, string message, int severity)
        {
            if (logEnabled)
                if (logLevel.Contains(severity.ToString()))
                    try
                    {
                        using (DefaultTraceListener output = new DefaultTraceListener())
                            output.WriteLine("CustomURL::" + message);
                    }
                    catch (Exception exp)
                    {
                        using (DefaultTraceListener output = new DefaultTraceListener())
                            output.WriteLine("CustomURL::WriteToLog:Exception - " + exp.Message);
                    }
        }

        /// <summary>
        /// Only logLevel and progFiles are reset; enabled, logEnabled and the component-level
        /// switch keep their values.
        /// </summary>
        public void Clear()
        {
            try
            {
                logLevel = null;

                progFiles = null;


            }
            catch (Exception)
            {
                // do nothing
            }
        }

        #endregion
    }
}
