using System;
using System.Diagnostics;
using System.Xml.XPath;

namespace Jallanix.Itk.Norvano.ComponentLevel
{
    /// <summary>
    /// Component level ITK switches: a component's own itkstatus.config, written by the ItkStatus tool with -componentname.
    /// </summary>
    public class ComponentLevel
    {
        private string progFilesPath = string.Empty;
        private string componentConfig = string.Empty;
        private bool logEnabled = false;
        private string logLevel = string.Empty;

        public ComponentLevel(string componentName)
        {
            progFilesPath = Environment.GetEnvironmentVariable("_ITKPATH_");
            if (string.IsNullOrEmpty(progFilesPath))
                progFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\VirtualWorks\\IIS\\";
            // The name is lowercased and used twice: component "Abc" gives
            // {P}\_ITK_\abc\abc_itkstatus.config. A null name throws here.
            componentConfig = string.Format(@"{0}\_ITK_\{1}\{1}_itkstatus.config", progFilesPath, componentName.ToLower());
        }

        /// <summary>
        /// Returns the component's own value of the switch (the attribute of the node at xpath), or the current value when the component file says nothing.
        /// </summary>
        public string GetComponentStatus(string currentValue, string componentName, string xpath, string attributeName, bool logEnabled, string logLevel)
        {
            // The caller's log settings replace this instance's settings on every call, and
            // WriteToLog uses the last ones given.
            this.logEnabled = logEnabled;
            this.logLevel = logLevel ?? string.Empty;
            try
            {
                XPathDocument componentDoc = new XPathDocument(componentConfig);
                XPathNavigator switchNavigator = componentDoc.CreateNavigator().SelectSingleNode(xpath);
                if (switchNavigator != null)
                {
                    string status = switchNavigator.GetAttribute(attributeName, string.Empty);
                    // An empty or missing attribute counts as unset, so the caller's value stands.
                    if (!string.IsNullOrEmpty(status))
                    {
                        WriteToLog("GetComponentStatus:" + componentName + " " + xpath + "/@" + attributeName + " = " + status, 0);
                        return status;
                    }
                }
                WriteToLog("GetComponentStatus:" + componentName + " has no " + xpath + "/@" + attributeName, 2);
            }
            catch (Exception ex)
            {
                WriteToLog("GetComponentStatus:Component file not loaded - " + ex.Message, 2);
            }
            // A missing file, a missing node or an unreadable file all return currentValue
            // unchanged.
            return currentValue;
        }

        /// <summary>
        /// To log the component level data
        /// </summary>
        public void WriteToLog(string message, int severity)
        {
            // Unlike the callers' loggers, a failure while writing here is not caught.
            if (logEnabled && logLevel.Contains(severity.ToString()))
            {
                using (DefaultTraceListener listner = new DefaultTraceListener())
                {
                    listner.WriteLine("ComponentLevel::" + message);
                }
            }
        }
    }
}
