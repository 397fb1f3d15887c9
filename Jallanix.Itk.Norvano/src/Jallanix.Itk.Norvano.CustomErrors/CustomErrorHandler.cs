/*
 * Looks up a component's custom error message by id in per-component XML error files, gated by
 * switches read from an itkstatus.config file. The constructor resolves the base folder and loads
 * the global enabled, log and loglevel settings and the component-level switch into fields.
 * GetCustomError combines those with a per-component status check, picks a language-specific file,
 * and returns the matching message element's markup or an empty string. Every step reports through
 * WriteToLog, which writes only when logging is on and the severity appears in the loglevel text.
 */
using System;
using System.Xml.XPath;
using System.Diagnostics;
using System.Xml;

namespace Jallanix.Itk.Norvano.CustomErrors
{
    public class CustomErrorHandler : IDisposable
    {
        /// <summary>
        /// These settings keep their off or empty defaults whenever the config file cannot be read,
        /// because the constructor discards every exception.
        /// </summary>
        private bool enabled = false;
        private bool logEnabled = false;
        private bool bCompLevelEnabled = false;
        private string logLevel = string.Empty;
        private string progFilesPath = string.Empty;

        public CustomErrorHandler()
        {
            // The _ITKPATH_ environment variable overrides the folder; only when it is unset or
            // empty is the Program Files fallback used.
            progFilesPath = Environment.GetEnvironmentVariable("_ITKPATH_");
            if (string.IsNullOrEmpty(progFilesPath))
                progFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\VirtualWorks\\IIS\\";
            string strItkConfig = string.Format(@"{0}\_ITK_\itkstatus.config", progFilesPath);
            // Any failure to open or parse the config leaves all switches off, so the handler
            // stays silently disabled and never logs.
            try
            {
                XPathDocument itkConfig = new XPathDocument(strItkConfig);
                XPathNavigator itkConfigNavigator = itkConfig.CreateNavigator();
                if (itkConfigNavigator != null)
                {
                    XPathNavigator errorNavigator = itkConfigNavigator.SelectSingleNode(@"/ItkConfiguration/error");
                    if (errorNavigator != null)
                    {
                        // The comparison ignores case, so "true" or "TRUE" enable it; a missing
                        // attribute yields an empty string and leaves it false.
                        if (string.Compare("True", errorNavigator.GetAttribute("enabled", string.Empty), true) == 0)
                            enabled = true;

                        if (string.Compare("True", errorNavigator.GetAttribute("log", string.Empty), true) == 0)
                            logEnabled = true;

                        // Kept as raw text; WriteToLog checks whether it contains the severity
                        // digit rather than parsing a number.
                        logLevel = errorNavigator.GetAttribute("loglevel", string.Empty);
                    }
                    XPathNavigator componentNavigator = itkConfigNavigator.SelectSingleNode(@"/ItkConfiguration/componentlevel");
                    if (componentNavigator != null)
                    {
                        if (string.Compare("True", componentNavigator.GetAttribute("enabled", string.Empty), true) == 0)
                            bCompLevelEnabled = true;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Retrieve the custom error message for the given error id from the component's error file.
        /// </summary>
        public string GetCustomError(string componentName, string serviceName, string errorId, string langId, object reserved)
        {
            string errorMessage = string.Empty;
            // Starts from the global switch; the component-level check runs only when both
            // switches are on, so it can only keep lookups enabled or turn them off.
            bool bEnabled = enabled;
            if (bCompLevelEnabled && enabled)
            {
                ComponentLevel.ComponentLevel compLevel = new ComponentLevel.ComponentLevel(componentName);
                // Any status other than "True", compared without case, disables the lookup for
                // this component.
                string status = compLevel.GetComponentStatus(Convert.ToString(enabled), componentName, "/ItkConfiguration/error", "enabled", logEnabled, logLevel);
                if (string.Compare("True", status, true) == 0)
                    bEnabled = true;
                else
                    bEnabled = false;
                compLevel = null;
            }
            WriteToLog("Application:CustomErrorHandler", 0, "Information", "GetCustomError:Processing", 0);
            if (bEnabled)
            {
                WriteToLog("Application:CustomErrorHandler", 0, "Information", "GetCustomError:Enabled", 0);

                try
                {
                    // A null or empty component name or error id skips the lookup and returns an
                    // empty string, with no log line giving the reason.
                    if (!(string.IsNullOrEmpty(componentName) || string.IsNullOrEmpty(errorId)))
                    {
                        WriteToLog("Application:CustomErrorHandler", 0, "Information", "GetCustomError:Service: " + serviceName, 0);
                        string errorXmlFile = string.Empty;
                        // Language "1", null or empty selects the default file; otherwise the id
                        // becomes a suffix, e.g. component "Abc" with langId "2" loads
                        // Abc\Errors\Abc_ErrorMsg_2.xml under the _ITK_ folder.
                        if (string.Compare("1", langId) == 0 || string.IsNullOrEmpty(langId))
                        {
                            errorXmlFile = string.Format(@"{0}\_ITK_\{1}\Errors\{2}_ErrorMsg.xml", progFilesPath, componentName, componentName);
                        }
                        else
                        {
                            errorXmlFile = string.Format(@"{0}\_ITK_\{1}\Errors\{2}_ErrorMsg_{3}.xml", progFilesPath, componentName, componentName, langId);
                        }
                        WriteToLog("Application:CustomErrorHandler", 0, "Information", "GetCustomError:Loading error file - " + errorXmlFile, 0);
                        XmlDocument errorXmlDoc = new XmlDocument();
                        // A missing or malformed file throws here and is handled by the catch
                        // below at severity 3.
                        errorXmlDoc.Load(errorXmlFile);
                        if (errorXmlDoc.DocumentElement != null)
                        {
                            WriteToLog("Application:CustomErrorHandler", 0, "Succeeded", "GetCustomError:Error file loaded", 0);
                            XmlNode errorNode = null;
                            // The first message whose id attribute matches exactly, with case,
                            // wins; later entries with the same id are ignored.
                            foreach (XmlNode messageNode in errorXmlDoc.SelectNodes("/messages/message"))
                            {
                                XmlAttribute idAttribute = messageNode.Attributes != null ? messageNode.Attributes["id"] : null;
                                if (idAttribute != null && idAttribute.Value == errorId)
                                {
                                    errorNode = messageNode;
                                    break;
                                }
                            }
                            if (errorNode != null)
                            {
                                WriteToLog("Application:CustomErrorHandler", 0, "Succeeded", "GetCustomError:Description found for id: " + errorId, 0);
                                // OuterXml returns the whole element, tags and attributes
                                // included, not only its text.
                                errorMessage = errorNode.OuterXml;
                            }
                            else
                            {
                                WriteToLog("Application:CustomErrorHandler", 0, "Failed", "GetCustomError:Description not available for the error id: " + errorId + " of the servive: " + serviceName, 2);
                            }
                        }
                        else
                        {
                            WriteToLog("Application:CustomErrorHandler", 0, "Failed", "GetCustomError:Error file not found", 2);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and the method still returns an empty string instead
                    // of rethrowing.
                    WriteToLog("Application:CustomErrorHandler", 0, "Failed", "GetCustomError:Error - " + ex.Message, 3);
                }
            }
            else
            {
                WriteToLog("Application:CustomErrorHandler", 0, "Information", "GetCustomError:Disabled", 0);
            }
            WriteToLog("Application:CustomErrorHandler", 0, "Succeeded", "GetCustomError:End of process", 0);
            return errorMessage;
        }
        /// <summary>
        /// To log the error data
        /// </summary>
        public void WriteToLog(string source, long timeTaken, string status, string message, int severity)
        {
            if (logEnabled)
            {
                // Example: loglevel "023" writes severities 0, 2 and 3 and drops 1; because this
                // is a substring test, "12" would admit 1, 2 and 12.
                if (logLevel.Contains(severity.ToString()))
                {
                    try
                    {
                        // A fresh listener is created per message, so nothing is kept open between
                        // calls.
                        using (DefaultTraceListener listner = new DefaultTraceListener())
                        {
                            listner.WriteLine("CustomError::" + message);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while writing is reported through another new listener and is
                        // not rethrown to the caller.
                        using (DefaultTraceListener listner = new DefaultTraceListener())
                        {
                            listner.WriteLine("CustomError::WriteToLog:Exception - " + ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nulls the folder and level fields that GetCustomError and WriteToLog read, so call it
        /// only after the last lookup.
        /// </summary>
        public void Clear()
        {
            logLevel = null;
            progFilesPath = null;
        }

        /// <summary>
        /// Holds nothing to release; Clear is the only reset of state.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
