/*
 * Loads code-to-caption lists for list controls from per-screen enum XML files under the _ITKPATH_
 * root and caches each list per instance. GetEnumValues builds a key from screen, language,
 * control and view, and returns a cached table when present. Otherwise it reads the file, collects
 * the option entries of the matching view and stores the result. Clear drops the cache and the
 * root path; after it, every GetEnumValues call returns null.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Collections;

namespace Jallanix.Ui.Norvano.Utility
{
    public class ItkControls
    {
        /// <summary>
        /// Maps a list key to a Hashtable of code to caption; a file without the requested view
        /// still caches an empty table.
        /// </summary>
        private Hashtable ListHashTable = null;
        private string programFilesPath = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public ItkControls()
        {
            // Falls back to a Program Files folder when _ITKPATH_ is unset or empty.
            programFilesPath = System.Environment.GetEnvironmentVariable("_ITKPATH_");
            if (string.IsNullOrEmpty(programFilesPath))
                programFilesPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\VirtualWorks\IIS\";
            this.ListHashTable = new Hashtable();
        }
        public Hashtable GetEnumValues(string componentName, string activityName, string ilboName, string tabName, string langId, string controlName, string viewName, string hiddenView, string reserved)
        {
            try
            {
                // componentName may be empty; only the activity, ilbo and control names are
                // required.
                if (string.IsNullOrEmpty(activityName) || string.IsNullOrEmpty(ilboName) || string.IsNullOrEmpty(controlName))
                {
                    return null;
                }
                // Control and view names are lower-cased before both the key and the XPath, so
                // control element names and vname values in the file must be lower case to match.
                controlName = controlName.ToLower();
                if (string.IsNullOrEmpty(viewName))
                    viewName = controlName;
                viewName = viewName.ToLower();
                // SAL, ORD, Main, language 2 and control status with no view give
                // SAL_ORD_Main_2_statusstatus; control and view are joined with no separator.
                string listKey = string.Format("{0}_{1}_{2}_{3}_{4}{5}", componentName, activityName, ilboName, langId, controlName, viewName);
                if (this.ListHashTable.ContainsKey(listKey))
                {
                    return (Hashtable)this.ListHashTable[listKey];
                }
                else
                {
                    string enumFilePathForDlink = @"{0}\_ITK_\{1}\DLink\{2}_{3}_enum";
                    enumFilePathForDlink = string.Format(enumFilePathForDlink, programFilesPath, componentName, activityName, ilboName);
                    // Language 1 (compared case-insensitively) or none gives ORD_Main_enum.xml;
                    // any other id gives ORD_Main_enum_2.xml.
                    if (string.IsNullOrEmpty(langId) || string.Compare(langId, "1", true) == 0)
                    {
                        enumFilePathForDlink = enumFilePathForDlink + ".xml";
                    }
                    else
                    {
                        enumFilePathForDlink = enumFilePathForDlink + "_" + langId + ".xml";
                    }
                    // A path outside the root returns null without logging or caching.
                    if (!IsInsideFolder(enumFilePathForDlink, programFilesPath))
                    {
                        return null;
                    }
                    WriteToLog("Web:ItkEnumControls", 0L, "Information", "Opening file : " + enumFilePathForDlink, 0);
                    XmlDocument enumDocForDlink = new XmlDocument();
                    // A missing or malformed file throws into the catch and returns null. Nothing
                    // is cached, so the next call tries the file again.
                    enumDocForDlink.Load(enumFilePathForDlink);
                    if (enumDocForDlink.DocumentElement != null)
                    {
                        Hashtable controlValueListHashTable = new Hashtable();
                        //Control Values from grid
                        string configPath = "/config/controls/" + controlName + "/view[@vname='" + viewName + "']";
                        // Options are the children of the view element whose vname matches, under
                        // the control's element.
                        XmlNode node = enumDocForDlink.SelectSingleNode(configPath);
                        WriteToLog("Web:ItkEnumControls", 0L, "Succeeded", "Enum configuration loaded fro the key " + listKey, 0);

                        if (node != null)
                        {
                            for (int i = 0; i < node.ChildNodes.Count; i++)
                            {
                                // Children lacking code or caption are skipped, including text and
                                // comment nodes, whose Attributes is null.
                                if (node.ChildNodes[i].Attributes?["code"] != null && node.ChildNodes[i].Attributes["caption"] != null)
                                {
                                    // Hashtable.Add throws on a repeated code, which sends the
                                    // whole call to the catch, so no table is returned or cached
                                    // for that key.
                                    controlValueListHashTable.Add(node.ChildNodes[i].Attributes["code"].Value, node.ChildNodes[i].Attributes["caption"].Value);
                                    if (node.ChildNodes[i].Attributes["default"] != null)
                                    {
                                        // An option with default="y" in any case also stores its
                                        // caption under the reserved key ITK_DEFAULT_SYSTEM_USE;
                                        // if several options are defaults, the last one wins.
                                        if (string.Compare(node.ChildNodes[i].Attributes["default"].Value, "y", true) == 0)
                                            controlValueListHashTable["ITK_DEFAULT_SYSTEM_USE"] = node.ChildNodes[i].Attributes["caption"].Value;
                                    }
                                }
                            }
                        }

                        ListHashTable[listKey] = controlValueListHashTable;
                        return controlValueListHashTable;
                    }

                }
            }
            catch (Exception ex)
            {
                WriteToLog("Web:ItkEnumControls", 0L, "Failed", "GetEnumValues::Error - " + ex.Message, 3);
            }

            return null;
        }
        private static bool IsInsideFolder(string filePath, string baseFolder)
        {
            string basePath = Path.GetFullPath(baseFolder + @"\");
            return Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        public void Clear()
        {
            programFilesPath = null;
            if (ListHashTable != null)
            {
                ListHashTable.Clear();
                ListHashTable = null;
            }
        }
        /// <summary>
        /// Unlike the loggers in the other classes, this one has no enabled or level check, so
        /// every message is written with the prefix "Enum Contriol:: ".
        /// </summary>
        private void WriteToLog(string source, long timeTaken, string status, string message, int severity)
        {
            try
            {
                using (DefaultTraceListener output = new DefaultTraceListener())
                {
                    output.WriteLine("Enum Contriol:: " + message);
                }
            }
            catch (Exception exp)
            {
                using (DefaultTraceListener output = new DefaultTraceListener())
                {
                    output.WriteLine("ItkControls::WriteToLog:Exception - " + exp.Message);
                }
            }
        }
    }
}
