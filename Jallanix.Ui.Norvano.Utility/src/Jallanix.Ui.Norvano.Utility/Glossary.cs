/*
 * Serves glossary XML fragments for a screen, keyed by component, activity, ilbo name, tab and
 * language, and caches each result for the life of the instance. The constructor reads the
 * glossary and componentlevel switches from itkstatus.config under the _ITKPATH_ root. On each
 * call, GetGlossaryContent decides whether the feature is on, optionally asking ComponentLevel for
 * a per-component answer. It then builds the file name, loads the file once and keeps the ilbo
 * element's XML or an empty string. Clear empties the cache and the log level, which also silences
 * WriteToLog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Collections;

namespace Jallanix.Ui.Norvano.Utility
{
    public class Glossary
    {
        /// <summary>
        /// Maps a key to outer XML text. An entry is written as empty before its file is read, so a
        /// failed or missing file is cached as empty and not retried until Clear.
        /// </summary>
        private Hashtable glossaryContent = new Hashtable();
        private bool enabled = false;
        private bool logEnabled = false;
        private bool bCompLevelEnabled = false;
        /// <summary>
        /// Digits of the severities to log, as read from the glossary element; empty means nothing
        /// is logged.
        /// </summary>
        private string logLevel = string.Empty;
        /// <summary>
        /// Root for the status file and all glossary files, and the bound IsInsideFolder enforces.
        /// </summary>
        private string progFilesPath = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public Glossary()
        {
            //Get Env Variable
            progFilesPath = System.Environment.GetEnvironmentVariable("_ITKPATH_");
            // Used when _ITKPATH_ is unset or empty.
            if (string.IsNullOrEmpty(progFilesPath))
                progFilesPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\VirtualWorks\IIS\";

            string itkConfigFilePath = "";
            itkConfigFilePath = progFilesPath + @"\_ITK_\itkstatus.config";
            // Any failure reading the status file is swallowed, leaving enabled false, so every
            // GetGlossaryContent call returns an empty string.
            try
            {
                XPathDocument xDoc = new XPathDocument(itkConfigFilePath);
                XPathNavigator XNav = xDoc.CreateNavigator();
                if (XNav != null)
                {
                    XPathNavigator ItkStatus = XNav.SelectSingleNode("/ItkConfiguration");

                    if (ItkStatus != null)
                    {
                        XPathNavigator glossaryStatus = ItkStatus.SelectSingleNode("glossary");

                        // check if component status is enabled
                        if (glossaryStatus != null)
                        {
                            // Case-insensitive, so "true" also enables it; a missing attribute
                            // reads as empty and leaves the flag false.
                            if (string.Compare(glossaryStatus.GetAttribute("enabled", string.Empty), "True", true) == 0)
                                enabled = true;
                            if (string.Compare(glossaryStatus.GetAttribute("log", string.Empty), "True", true) == 0)
                                logEnabled = true;
                            logLevel = glossaryStatus.GetAttribute("loglevel", string.Empty);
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
            catch (Exception exp) { }
        }

        /// <summary>
        /// Returns the cached or freshly loaded ilbo XML. It returns an empty string when the
        /// feature is off, when component, activity or ilbo name is empty, or when the file or node
        /// is missing.
        /// </summary>
        public string GetGlossaryContent(string componentName, string activityName, string ilboName, string tabName, string langId, string reserved)
        {
            WriteToLog("Web:Glossary", 0, "Information", "GetGlossaryContent::Processing...", 0);

            // Starts from the global flag. The per-component check runs only when both the
            // glossary and componentlevel flags are on, and its answer, compared
            // case-insensitively with True, replaces the flag.
            bool bEnabled = enabled;
            if (bCompLevelEnabled == true && enabled == true)
            {
                Jallanix.Itk.Norvano.ComponentLevel.ComponentLevel objcompLevel = new Jallanix.Itk.Norvano.ComponentLevel.ComponentLevel(componentName);

                // The global flag is passed as text, together with the XPath and attribute of the
                // glossary switch and the logging settings.
                string sCompStatus = objcompLevel.GetComponentStatus(Convert.ToString(enabled), componentName, "/ItkConfiguration/glossary", "enabled", logEnabled, logLevel);

                if (string.Compare(sCompStatus, "True", true) == 0)
                    bEnabled = true;
                else
                    bEnabled = false;

                objcompLevel = null;
            }


            if (bEnabled)
            {
                // Component SAL, activity ORD, ilbo Main, no tab and language 2 give
                // SAL_ORD_main__2. Ilbo and tab are lower-cased for the key only, and file names
                // below keep their case. ilboName must not be null, since ToLower runs before the
                // empty check.
                string glossaryKey = string.Format("{0}_{1}_{2}_{3}_{4}", componentName, activityName, ilboName.ToLower(), (tabName ?? string.Empty).ToLower(), langId);
                WriteToLog("Web:Glossary", 0, "Information", "GetGlossaryContent::Enabled", 0);
                if (glossaryContent.ContainsKey(glossaryKey))
                {
                    return glossaryContent[glossaryKey].ToString();
                }
                else
                {
                    // Placeholder that both marks the key as tried and becomes the answer if
                    // anything below fails.
                    glossaryContent[glossaryKey] = string.Empty;
                    // If any of these three is empty, the placeholder stays and an empty string is
                    // returned.
                    if (!string.IsNullOrEmpty(componentName) && !string.IsNullOrEmpty(activityName) && !string.IsNullOrEmpty(ilboName))
                    {
                        string glossaryFilePath = string.Empty;
                        if (string.IsNullOrEmpty(tabName))
                        {
                            // Language 1 or none uses the plain name, such as
                            // ORD_Main_glossary.xml; any other id adds a suffix, such as
                            // ORD_Main_glossary_2.xml.
                            if (string.IsNullOrEmpty(langId) || string.Compare(langId, "1") == 0)
                            {
                                glossaryFilePath = string.Format(@"{0}\_ITK_\{1}\Glossary\{2}_{3}_glossary.xml", progFilesPath, componentName, activityName, ilboName);
                            }
                            else
                            {
                                glossaryFilePath = string.Format(@"{0}\_ITK_\{1}\Glossary\{2}_{3}_glossary_{4}.xml", progFilesPath, componentName, activityName, ilboName, langId);
                            }
                        }
                        else
                        {
                            // With a tab, its name goes before the suffix, such as
                            // ORD_Main_General_glossary.xml or ORD_Main_General_glossary_2.xml.
                            if (string.IsNullOrEmpty(langId) || string.Compare(langId, "1") == 0)
                            {
                                glossaryFilePath = string.Format(@"{0}\_ITK_\{1}\Glossary\{2}_{3}_{4}_glossary.xml", progFilesPath, componentName, activityName, ilboName, tabName);
                            }
                            else
                            {
                                glossaryFilePath = string.Format(@"{0}\_ITK_\{1}\Glossary\{2}_{3}_{4}_glossary_{5}.xml", progFilesPath, componentName, activityName, ilboName, tabName, langId);
                            }
                        }

                        WriteToLog("Web:Glossary", 0, "Information", "GetGlossaryContent::Reading glossary data from the xml file - " + glossaryFilePath, 0);
                        XmlDocument glossaryDoc = new XmlDocument();
                        try
                        {
                            // A path that resolves outside the root is logged at severity 3 by the
                            // catch below, and the entry stays empty.
                            if (!IsInsideFolder(glossaryFilePath, progFilesPath))
                                throw new ArgumentException("Glossary file path is outside the configuration folder");
                            glossaryDoc.Load(glossaryFilePath);
                            WriteToLog("Web:Glossary", 0, "Succeeded", "GetGlossaryContent::Glossary data loaded", 0);
                            if (glossaryDoc.DocumentElement != null)
                            {
                                // Keeps only the first ilbo element on this fixed path, as outer
                                // XML including its own tag.
                                XmlNode glossaryNode = glossaryDoc.SelectSingleNode("/config/activities/activity/ilbos/ilbo");
                                if (glossaryNode != null)
                                {
                                    glossaryContent[glossaryKey] = glossaryNode.OuterXml;
                                    WriteToLog("Web:Glossary", 0, "Succeeded", "GetGlossaryContent::Glossary data populated", 0);
                                }
                                else
                                {
                                    WriteToLog("Web:Glossary", 0, "Failed", "GetGlossaryContent::Glossary node not available", 2);
                                }
                            }
                            else
                            {
                                WriteToLog("Web:Glossary", 0, "Failed", "GetGlossaryContent::Glossary data not available", 2);
                            }
                        }
                        catch (Exception exp)
                        {
                            WriteToLog("Web:Glossary", 0, "Failed", "GetGlossaryContent::Error - " + exp.Message, 3);
                        }
                    }
                    // Returns whatever the key now holds: the XML on success, otherwise the empty
                    // placeholder.
                    return glossaryContent[glossaryKey].ToString();
                }
            }
            else
            {
                // Disabled calls cache nothing, so a later enabled state is not masked.
                WriteToLog("Web:Glossary", 0, "Information", "GetGlossaryContent::Disabled", 0);
                WriteToLog("Web:Glossary", 0, "Succeeded", "GetGlossaryContent::Returning data to the client", 0);
                return string.Empty;
            }
        }

        /// <summary>
        /// Full paths are compared case-insensitively by prefix, with a trailing separator on the
        /// base so a sibling folder sharing a name prefix does not match.
        /// </summary>
        private static bool IsInsideFolder(string filePath, string baseFolder)
        {
            string basePath = Path.GetFullPath(baseFolder + @"\");
            return Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Writes only message, prefixed Glossary::, and only when log is on and loglevel contains
        /// the severity's digits as a substring.
        /// </summary>
        public void WriteToLog(string source, long timeTaken, string status, string message, int severity)
        {
            if (logEnabled == true)
            {
                if (logLevel.Contains(severity.ToString()))
                {
                    try
                    {
                        using (DefaultTraceListener output = new DefaultTraceListener())
                        {                            
                            output.WriteLine("Glossary::" + message);
                        }
                    }
                    catch (Exception exp)
                    {
                        using (DefaultTraceListener output = new DefaultTraceListener())
                        {                           
                            output.WriteLine("Glossary::WriteToLog:Exception - " + exp.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clear
        /// </summary>
        public void Clear()
        {
            try
            {
                // An empty logLevel contains no severity digit, so logging stays off after Clear
                // even if the log flag is on.
                logLevel = string.Empty;
                glossaryContent.Clear();
            }
            catch (Exception exp) { }
        }
    }
}
