/*
 * Loads a screen's XML file from under an installation folder and returns the markup inside its
 * root element. The constructor fixes the base folder once. GetCvsContent builds a path from the
 * component, activity, screen and optional tab names, checks with IsWithinFolder that the path
 * resolves under that base, then loads the file. Errors go to WriteToLog, so a failed lookup only
 * shows up as an empty string.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
namespace Jallanix.Ui.Norvano.Utility
{
    public class Cvs
    {
        private bool enabled = true;
        private bool logEnabled = true;
        private string logLevel = string.Empty;
        private string progFilesPath = string.Empty;


        #region Public Methods......

        /// <summary>
        /// The _ITKPATH_ variable is used when it is set and non-empty; otherwise a fixed Program
        /// Files subfolder is used, so the field is not null after construction.
        /// </summary>
        public Cvs()
        {
            //Get the installation path of VWWeb
            progFilesPath = Environment.GetEnvironmentVariable("_ITKPATH_");

            //Try getting the local installation directory
            if (string.IsNullOrEmpty(progFilesPath))
                progFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\VirtualWorks\\IIS\\";
            
           
        }

        /// <summary>
        /// Returns an empty string when the component, activity or screen name is null or empty,
        /// when the check or load fails, or when the document has no root element.
        /// </summary>
        public string GetCvsContent(string componentName, string activityName, string ilboName, string tabName,
                                    string reserved)
        {
            if (enabled)
            {
               
                if (!string.IsNullOrEmpty(componentName) && !string.IsNullOrEmpty(activityName) &&
                    !string.IsNullOrEmpty(ilboName))
                {
                    string actualFilePath = string.Empty;

                    // An empty tab name drops the tab part. With base C:\App and names sales, ord,
                    // main the path is C:\App\sales\ord_main_Cvs.xml; with tab t1 it is
                    // C:\App\sales\ord_main_t1_Cvs.xml.
                    if (string.IsNullOrEmpty(tabName))
                        actualFilePath = string.Format("{0}\\{1}\\{2}_{3}_Cvs.xml", progFilesPath, componentName,
                                                       activityName, ilboName);
                    else
                        actualFilePath = string.Format("{0}\\{1}\\{2}_{3}_{4}_Cvs.xml", progFilesPath, componentName,
                                                       activityName, ilboName, tabName);
                    
                    //Log message
                    WriteToLog("Web:Cvs", 0, "Information", "GetCvsContent::Reading Cvs data from the xml file - " + actualFilePath, 0);

                    XmlDocument cvsDocument = new XmlDocument();
                    // With no resolver, Load does not fetch the external DTDs or entities that the
                    // file refers to.
                    cvsDocument.XmlResolver = null;

                    try
                    {
                        // The check is inside the try. A path that leaves the base, or an empty
                        // base after Clear, is logged and gives an empty result without reaching
                        // Load.
                        if (!IsWithinFolder(progFilesPath, actualFilePath))
                            throw new ArgumentException("Cvs file path is outside the installation folder.");

                        cvsDocument.Load(actualFilePath);

                        //Log message
                        WriteToLog("Web:Cvs", 0, "Succeeded", "GetCvsContent::Cvs data loaded", 0);

                        if (cvsDocument.DocumentElement != null)
                        {
                            // InnerXml leaves out the root tag itself: for <cvs><a/></cvs> the
                            // result is <a/>.
                            return cvsDocument.DocumentElement.InnerXml;
                        }
                    }
                    catch (Exception ex)
                    {
                        //Log message
                        WriteToLog("Web:Cvs", 0, "Failed", "GetCvsContent::Error - " + ex.Message, 3);
                    }
                }

                return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }
       
        /// <summary>
        /// Writes the message with a Cvs:: prefix through a short-lived DefaultTraceListener. If
        /// that write throws, a second listener records the exception text.
        /// </summary>
        public void WriteToLog(string source, long timeTaken, string status, string message, int severity)
        {
            if (logEnabled)
            {
                    try
                    {
                        using (DefaultTraceListener defaultTraceListener = new DefaultTraceListener())
                        {
                            defaultTraceListener.WriteLine("Cvs:: " + message);
                        }
                    }
                    catch (Exception ex)
                    {
                        using (DefaultTraceListener defaultTraceListener = new DefaultTraceListener())
                        {
                            defaultTraceListener.WriteLine("Cvs::WriteToLog:Exception - " + ex.Message);
                        }
                    }
                
            }
        }

        /// <summary>
        /// After the base is emptied, each later GetCvsContent call with valid names ends in the
        /// logged failure path.
        /// </summary>
        public void Clear()
        {
            try
            {
                logLevel = string.Empty;
                progFilesPath = string.Empty;
                
			}
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Both paths are made absolute, which collapses .. segments. The base gets exactly one
        /// trailing separator, so C:\App and C:\App\ match alike and C:\AppOld\x.xml does not count
        /// as inside C:\App. The prefix test ignores case.
        /// </summary>
        private static bool IsWithinFolder(string baseFolder, string filePath)
        {
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
	}
}
