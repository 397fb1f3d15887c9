using System;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;

namespace Jallanix.Itk.Norvano.Callout
{
    // Application callouts of a screen: two flags, "y" or "n" each: the action extension (the screen then loads the
    // customer's assembly {activity}_, type {activity}_.{ilbo}, an IIlboCallOut), then the client extension.
    //
    // Switch: /ItkConfiguration/callout of {P}\_ITK_\itkstatus.config (log, loglevel), whose child web (layer 0) or
    // app (any other layer) holds the mode, as ItkUtility writes it: 2 Off, "nn" without reading the file below;
    // 1 On, "yy" for every screen without reading it; 0 (any other value) per screen from it. No callout node: "nn".
    // When componentlevel is enabled and the mode is not Off, the component's own file may give the layer another mode.
    //
    // Per screen flags, one file per activity: {P}\_ITK_\{component}\Callout\{activity}_callout.xml
    //   <callout>
    //     <ilbo name="amplanmntacplnaddtsk" action="y" client="n"/>
    //   </callout>
    // A screen the file does not list, or no file, gives "nn".
    public class ApplicationCallOut : IDisposable
    {
        /// <summary>
        /// Both modes start at "2" (Off), so a missing or unreadable itkstatus.config, or a missing
        /// web or app child, leaves callouts off for that layer. A present child without a mode
        /// attribute reads as "", which counts as per-screen.
        /// </summary>
        private string webMode = "2";
        private string appMode = "2";
        private bool logEnabled = false;
        private bool bCompLevelEnabled = false;
        private string logLevel = string.Empty;
        private string progFilesPath = string.Empty;

        public ApplicationCallOut()
        {
            // _ITKPATH_ overrides the install root. If it is unset or empty, the root falls back
            // to Program Files\VirtualWorks\IIS\.
            progFilesPath = Environment.GetEnvironmentVariable("_ITKPATH_");
            if (string.IsNullOrEmpty(progFilesPath))
                progFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\VirtualWorks\\IIS\\";
            string strItkConfig = string.Format(@"{0}\_ITK_\itkstatus.config", progFilesPath);
            // Any failure reading the file keeps the defaults: both modes Off, logging off,
            // component level off. Nothing is thrown from the constructor.
            try
            {
                XPathDocument itkConfig = new XPathDocument(strItkConfig);
                XPathNavigator itkConfigNavigator = itkConfig.CreateNavigator();
                if (itkConfigNavigator != null)
                {
                    XPathNavigator calloutNavigator = itkConfigNavigator.SelectSingleNode(@"/ItkConfiguration/callout");
                    if (calloutNavigator != null)
                    {
                        XPathNavigator webNavigator = calloutNavigator.SelectSingleNode("web");
                        if (webNavigator != null)
                            webMode = webNavigator.GetAttribute("mode", string.Empty);

                        XPathNavigator appNavigator = calloutNavigator.SelectSingleNode("app");
                        if (appNavigator != null)
                            appMode = appNavigator.GetAttribute("mode", string.Empty);

                        // Logging is on only for "True" in any case. A missing attribute or any
                        // other value keeps it off.
                        if (string.Compare("True", calloutNavigator.GetAttribute("log", string.Empty), true) == 0)
                            logEnabled = true;

                        // The level is matched as text against the severity digit, so "02" logs
                        // severities 0 and 2 and an empty level logs nothing.
                        logLevel = calloutNavigator.GetAttribute("loglevel", string.Empty);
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
        /// The callout flags of the screen: action extension then client extension, "y" or "n" each.
        /// </summary>
        public string GetApplicationCallOut(string componentName, string activityName, string tabName, string ilboName, int layer, object reserved = null)
        {
            string flags = "nn";
            // Layer 0 is web. Every other value, negative ones included, is app.
            string layerName = layer == 0 ? "web" : "app";
            string mode = layer == 0 ? webMode : appMode;
            // The component file is read only when the global mode is not Off, so a component
            // cannot turn on a layer that is switched off globally.
            if (bCompLevelEnabled && mode != "2")
            {
                ComponentLevel.ComponentLevel compLevel = new ComponentLevel.ComponentLevel(componentName);
                mode = compLevel.GetComponentStatus(mode, componentName, "/ItkConfiguration/callout/" + layerName, "mode", logEnabled, logLevel);
                compLevel = null;
            }
            WriteToLog("ApplicationCallOut", 0, "Information", "GetApplicationCallOut:" + activityName + "/" + ilboName + " " + layerName + " mode " + mode, 0);
            if (mode == "1")
            {
                flags = "yy";
            }
            else if (mode != "2")
            {
                // Unlike the component config path, the component name is not lowercased here.
                string calloutFile = string.Format(@"{0}\_ITK_\{1}\Callout\{2}_callout.xml", progFilesPath, componentName, activityName);
                try
                {
                    XmlDocument calloutDoc = new XmlDocument();
                    calloutDoc.Load(calloutFile);
                    // The first ilbo with this name wins, and the name is compared exactly, case
                    // included.
                    XmlElement ilboNode = (XmlElement)calloutDoc.SelectSingleNode("/callout/ilbo[@name='" + ilboName + "']");
                    if (ilboNode != null)
                    {
                        // Each flag is "y" only for a case-insensitive "y". A missing attribute or
                        // any other value gives "n", so action="Y" client="yes" gives "yn".
                        flags = (string.Compare(ilboNode.GetAttribute("action"), "y", true) == 0 ? "y" : "n")
                            + (string.Compare(ilboNode.GetAttribute("client"), "y", true) == 0 ? "y" : "n");
                    }
                    else
                    {
                        WriteToLog("ApplicationCallOut", 0, "Failed", "GetApplicationCallOut:No callout for the ilbo - " + ilboName, 2);
                    }
                }
                catch (Exception ex)
                {
                    // A missing file or a failed query is logged at severity 2 and leaves "nn".
                    // The caller never sees the exception.
                    WriteToLog("ApplicationCallOut", 0, "Failed", "GetApplicationCallOut:Callout file not loaded - " + calloutFile + " - " + ex.Message, 2);
                }
            }
            WriteToLog("ApplicationCallOut", 0, "Succeeded", "GetApplicationCallOut:Flags " + flags, 0);
            return flags;
        }

        /// <summary>
        /// To log the callout data
        /// </summary>
        private void WriteToLog(string source, long timeTaken, string status, string message, int severity)
        {
            if (logEnabled)
            {
                if (logLevel.Contains(severity.ToString()))
                {
                    try
                    {
                        // Each message opens its own DefaultTraceListener, which writes to the
                        // debugger output.
                        using (DefaultTraceListener listner = new DefaultTraceListener())
                        {
                            listner.WriteLine("ApplicationCallOut::" + message);
                        }
                    }
                    catch (Exception ex)
                    {
                        using (DefaultTraceListener listner = new DefaultTraceListener())
                        {
                            listner.WriteLine("ApplicationCallOut::WriteToLog:Exception - " + ex.Message);
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
