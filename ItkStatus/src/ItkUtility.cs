/*
 * Creates, edits and reports an XML settings file from the command line; its elements switch
 * features on or off and control their debug logging, queue level, log writer mode and a stored
 * path. Main logs the arguments and lets GetConfigFileName pick the file: a shared
 * itkstatus.config, one component's file, or, through SetConfigFileName, each component listed in
 * a *_components.xml one directory up. It then maps the remaining arguments onto one
 * ProcessRequest call per file and calls UpdateConfig only when that call returns true.
 * ProcessRequest reloads the file through InitializeConfigFile, which writes a default document
 * when none exists, and hands the edit to ApplySettings or the printing to DisplayStatus. The
 * loaded document lives in domConfigFile between those calls, so configFilePath must be set before
 * ProcessRequest, and UpdateConfig must follow it.
 */
using System;
using System.IO;
using System.Xml;

/**
 * Class provides implentation toolkit configuration utility for the VirtualWorks(R) Server .NET product.
 */

public class ItkUtility
{
    /// <summary>
    /// Document loaded by InitializeConfigFile and read or edited in place by ProcessRequest,
    /// ApplySettings and DisplayStatus; UpdateConfig writes it back and sets it to null, so it
    /// holds one file's contents for one request at a time.
    /// </summary>
    private XmlDocument domConfigFile = null;
    /// <summary>
    /// Full path of the settings file in use; set by GetConfigFileName or SetConfigFileName and
    /// empty until one of them runs, which is why Main calls GetConfigFileName before any request.
    /// </summary>
    private string configFilePath = string.Empty;
    /// <summary>
    /// Set to true by GetConfigFileName when the last argument names a single component. It selects
    /// the component template without log attributes, makes ProcessRequest refuse -log edits and
    /// hides the component level status section. Nothing in this class sets it back to false after
    /// construction.
    /// </summary>
    public bool bCompLevel;
    /// <summary>
    /// True while every component from the components list is processed; GetConfigFileName clears
    /// it at the start of each call and sets it only for the value all, and InitializeConfigFile
    /// also writes the component template while it is set.
    /// </summary>
    public bool bAllComponent;

    /// <summary>
    /// bAllComponent keeps its default of false, so a new instance works on the shared file until
    /// GetConfigFileName has read the arguments.
    /// </summary>
    public ItkUtility()
    {
        bCompLevel = false;
    }

    /// <summary>
    /// Appends one tab-separated line, the current date and time followed by the arguments joined
    /// with spaces, to Logs\ItkUtility.log under the current directory. Every exception is
    /// swallowed, so a missing Logs folder or an argument that cannot be copied as a string just
    /// leaves nothing written and the caller carries on.
    /// </summary>
    public void WriteToLog(object[] args)
    {
        try
        {
            // Copying into a string array works for the string[] that Main passes as an object
            // array; an element of another type makes the copy throw, which the catch at the end
            // swallows.
            string[] temp = new string[args.Length];
            args.CopyTo(temp, 0);

            // Built with backslashes from the current directory rather than the executable's
            // folder, so the log location follows the working directory.
            string sLogFileName = string.Format("{0}\\Logs\\ItkUtility.log", Environment.CurrentDirectory);
            string sMsg = string.Format("{0}\tItkUtility {1}", DateTime.Now.ToString(), string.Join(" ", temp));

            StreamWriter sw = null;

            // The first write creates the file with a header block and a column heading line, then
            // the message, and returns early so the append branch below runs only for later
            // messages.
            if (File.Exists(sLogFileName) == false)
            {
                sw = new StreamWriter(sLogFileName);
                sw.WriteLine("Implementation Toolkit Utility Version 1.0.0.00. \nfor Norvano VirtualWorks(R) .Net product");
                sw.WriteLine("Copyright (C) Norvano Systems Ltd. 2007. All rights reserved.");
                sw.WriteLine("");
                sw.WriteLine("DateTime\tMessage");

                sw.WriteLine(sMsg);
                sw.Close();

                return;
            }

            // Later calls open the existing file in append mode so earlier lines are kept.
            sw = File.AppendText(sLogFileName);
            sw.WriteLine(sMsg);
            sw.Close();
            sw.Dispose();
        }
        catch(Exception) {}
    }

    /// <summary>
    /// Saves the loaded document over configFilePath and clears the field so the next
    /// ProcessRequest reloads from disk. It must only follow a ProcessRequest that returned true;
    /// otherwise domConfigFile may be null, Save throws, a message is printed and the exception is
    /// rethrown to Main's catch, which prints the help text.
    /// </summary>
    public void UpdateConfig()
    {
        try {
            //Save document
            domConfigFile.Save(configFilePath);
            domConfigFile = null;
        } catch(Exception ) {
            Console.WriteLine("ItkUtility: Unable to update configuration file");
            throw;
        }
    }

    private bool ProcessReqInternal(string component, string method, string type, string action, string layer,
        object[] args, string reserved)
    {
        return true;
    }

    /// <summary>
    /// Makes sure the settings file exists and loads it into domConfigFile. A missing file is
    /// written from one of two fixed templates; the component template, used when bCompLevel or
    /// bAllComponent is set, has no log and loglevel attributes and no componentlevel element. Any
    /// failure only prints its message: if Load fails the field holds a new document with no root
    /// element, and if the write fails the field keeps its earlier value, and ProcessRequest checks
    /// for both.
    /// </summary>
    private void InitializeConfigFile()
    {
        try {
            // An existing file is never rewritten here, so edits made to it by hand or by earlier
            // runs survive, and a change to the templates only reaches newly created files.
            if (false == File.Exists(configFilePath))
            {
                using (StreamWriter sw = new StreamWriter(configFilePath))
                {
                    sw.WriteLine("<ItkConfiguration>");
                    sw.WriteLine("<!--  Mode 0-Normal, 1-On, 2-Off -->");

                    // New files start with every feature disabled except ml, web and app at mode 2
                    // and queue level 0. Element order matters to the other methods: DisplayStatus
                    // and ApplySettings reach web and app as the first two children and queue as
                    // the third by position, and ApplySettings skips the last two root children,
                    // log and _itk_, by position.
                    if (bCompLevel || bAllComponent)
                        sw.WriteLine(
                        "<inst>" +
                            "<web mode='2' />" +
                            "<app mode='2' />" +
                            "<queue initlevel='0' />" +
                            "<!--  Mode initlevel=0- No/1 - App/2 - Sys /3 - Grc /4  - All -->" +
                        "</inst>" +
                        "<callout>" +
                            "<web mode='2' />" +
                            "<app mode='2' />" +
                        "</callout>" +
                        "<logicalextension>" +
                            "<web mode='2' />" +
                            "<app mode='2' />" +
                        "</logicalextension>" +
                        "<error enabled='False' />" +
                        "<state enabled='False' />" +
                        "<link enabled='False' />" +
                        "<glossary enabled='False' />" +
                        "<ml enabled='True' />" +
                        "<customurl enabled='False' />" +
                        "<log mode='Default' />" +
                        "<_itk_ path='" + Environment.CurrentDirectory + "' />"
                        );
                    else
                    {
                        // Documents the log and loglevel attributes that only this full template
                        // carries; ApplySettings reads and writes them on the feature elements to
                        // switch debug logging.
                        sw.WriteLine("<!--  Log='True/False' loglevel='0,1,2,3' -->");
                        // Same layout as the component template plus log and loglevel on every
                        // feature element and a componentlevel element before log. The spaces
                        // after one web element and after log are whitespace-only text, which
                        // XmlDocument drops on load because PreserveWhitespace defaults to false,
                        // so web and app stay at child positions 0 and 1 and log and _itk_ stay
                        // last.
                        sw.WriteLine(
                            "<inst log='False' loglevel=''>" +
                                "<web mode='2' />" +
                                "<app mode='2' />" +
                                "<queue initlevel='0' />" +
                                "<!--  Mode initlevel=0- No/1 - App/2 - Sys /3 - Grc /4  - All -->" +
                            "</inst>" +
                            "<callout log='False' loglevel=''>" +
                                "<web mode='2' /> " +
                                "<app mode='2' />" +
                            "</callout>" +
                            "<logicalextension log='False' loglevel=''>" +
                                "<web mode='2' />" +
                                "<app mode='2' />" +
                            "</logicalextension>" +
                            "<error enabled='False' log='False' loglevel='' />" +
                            "<state enabled='False' log='False' loglevel='' />" +
                            "<link enabled='False' log='False' loglevel='' />" +
                            "<glossary enabled='False' log='False' loglevel='' />" +
                            "<ml enabled='True' log='False' loglevel='' />" +
                            "<customurl enabled='False' log='False' loglevel='' />" +
                            "<componentlevel enabled='False' log='False' loglevel='' />" +
                            "<log mode='Default' /> " +
                            "<_itk_ path='" + Environment.CurrentDirectory + "' />"
                            );
                    }

                    sw.WriteLine("</ItkConfiguration>");
                    sw.Close();
                }
            }

            // A fresh document is created before Load, so on a parse failure domConfigFile is
            // non-null but has no DocumentElement.
            domConfigFile = new XmlDocument();
            domConfigFile.Load(configFilePath);
        }
        catch(Exception e) { Console.WriteLine("ItkUtility: " + e.Message); }
    }

    /// <summary>
    /// Prints one section of the status report for the element at xpath, with option picking the
    /// layout. Options 0 and 1 are handled alike: web and app modes from the first two children,
    /// queue levels when a third child exists, then the element's log and loglevel. Option 2 prints
    /// enabled plus the log settings, 3 the log writer mode and 4 the stored path; any other value
    /// prints only a blank line. An exception, such as a missing attribute in a hand-edited file,
    /// ends the section silently without the blank line.
    /// </summary>
    private void DisplayStatus(int option, string xpath, string nodeName, string attributeName )
    {
        try {
            // SelectSingleNode returns null when the element is absent, and each branch below then
            // prints nothing for it.
            XmlElement eleConfig = (XmlElement)domConfigFile.SelectSingleNode(xpath);

            //option = 0,1 will be used for Inst, Callout, Logical extension
            if (option == 0 || option == 1)
            {
                // ReadXml stays for any mode other than 1 or 2, which includes the reset value 0.
                string sWebMode = "ReadXml";
                string sAppMode = "ReadXml";
            
                if (eleConfig != null)
                {                    
                    // ChildNodes[0] and [1] are expected to be web and app; a comment or other
                    // node in those positions has no mode attribute and the resulting exception
                    // ends the section. Example: web mode='1' and app mode='0' print Web Layer On
                    // and Application Layer ReadXml.
                    if (string.Compare(eleConfig.ChildNodes[0].Attributes["mode"].Value, "1", true) == 0) sWebMode = "On";
                    if (string.Compare(eleConfig.ChildNodes[0].Attributes["mode"].Value, "2", true) == 0) sWebMode = "Off";

                    if (string.Compare(eleConfig.ChildNodes[1].Attributes["mode"].Value, "1", true) == 0) sAppMode = "On";
                    if (string.Compare(eleConfig.ChildNodes[1].Attributes["mode"].Value, "2", true) == 0) sAppMode = "Off";

                    Console.WriteLine("\tWeb Layer: Mode:{0}", sWebMode);
                    Console.WriteLine("\tApplication Layer: Mode:{0}", sAppMode);

                    //Status of queues
                    if (eleConfig.ChildNodes[2] != null)
                    {
                        // Only inst has a third child in the templates; for callout and
                        // logicalextension ChildNodes[2] is past the end, XmlNodeList returns null
                        // and this block is skipped. initlevel 4 marks all three queues True, 1, 2
                        // and 3 mark only the application, system or Grc queue, and any other
                        // value leaves all False; for example initlevel='3' prints False, False,
                        // True.
                        string sApp = "False";
                        string sSys = "False";
                        string sGrc = "False";
                        string sInitLevel = "0";

                        sInitLevel = eleConfig.ChildNodes[2].Attributes["initlevel"].Value;
                        if (string.Compare(sInitLevel, "4", true) == 0) { sApp = "True"; sSys = "True"; sGrc = "True"; }
                        else if (string.Compare(sInitLevel, "1", true) == 0) { sApp = "True"; }
                        else if (string.Compare(sInitLevel, "2", true) == 0) { sSys = "True"; }
                        else if (string.Compare(sInitLevel, "3", true) == 0) { sGrc = "True"; }

                        Console.WriteLine("\tQueue: Application Queue: {0}, System Queue: {1}, Grc Queue: {2}", sApp, sSys, sGrc);
                    }

                    // GetAttribute returns an empty string for a missing attribute, so files from
                    // the component template print blank debug values instead of failing.
                    Console.WriteLine("\tDebug Enabled:{0}, Debug Level:{1}", eleConfig.GetAttribute("log"), eleConfig.GetAttribute("loglevel"));
                }
            }
            else
            {
                if (eleConfig != null)
                {
                    if (option == 2)
                    {
                        // enabled is read through the indexer, so an element without it throws and
                        // cuts the section short; log and loglevel may be missing and then print
                        // blank.
                        Console.WriteLine("\tEnabled:{0}", eleConfig.Attributes["enabled"].Value);
                        Console.WriteLine("\tDebug Enabled:{0}, Debug Level:{1}", eleConfig.GetAttribute("log"), eleConfig.GetAttribute("loglevel"));
                    }
                    else if (option == 3)
                    {
                        Console.WriteLine("\tWriting Mode: {0}", eleConfig.Attributes["mode"].Value);
                    }
                    else if (option == 4)
                    {
                        // Leading newline sets the path apart, since option 4 is printed first in
                        // the full report.
                        Console.WriteLine("\nITK Configuration Path: {0}", eleConfig.Attributes["path"].Value);
                    }
                }
            }

            // Blank line after every section that finished without an exception, including one
            // whose element was not found.
            Console.WriteLine();
        }	catch(Exception) {}
    }
    
    /// <summary>
    /// Edits the document in memory and reports whether it did; nothing reaches disk until
    /// UpdateConfig. readChild sets attributeName on the first two children of the element at
    /// xpath, option 2 sets it on that element, and options 0, 1 and 3 walk its children, expected
    /// to be the root's feature elements. A missing element returns false; any exception, for
    /// example from an attribute that is absent so the indexer yields null, also returns false,
    /// though changes made before it stay in the loaded document and Main then skips the save.
    /// </summary>
    private bool ApplySettings(int option, bool readChild, string xpath, string nodeName, string attributeName,
        string attributeValue, params string[] attParams)
    {
        try {
            XmlElement ele = (XmlElement)domConfigFile.SelectSingleNode(xpath);

            if (null != ele)
            {
                // Serves the mode changes for inst, callout and logicalextension: web and app at
                // positions 0 and 1 get the same value. An element with a single child makes
                // ChildNodes[1] null, and an empty attributeName, as ProcessRequest passes for an
                // unknown action, makes the indexer yield null; both end in the exception path and
                // return false.
                if (readChild)
                {
                    if (ele.ChildNodes.Count > 0)
                    {
                        for (int iIndex = 0; iIndex < 2; iIndex++) //web/app
                        {
                            ele.ChildNodes[iIndex].Attributes[attributeName].Value = attributeValue;
                        }

                        return true;
                    }

                    // An element with no children at all is reported as not changed.
                    return false;
                }

                // Keeps log and loglevel consistent on a single element: log True also selects
                // every level 0,1,2,3, and a non-empty loglevel turns log on, while log False
                // leaves loglevel as it was. SetAttribute creates a missing attribute, so this
                // also works on elements from the component template.
                if (option == 2)
                {
                    ele.SetAttribute(attributeName, attributeValue);

                    if (attributeName == "log" && attributeValue == "True")
                        ele.SetAttribute("loglevel", "0,1,2,3");
                    else if (attributeName == "loglevel" && attributeValue != string.Empty)
                        ele.SetAttribute("log", "True");
                }
                else
                {
                    //inst, logicext, error, state, link, ml
                    for (int i = 0; i < ele.ChildNodes.Count - 2; i++) //just to ignore log and _itk_
                    {
                        // The loop stops two children short of the end because log and _itk_ are
                        // the last two root children in both templates; the name test excludes
                        // them wherever they are, and the NodeType test skips the XML comments at
                        // the top of the root.
                        if (ele.ChildNodes[i].NodeType == XmlNodeType.Element && ele.ChildNodes[i].Name != "log" && ele.ChildNodes[i].Name != "_itk_")
                        {
                            // Option 0 is the -log change across every feature element: each must
                            // already carry the named attribute, plus loglevel or log for the
                            // paired update, or the indexer yields null and the whole call returns
                            // false part way through, as happens for files from the component
                            // template.
                            if (option == 0)
                            {
                                ele.ChildNodes[i].Attributes[attributeName].Value = attributeValue;

                                if (attributeName == "log" && attributeValue == "True")
                                    ele.ChildNodes[i].Attributes["loglevel"].Value = "0,1,2,3";
                                else if (attributeName == "loglevel" && attributeValue != string.Empty)
                                    ele.ChildNodes[i].Attributes["log"].Value = "True";
                            }
                            else if (option == 1)
                            {
                                // Option 1 touches only childless elements, the on/off features
                                // such as error or ml, leaving inst, callout and logicalextension
                                // to option 3. Example for -All -On: enabled becomes True, and
                                // where log exists loglevel becomes 0,1,2,3 and log True; any
                                // other value, such as False, clears loglevel and sets log False.
                                if (ele.ChildNodes[i].ChildNodes.Count == 0)
                                {
                                    ele.ChildNodes[i].Attributes[attributeName].Value = attributeValue;

                                    if (ele.ChildNodes[i].Attributes["log"] == null) continue; //component file: no log attributes
                                    if (attributeValue == "True")
                                    {
                                        ele.ChildNodes[i].Attributes["loglevel"].Value = "0,1,2,3";
                                        ele.ChildNodes[i].Attributes["log"].Value = "True";
                                    }
                                    else
                                    {
                                        ele.ChildNodes[i].Attributes["loglevel"].Value = string.Empty;
                                        ele.ChildNodes[i].Attributes["log"].Value = "False";
                                    }
                                }
                            }
                            else if (option == 3)
                            {
                                // Option 3 touches only elements with children, which in the
                                // templates are inst, callout and logicalextension, and sets the
                                // mode on their first two children; for inst those are web and
                                // app, so queue keeps its initlevel. Mode 1 also turns debug
                                // logging on with all levels, mode 0 or 2 turns it off, and any
                                // other value changes only the modes.
                                if (ele.ChildNodes[i].ChildNodes.Count > 0) //Inst, callout, logext
                                {
                                    if (ele.ChildNodes[i].Attributes["log"] == null) { } //component file: no log attributes
                                    else if (attributeValue == "1")
                                    {
                                        ele.ChildNodes[i].Attributes["loglevel"].Value = "0,1,2,3";
                                        ele.ChildNodes[i].Attributes["log"].Value = "True";
                                    }
                                    else if (attributeValue == "0" || attributeValue == "2")
                                    {
                                        ele.ChildNodes[i].Attributes["loglevel"].Value = string.Empty;
                                        ele.ChildNodes[i].Attributes["log"].Value = "False";
                                    }

                                    for (int iIndex = 0; iIndex < 2; iIndex++) //web/app
                                    {
                                        ele.ChildNodes[i].ChildNodes[iIndex].Attributes[attributeName].Value
                                            = attributeValue;
                                    }
                                }
                            }
                        }
                    }
                }

                return true;
            }

            return false;
        }
        catch(Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Applies or prints one request against the file at configFilePath and returns true on
    /// success; Main saves only on true. type names the feature, action says what to do (-on, -off,
    /// -r, -level, -mode, -status, or a directory for -setpath), layer names the target element,
    /// queue or log writer, and args carries the level for -log -level. Matching is
    /// case-insensitive throughout. Status and -mode requests return true without going through
    /// ApplySettings, and Main saves the file after them too.
    /// </summary>
    public bool ProcessRequest(string type, string action, string layer, object[] args)
    {
        Console.WriteLine();

        // The file is reloaded on every call, so each request sees what is on disk, and the
        // previous request's document must have been saved by UpdateConfig first or its changes
        // are dropped.
        InitializeConfigFile();
        // Covers both failure outcomes of InitializeConfigFile: no document at all, or a document
        // whose Load failed and left no root element.
        if (null == domConfigFile || (null != domConfigFile && null == domConfigFile.DocumentElement))
        {
            Console.WriteLine("ItkUtility: Unable to process configuration file");
            return false;
        }

        // Lower-casing type lets the switch below match its lower-case labels; action and layer
        // keep their casing and are compared with ignore-case instead.
        type = type.ToLower();

        //for shortcut
        if (string.Compare(type, "-cu", true) == 0) type = "-customurl";
        // Shortcuts are expanded only for type; as a -log layer only -cu is recognised, not
        // -customurl.
        if (string.Compare(type, "-cl", true) == 0) type = "-componentlevel";
        //end for shortcut

        bool bResult = false;

        // The directory arrives as the action argument, for example -SetPath followed by a quoted
        // folder, and is stored on _itk_ only when that directory exists; otherwise false is
        // returned without any edit.
        if (string.Compare(type, "-setpath", true) == 0)
        {
            if (Directory.Exists(action))
            {
                return ApplySettings(2, false, "/ItkConfiguration/_itk_",
                           "_itk_", "path", action);
            }

            return false;
        }

        // -mode is checked before type, so any type combined with -mode changes the log writer.
        // Layer -file gives File, -eventlog gives Eventlog, and anything else, including the -All
        // that Main supplies for a bare -Log -Mode, gives Default.
        if (string.Compare(action, "-mode", true) == 0)
        {
            XmlElement eleLog = (XmlElement)domConfigFile.SelectSingleNode("/ItkConfiguration/log");
            if (eleLog != null)
            {
                if (string.Compare(layer, "-file", true) == 0)
                {
                    eleLog.SetAttribute("mode", "File");
                    Console.WriteLine("You have requested for changing log writer mode to text file");
                }
                else if (string.Compare(layer, "-eventlog", true) == 0)
                {
                    eleLog.SetAttribute("mode", "Eventlog");
                    Console.WriteLine("You have requested for changing log writer mode to event log.");
                }
                else
                {
                    eleLog.SetAttribute("mode", "Default");
                    Console.WriteLine("You have requested for changing log writer mode to debug window.");
                }

                return true;
            }
            else return false;
        }

        // Status requests print through DisplayStatus and return true for every known type even
        // when its element is missing; an unknown type returns false with only the heading
        // printed.
        if (string.Compare(action, "-status", true) == 0)
        {
            Console.WriteLine("You have requested for itk status.");
            Console.WriteLine();

            if (string.Compare(type, "-all", true) == 0)
            {
                // The full report starts with the path, then the sections in template order; inst
                // uses option 1 and callout and logicalextension option 0, which DisplayStatus
                // treats alike.
                DisplayStatus(4, "/ItkConfiguration/_itk_", string.Empty, string.Empty); //path
                Console.WriteLine("Instrumentation::");
                DisplayStatus(1, "/ItkConfiguration/inst", string.Empty, string.Empty); //inst
                Console.WriteLine("Callout::");
                DisplayStatus(0, "/ItkConfiguration/callout", string.Empty, string.Empty); //callout
                Console.WriteLine("Logical Extension::");
                DisplayStatus(0, "/ItkConfiguration/logicalextension", string.Empty, string.Empty);

                Console.WriteLine("Custom Errors::");
                DisplayStatus(2, "/ItkConfiguration/error", string.Empty, string.Empty); //error
                Console.WriteLine("Dynamic State::");
                DisplayStatus(2, "/ItkConfiguration/state", string.Empty, string.Empty); //state
                Console.WriteLine("Quick Links::");
                DisplayStatus(2, "/ItkConfiguration/link", string.Empty, string.Empty); //link
                Console.WriteLine("Glossary::");
                DisplayStatus(2, "/ItkConfiguration/glossary", string.Empty, string.Empty);
                                                    //glossary
                Console.WriteLine("Launch State::");
                DisplayStatus(2, "/ItkConfiguration/ml", string.Empty, string.Empty); //ml
                Console.WriteLine("Custom Application Urls:");
                DisplayStatus(2, "/ItkConfiguration/customurl", string.Empty, string.Empty);
                                                    //customurl
                Console.WriteLine("Logger::");
                DisplayStatus(3, "/ItkConfiguration/log", string.Empty, string.Empty);
                                                    //log

                if (!bCompLevel)
                {
                    // Left out when a single component is selected because component files have no
                    // componentlevel element; in all-components mode bCompLevel stays false, so
                    // the heading is printed with no values under it.
                    Console.WriteLine("Component Level::");
                    DisplayStatus(2, "/ItkConfiguration/componentlevel", string.Empty, string.Empty);
                }
                return true;
            }
            else if (string.Compare(type, "-state", true) == 0)
            {
                Console.WriteLine("Dynamic State::");
                DisplayStatus(2, "/ItkConfiguration/state", string.Empty, string.Empty); //state
                return true;
            }
            else if (string.Compare(type, "-link", true) == 0 || string.Compare(type, "-task", true) == 0)
            {
                // -task is an alias of -link for status only; the edit switch below has no -task
                // case.
                Console.WriteLine("Quick Links::");
                DisplayStatus(2, "/ItkConfiguration/link", string.Empty, string.Empty); //link
                return true;
            }
            else if (string.Compare(type, "-glossary", true) == 0)
            {
                Console.WriteLine("Glossary::");
                DisplayStatus(2, "/ItkConfiguration/glossary", string.Empty, string.Empty); //glossary
                return true;
            }
            else if (string.Compare(type, "-ml", true) == 0)
            {
                Console.WriteLine("Launch State::");
                DisplayStatus(2, "/ItkConfiguration/ml", string.Empty, string.Empty); //ml
                return true;
            }
            else if (string.Compare(type, "-customurl", true) == 0)
            {
                Console.WriteLine("Custom Application Urls:");
                DisplayStatus(2, "/ItkConfiguration/customurl", string.Empty, string.Empty);
                return true;
            }
            else if (string.Compare(type, "-inst", true) == 0 || string.Compare(type, "-queue", true) == 0)
            {
                // -queue shows the inst section, whose third child holds the queue level.
                Console.WriteLine("Instrumentation::");
                DisplayStatus(1, "/ItkConfiguration/inst", string.Empty, string.Empty); //inst
                return true;
            }
            else if (string.Compare(type, "-logicextn", true) == 0)
            {
                Console.WriteLine("Logical Extension::");
                DisplayStatus(0, "/ItkConfiguration/logicalextension", string.Empty, string.Empty);
                return true;
            }
            else if (string.Compare(type, "-callout", true) == 0)
            {
                Console.WriteLine("Callout::");
                DisplayStatus(0, "/ItkConfiguration/callout", string.Empty, string.Empty); //callout
                return true;
            }
            else if (string.Compare(type, "-error", true) == 0)
            {
                Console.WriteLine("Custom Errors::");
                DisplayStatus(2, "/ItkConfiguration/error", string.Empty, string.Empty); //error
                return true;
            }
            else if (string.Compare(type, "-log", true) == 0)
            {
                Console.WriteLine("Logger::");
                DisplayStatus(3, "/ItkConfiguration/log", string.Empty, string.Empty); //log
                return true;
            }
            else if (string.Compare(type, "-componentlevel", true) == 0 
                && !bCompLevel)
            {
                // For a single component this test fails and the request falls to the final else,
                // returning false.
                Console.WriteLine("Component Level::");
                DisplayStatus(2, "/ItkConfiguration/componentlevel", string.Empty, string.Empty);
                return true;
            }
            else return false;
        }

        // Locals shared by the edit cases below; att stays empty when action is not recognised,
        // which for the mode and -all cases makes ApplySettings return false.
        string sTag = string.Empty;
        string xpath = string.Empty;
        string ele = string.Empty;
        string att = string.Empty;
        string val = string.Empty;

        // Edit requests; type is already lower case, and any unmatched type prints the usage and
        // returns false.
        switch(type)
        {
            case "-state":
            case "-link":
            case "-glossary":
            case "-ml":
            case "-error":
            case "-customurl":
            case "-componentlevel":
                // Element name is type without its dashes, so -componentlevel targets
                // /ItkConfiguration/componentlevel, and -cu and -cl have already become their full
                // names. -on sets enabled True, while -off and -r, which Main produces from
                // -reset, set it False, through option 2 on that one element.
                sTag = type.Replace("-", string.Empty);
                xpath = "/ItkConfiguration/" + sTag;
                att = string.Empty;
                val = string.Empty;

                if (string.Compare(action, "-on", true) == 0)
                {
                    att = "enabled"; val = "True";
                }
                else if (string.Compare(action, "-off", true) == 0 ||
                         string.Compare(action, "-R", true) == 0)
                {
                    att = "enabled"; val = "False";
                }

                return ApplySettings(2, false, xpath, sTag, att, val);

            case "-log":

                // Single-component files carry no log attributes, so debug changes are refused for
                // them and return false.
                if (bCompLevel)
                {
                    return bResult;
                }

                if (string.Compare(action, "-on", true) == 0)
                {
                    att = "log"; val = "True";
                }
                else if (string.Compare(action, "-off", true) == 0 || string.Compare(action, "-R", true) == 0)
                {
                    att = "log"; val = "False";
                }
                else if (string.Compare(action, "-level", true) == 0)
                {
                    // Level text comes from args[0], such as 0,1 or the 0,1,2,3 Main passes for a
                    // bare -DebugLevel; a null args or first element gives an empty level, which
                    // is stored without turning log on.
                    att = "loglevel";

                    if (args != null && args[0] != null) 
                        val = args[0].ToString();
                    else val = string.Empty;
                }

                // Layer picks the target: -all applies option 0 to every feature element under the
                // root, and each named layer applies option 2 to its own element. Example:
                // -Callout -Debug -On arrives as type -log, action -On, layer -Callout, and sets
                // log True and loglevel 0,1,2,3 on callout.
                if (string.Compare(layer, "-all", true) == 0)
                {
                    xpath = "/ItkConfiguration"; //all
                    return ApplySettings(0, false, xpath, string.Empty, att, val);
                }
                else if (string.Compare(layer, "-inst", true) == 0)
                {
                    ele = "inst"; //node name
                    xpath = "/ItkConfiguration/inst"; //xpath
                    return ApplySettings(2, false, xpath, ele, att, val);
                }
                else if (string.Compare(layer, "-logicextn", true) == 0)
                {
                    ele = "logicalextension"; //node name
                    xpath = "/ItkConfiguration/logicalextension"; //xpath
                    return ApplySettings(2, false, xpath, ele, att, val);
                }
                else if (string.Compare(layer, "-callout", true) == 0)
                {
                    ele = "callout"; //node name
                    xpath = "/ItkConfiguration/callout"; //xpath
                    return ApplySettings(2, false, xpath, ele, att, val);
                }
                else if (string.Compare(layer, "-link", true) == 0)
                {
                    ele = "link"; //node name
                    xpath = "/ItkConfiguration/link"; //xpath
                    return ApplySettings(2, false, xpath, ele, att, val);
                }
                else if (string.Compare(layer, "-ml", true) == 0)
                {
                    ele = "ml"; //node name
                    xpath = "/ItkConfiguration/ml"; //xpath
                    return ApplySettings(2, false, xpath, ele, att, val);
                }
                else if (string.Compare(layer, "-glossary", true) == 0)
                {
                    ele = "glossary"; //node name
                    xpath = "/ItkConfiguration/glossary"; //xpath
                    return ApplySettings(2, false, xpath, ele, att, val);
                }
                else if (string.Compare(layer, "-state", true) == 0)
                {
                    ele = "state"; //node name
                    xpath = "/ItkConfiguration/state"; //xpath
                    return ApplySettings(2, false, xpath, ele, att, val);
                }
                else if (string.Compare(layer, "-cu", true) == 0)
                {
                    ele = "customurl"; //node name
                    xpath = "/ItkConfiguration/customurl"; //xpath
                    return ApplySettings(2, false, xpath, ele, att, val);
                }
                else if (string.Compare(layer, "-error", true) == 0)
                {
                    ele = "error"; //node name
                    xpath = "/ItkConfiguration/error"; //xpath
                    return ApplySettings(2, false, xpath, ele, att, val);
                }

                // Unrecognised layers, including -componentlevel, -task, -queue and -customurl
                // spelled out, change nothing and return false.
                return bResult;

            // Mode values for the three layered features: -on gives 1, -off 2 and -r 0, written to
            // web and app together through the readChild path; DisplayStatus reports them as On,
            // Off and ReadXml.
            case "-logicextn":

                xpath = "/ItkConfiguration/logicalextension"; //xpath
                att = string.Empty;
                val = string.Empty;

                if (string.Compare(action, "-on", true) == 0)
                {
                    att = "mode"; val = "1";
                }
                else if (string.Compare(action, "-off", true) == 0)
                {
                    att = "mode"; val = "2";
                }
                else if (string.Compare(action, "-R", true) == 0)
                {
                    att = "mode"; val = "0";
                }

                return ApplySettings(-1, true, xpath, ele, att, val);

            case "-callout":

                xpath = "/ItkConfiguration/callout"; //xpath
                att = string.Empty;
                val = string.Empty;

                if (string.Compare(action, "-on", true) == 0)
                {
                    att = "mode"; val = "1";
                }
                else if (string.Compare(action, "-off", true) == 0)
                {
                    att = "mode"; val = "2";
                }
                else if (string.Compare(action, "-R", true) == 0)
                {
                    att = "mode"; val = "0";
                }

                return ApplySettings(-1, true, xpath, ele, att, val);

            case "-inst":

                xpath = "/ItkConfiguration/inst"; //xpath
                att = string.Empty;
                val = string.Empty;

                if (string.Compare(action, "-on", true) == 0)
                {
                    att = "mode"; val = "1";
                }
                else if (string.Compare(action, "-off", true) == 0)
                {
                    att = "mode"; val = "2";
                }
                else if (string.Compare(action, "-R", true) == 0)
                {
                    att = "mode"; val = "0";
                }

                return ApplySettings(-1, true, xpath, ele, att, val);

            // Writes initlevel on inst/queue directly. With -on, layer -All gives 4, -App 1, -sys
            // 2 and -grc 3; an unknown layer or action leaves the value empty, which is stored as
            // is and reported as all queues False. -off and -r both store 0.
            case "-queue":

                xpath = "/ItkConfiguration/inst/queue"; //xpath
                att = "initlevel";
                val = string.Empty;

                if (string.Compare(action, "-on", true) == 0)
                {
                    //Mode initlevel=0/1 - App/2 - Sys /3 - Grc /4  - All
                    if (string.Compare(layer, "-All", true) == 0) val = "4"; //all
                    if (string.Compare(layer, "-App", true) == 0) val = "1"; //app
                    if (string.Compare(layer, "-sys", true) == 0) val = "2"; //sys
                    if (string.Compare(layer, "-grc", true) == 0) val = "3"; //grc
                }
                else if (string.Compare(action, "-off", true) == 0 ||
                   string.Compare(action, "-R", true) == 0)
                {
                    val = "0";
                }

                return ApplySettings(2, false, xpath, ele, att, val);

            // Updates every feature in two passes over the root: option 1 sets enabled and the
            // debug flags on the on/off features, then option 3 sets the web and app modes and
            // debug flags on inst, callout and logicalextension. Example: -All -R stores enabled
            // False, mode 0 and log False; the second pass runs only when the first succeeded.
            case "-all":
                xpath = "/ItkConfiguration";
                att = string.Empty;
                val = string.Empty;
                string sMode = "2"; //off

                if (string.Compare(action, "-on", true) == 0)
                {
                    att = "enabled"; val = "True";
                    sMode = "1";
                }
                else if (string.Compare(action, "-off", true) == 0)
                {
                    att = "enabled"; val = "False";
                    sMode = "2";
                }
                else if (string.Compare(action, "-R", true) == 0)
                {
                    att = "enabled"; val = "False";
                    sMode = "0";
                }

                if (ApplySettings(1, false, xpath, string.Empty, att, val) )
                    return ApplySettings(3, false, xpath, string.Empty, "mode", sMode);
                else
                    return bResult;

            // Unknown types print the usage here, and Main then prints its own error line as well.
            default:
                {
                    Console.WriteLine("\nUsage Error: Invalid options specified\n");
                    Help();
                    return bResult;
                }
        } //end switch
    }

    /// <summary>
    /// Prints usage text only; the options are parsed in Main and ProcessRequest, so a change to
    /// the accepted options has to be made there and in this text together.
    /// </summary>
    public void Help()
    {
        /*
        *  -help/-? : Display utility usage help 
        */

        Console.WriteLine();

        Console.WriteLine("Implementation toolkit usage patterns");
        Console.WriteLine();
        Console.WriteLine("-Type [-Action] [Optional] Or [-help]/[/?]");
        Console.WriteLine();

        //General usage syntax and status
        Console.WriteLine("-All : Applies on all ITK features");
        Console.WriteLine("   \t\tAction can be [-Reset]/[-On]/[-Off]/[-Status]/[Debug]/[-DebugLevel], default is -Reset");
        Console.WriteLine("   \t\t-Reset -> Resets the data map and next call will be forced to load data from xml");
        Console.WriteLine("   \t\t-On -> Enabled and it will not check the xml values except state and link");
        Console.WriteLine("   \t\t-Off -> Disabled and it will not check the xml");
        Console.WriteLine("   \t\tExample command for resetting data map: -All -Reset");
        Console.WriteLine();
        Console.WriteLine("   \t\tStatus Usage");
        Console.WriteLine("   \t\t-Status -> Prints the current status of ITK features");
        Console.WriteLine("   \t\tExample command: -All -Status");
        Console.WriteLine();
        Console.WriteLine("   \t\tDebugging");
        Console.WriteLine("   \t\t-Debug <-On/-Off> -> Enable or disable; default is -Off");
        Console.WriteLine("   \t\tExample command: -All -Debug -On");
        Console.WriteLine("   \t\t-DebugLevel <level> -> Debugging level, i.e., 0-Info, 1-Warn, 2-Known Errors, 3-Exceptions; default level is all (0,1,2,3)");
        Console.WriteLine("   \t\tExample command: -All -DebugLevel 0,1");
        Console.WriteLine();
        Console.WriteLine();
        Console.WriteLine("-Inst : Instrumentation");
        Console.WriteLine("-Link : Dynamic link (publisher/subscriber)");
        Console.WriteLine("-State : Offline state");
        Console.WriteLine("-CustomUrl /-CU : Custom Application Urls");
        Console.WriteLine("-Callout : Callout");
        Console.WriteLine("-Logicextn : Logical extension");
        Console.WriteLine("   \t\tAction can be [-Reset]/[-On]/[-Off]/[-Status]/[-Dump]/[-DebugLevel], default is -Reset");
        Console.WriteLine("   \t\t-Reset -> Resets the data map and next call will be forced to load data from xml");
        Console.WriteLine("   \t\t-On -> Enabled and it will not check the xml values except state and link");
        Console.WriteLine("   \t\t-Off -> Disabled and it will not check the xml");
        Console.WriteLine("   \t\tExample command for resetting data map: -Inst -Reset");
        Console.WriteLine();
        Console.WriteLine("   \t\tStatus Usage");
        Console.WriteLine("   \t\t-Status -> Prints the current status of ITK features");
        Console.WriteLine("   \t\tExample command: -All -Status");
        Console.WriteLine();
        Console.WriteLine("   \t\tDebugging");
        Console.WriteLine("   \t\t-Debug <-On/-Off> -> Enable or disable; default is -Off");
        Console.WriteLine("   \t\tExample command: -Callout -Debug -On");
        Console.WriteLine("   \t\t-DebugLevel <level> -> Debugging level, i.e., 0-Info, 1-Warn, 2-Known Errors, 3-Exceptions; default level is all (0,1,2,3)");
        Console.WriteLine("   \t\tExample command: -Callout -DebugLevel 0,1");
        Console.WriteLine();
        Console.WriteLine();
        Console.WriteLine("-Queue : Instrumentation Queue");
        Console.WriteLine("   \t\tAction can be [-Reset]/[-On]/[-Off]/[-Status], default is -Reset; Followed by [-Layer]");
        Console.WriteLine("   \t\t-Reset -> Resets the queue configuration and next call will be forced to load queue configuration");
        Console.WriteLine("   \t\t-On -> Enabled and reads queue configuration xml");
        Console.WriteLine("   \t\t-Off -> Disabled");
        Console.WriteLine("   \t\tLayer can be [-All]/[-Sys]/[-App]/[-Grc], default is -All");
        Console.WriteLine("   \t\tExample command for resetting data map: -Queue -On or -Queue -On -Grc");
        Console.WriteLine();
        Console.WriteLine("   \t\tStatus Usage");
        Console.WriteLine("   \t\t-Status -> Prints the current status of queues");
        Console.WriteLine("   \t\tExample command: -Queue -Status");
        Console.WriteLine();
        Console.WriteLine();
        Console.WriteLine("-ML : Multiline control launch state");
        Console.WriteLine("-Task : Dynamic link tasks");
        Console.WriteLine("-Error : Custom errors");
        Console.WriteLine("-Glossary : Glossary");
        Console.WriteLine("-CustomUrl /-CU : Custom Application Urls");
        Console.WriteLine("-ComponentLevel /-CL : Component Level ITK Configure");
        Console.WriteLine("   \t\tAction can be [-Reset]/[-On]/[-Off]/[-Status], default is [-Reset]");
        Console.WriteLine("   \t\t-Reset -> Resets");
        Console.WriteLine("   \t\t-On -> Enabled - Acts according to the xml content");
        Console.WriteLine("   \t\t-Off -> Disabled");
        Console.WriteLine("   \t\tExample command: -Ml -Off Or -Error -Off Or -Glossary -Off");
        Console.WriteLine();
        Console.WriteLine("   \t\tStatus Usage");
        Console.WriteLine("   \t\t-Status -> Prints the current status of ITK features");
        Console.WriteLine("   \t\tExample command: -Ml -Status Or -Error -Status Or -Glossary -Status"); Console.WriteLine();
        Console.WriteLine();
        Console.WriteLine("-Log : Log Writer");
        Console.WriteLine("   \t\t-Log -Mode <Mode Value> -> Mode Value can take -EventLog/-File/-Default; default is output window");
        Console.WriteLine("   \t\tExample command: -Log -Mode Or  -Log -Mode -EvenLog");
        Console.WriteLine();
        Console.WriteLine("-SetPath : Setting Implementation Toolkit Full Path");
        Console.WriteLine("   \t\tExample command: -SetPath \"C:\\Program Files\\VirtualWorks\\IIS\\_ITK\"");
        Console.WriteLine("   \t\tPath should be giving with in double quotation. \n\t\tFor example if you give without quotation C:\\Program File will be treated as C:\\Program");
        Console.WriteLine();
        Console.WriteLine("-Help or /?\tItkUtility usage help");
    }

    /// <summary>
    /// Entry point. The last argument may be -ComponentName:&lt;name&gt; or -ComponentName:all;
    /// GetConfigFileName consumes it and it is removed before the rest are read as type, action, an
    /// optional layer or value, and an optional fourth value. One to four remaining arguments map
    /// to ProcessRequest calls, and the file is saved after each one that succeeds. An exception
    /// escaping these steps prints its message and the usage text.
    /// </summary>
    public static void Main(string[] args)
    {
        ItkUtility objItkUtility = new ItkUtility();

        try
        {
            Console.WriteLine("Implementation Toolkit Utility Version 1.0.0.00. \nfor Norvano VirtualWorks(R) .Net product");
            Console.WriteLine("Copyright (C) Norvano Systems Ltd. 2007. All rights reserved.");

            // No arguments at all prints the usage error and the help instead.
            if (args.Length > 0)
            {
                object[] arParam = null;

                // Logging happens before parsing, so the component argument is included in the log
                // line.
                objItkUtility.WriteToLog(args);
                objItkUtility.GetConfigFileName(args);

                // In component modes the last argument is the -componentname: one and is dropped
                // by copying all the others; it is always the last because GetConfigFileName sets
                // these flags only from the last argument.
                if (objItkUtility.bAllComponent || objItkUtility.bCompLevel)
                {
                    string[] temp = new string[args.Length - 1];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        temp[i] = args[i];
                    }

                    args = null;
                    args = temp;
                    temp = null;
                }

                int iCount = 0;
                XmlDocument doc = null;
                XmlNodeList nodeList = null;
                // For all components, the list comes from the first *_components.xml found one
                // directory above the current one, with each /pi/prci/prc/ci/c node naming a
                // component in its n attribute. Without such a file the run falls back to the
                // shared itkstatus.config: GetConfigFileName with the empty array sets that path
                // and clears bAllComponent, and the loop runs once.
                if (objItkUtility.bAllComponent)
                {
                    string xpath = string.Empty;
                    string sFile = string.Empty;
                    doc = new XmlDocument();
                    xpath = "/pi/prci/prc/ci/c";


                    string[] sFiles = Directory.GetFiles(Environment.CurrentDirectory + "\\..\\", "*_components.xml");
                    if (sFiles.Length > 0)
                    {
                        sFile = sFiles[0];
                        doc.Load(sFile);
                        nodeList = doc.SelectNodes(xpath);
                        // A list with no matching nodes gives a count of zero, so the loop below
                        // does nothing and no file is written.
                        iCount = nodeList.Count;
                    }
                    else
                    {
                        iCount = 1;
                        objItkUtility.GetConfigFileName(sFiles);
                    }
                }
                else iCount = 1;

                // One pass per file: in all-components mode each pass points configFilePath at
                // that component's file, and because UpdateConfig clears the document the next
                // pass loads its own file.
                for (int iIndex = 0; iIndex < iCount; iIndex++)
                {
                    if (objItkUtility.bAllComponent)
                        objItkUtility.SetConfigFileName(nodeList.Item(iIndex).Attributes["n"].Value);

                    // Counts other than one to four after the component argument is removed match
                    // no branch, so the pass does nothing and prints nothing, as with a lone
                    // -ComponentName argument.
                    if (1 == args.Length)
                    {
                        // Help ends Main at once, even in the middle of an all-components run.
                        if (string.Compare(args[0], "-help", true) == 0 ||
                           string.Compare(args[0], "/?", true) == 0)
                        {
                            objItkUtility.Help();
                            return;
                        }

                        Console.WriteLine("\nYour requested query is \"action -Reset on the type " + args[0] + "\"");

                        // A lone type means reset, action -R with layer -All. Example: -State
                        // alone stores enabled False on state, and -Inst alone sets the web and
                        // app modes to 0.
                        if (objItkUtility.ProcessRequest(args[0], "-R", "-All", arParam))
                        {
                            objItkUtility.UpdateConfig();
                            Console.WriteLine("Request has been compeleted successfully.");
                        }
                        else Console.WriteLine("Error:: Invalied query requested and try usage help.");
                    }
                    else if (2 == args.Length)
                    {
                        Console.WriteLine("\nYour requested query is \"Action " + args[1] + " on the type " + args[0] + "\"");

                        // -reset is shortened to -r, which ProcessRequest matches with ignore-case
                        // just like -R.
                        if (string.Compare(args[1], "-reset", true) == 0) args[1] = "-r";
                        // -Debug without a value turns debug logging off for the element named by
                        // args[0], which becomes the layer of a -log request; -All reaches every
                        // feature element.
                        if (string.Compare(args[1], "-Debug", true) == 0)
                        {
                            if (objItkUtility.ProcessRequest("-log", "-Off", args[0], arParam))
                            {
                                objItkUtility.UpdateConfig();
                                Console.WriteLine("Request has been compeleted successfully..");
                            }
                            else Console.WriteLine("Error:: Invalied query requested and try usage help..");
                        }
                        else if (string.Compare(args[1], "-DebugLevel", true) == 0)
                        {
                            // -DebugLevel without a value selects all four levels, which also sets
                            // log True.
                            arParam = new object[] { "0,1,2,3" };
                            if (objItkUtility.ProcessRequest("-log", "-Level", args[0], arParam))
                            {
                                objItkUtility.UpdateConfig();
                                Console.WriteLine("Request has been compeleted successfully..");
                            }
                            else Console.WriteLine("Error:: Invalied query requested and try usage help..");
                        }
                        else if (string.Compare(args[1], "-dump", true) == 0 || string.Compare(args[1], "-preinit", true) == 0)
                        {
                            // -dump and -preinit go through with an empty layer instead of -All.
                            if (objItkUtility.ProcessRequest(args[0], args[1], string.Empty, arParam))
                            {
                                objItkUtility.UpdateConfig();
                                Console.WriteLine("Request has been compeleted successfully..");
                            }
                            else Console.WriteLine("Error:: Invalied query requested and try usage help..");
                        }
                        else
                        {
                            // Any other action uses layer -All, which is how -Queue -On selects
                            // all queues and -Log -Mode picks the Default writer.
                            if (objItkUtility.ProcessRequest(args[0], args[1], "-All", arParam))
                            {
                                objItkUtility.UpdateConfig();
                                Console.WriteLine("Request has been compeleted successfully..");
                            }
                            else Console.WriteLine("Error:: Invalied query requested and try usage help..");
                        }
                    }
                    else if (3 == args.Length)
                    {
                        Console.WriteLine("\nYour requested query is \"action " + args[1] + " on the type " + args[0] + " params " + args[2] + "\"");	// send the parameters from command line arguments

                        if (string.Compare(args[1], "-reset", true) == 0) args[1] = "-r";
                        // Here args[2] is the debug action, for example -On in -Callout -Debug
                        // -On, and args[0] again becomes the layer.
                        if (string.Compare(args[1], "-Debug", true) == 0)
                        {
                            if (objItkUtility.ProcessRequest("-log", args[2], args[0], arParam))
                            {
                                objItkUtility.UpdateConfig();
                                Console.WriteLine("Request has been compeleted successfully..");
                            }
                            else Console.WriteLine("Error:: Invalied query requested and try usage help..");
                        }
                        else if (string.Compare(args[1], "-DebugLevel", true) == 0)
                        {
                            // Level string is taken as given from the third argument, such as 0,1.
                            arParam = new object[] { args[2] };
                            if (objItkUtility.ProcessRequest("-log", "-Level", args[0], arParam))
                            {
                                objItkUtility.UpdateConfig();
                                Console.WriteLine("Request has been compeleted successfully..");
                            }
                            else Console.WriteLine("Error:: Invalied query requested and try usage help..");
                        }
                        else
                        {
                            if (objItkUtility.ProcessRequest(args[0], args[1], args[2], arParam))
                            {
                                objItkUtility.UpdateConfig();
                                Console.WriteLine("Request has been compeleted successfully...");
                            }
                            else Console.WriteLine("Error:: Invalied query requested and try usage help...");
                        }
                    }
                    else if (4 == args.Length)
                    {
                        Console.WriteLine("\nYour requested query is \"action " + args[1] + " on the type " + args[0] + " params " + args[2] + "\"");

                        if (string.Compare(args[1], "-reset", true) == 0) args[1] = "-r";
                        if (string.Compare(args[1], "-Debug", true) == 0)
                        {
                            if (objItkUtility.ProcessRequest("-log", args[2], args[0], arParam))
                            {
                                objItkUtility.UpdateConfig();
                                Console.WriteLine("Request has been compeleted successfully..");
                            }
                            else Console.WriteLine("Error:: Invalied query requested and try usage help..");
                        }
                        else if (string.Compare(args[1], "-DebugLevel", true) == 0)
                        {
                            arParam = new object[] { args[2] };
                            if (objItkUtility.ProcessRequest("-log", "-Level", args[0], arParam))
                            {
                                objItkUtility.UpdateConfig();
                                Console.WriteLine("Request has been compeleted successfully..");
                            }
                            else Console.WriteLine("Error:: Invalied query requested and try usage help..");
                        }
                        else
                        {
                            // The fourth argument travels in args, which ProcessRequest reads only
                            // for -log -level, as in -Log -Level -Inst 0,1; other requests ignore
                            // it.
                            arParam = new object[] { args[3] };

                            //send -on -file environment variable
                            if (objItkUtility.ProcessRequest(args[0], args[1], args[2], arParam))
                            {
                                objItkUtility.UpdateConfig();
                                Console.WriteLine("Request has been compeleted successfully....");
                            }
                            else Console.WriteLine("Error:: Invalied query requested and try usage help....");
                        }
                    }
                }
            }
            else
            {
                Console.WriteLine("\nUsage Error: Invalid options specified\n");
                objItkUtility.Help();
            }
        }
        catch (Exception e)
        {
            // Catches failures from the components file, such as a load error or a node without n,
            // and UpdateConfig's rethrow, then shows the usage.
            Console.WriteLine("\nItkUtility Exception:" + e.Message + " \n");
            objItkUtility.Help();
        }//end try-catch structure
    }

    /// <summary>
    /// Chooses configFilePath from the last argument and sets the component flags; Main calls it
    /// with the command line and again with an empty array when no components file exists. The
    /// value after -componentname: is lower-cased, so all matches in any casing and
    /// single-component folders and files are named in lower case. Example: -Inst -On
    /// -ComponentName:Sales gives &lt;current dir&gt;\sales\sales_itkstatus.config and sets
    /// bCompLevel. Returns false only after printing the help for an exception, such as a folder
    /// that cannot be created.
    /// </summary>
    public bool GetConfigFileName(string[] args)
    {
        try
        {
            // bAllComponent is cleared on every call, but bCompLevel is not.
            bAllComponent = false;
            if (args.Length > 0)
            {
                string sLastVal = args[args.Length - 1];
                sLastVal = sLastVal.ToLower();
                // Contains rather than a prefix test, so the marker is found anywhere in the last
                // argument, and Replace removes it wherever it is.
                if (sLastVal.Contains("-componentname:"))
                {
                    string sValue = sLastVal.Replace("-componentname:", "");
                    if (sValue != "all")
                    {
                        configFilePath = Environment.CurrentDirectory + "\\" + sValue + "\\";
                        if (!Directory.Exists(configFilePath))
                            Directory.CreateDirectory(Environment.CurrentDirectory + "\\" + sValue + "\\");
                        configFilePath = configFilePath + sValue + "_itkstatus.config";
                        bCompLevel = true;
                    }
                    else if (sValue == "all")
                        bAllComponent = true;
                }
                else
                    configFilePath = Environment.CurrentDirectory + "\\itkstatus.config";
            }
            else
                configFilePath = Environment.CurrentDirectory + "\\itkstatus.config";

            return true;
        }
        catch (Exception e)
        {
            Console.WriteLine("\nItkUtility Exception:" + e.Message + " \n");
            Help();
            return false;
        }
    }

    /// <summary>
    /// Points configFilePath at &lt;current dir&gt;\&lt;name&gt;\&lt;name&gt;_itkstatus.config for
    /// one entry of the components list, creating the folder first. Unlike GetConfigFileName it
    /// keeps the name's casing and leaves both flags alone, so bAllComponent stays true and new
    /// files get the component template.
    /// </summary>
    public bool SetConfigFileName(string sComponentName)
    {
        try
        {
            configFilePath = Environment.CurrentDirectory + "\\" + sComponentName;
            if (!Directory.Exists(configFilePath))
                Directory.CreateDirectory(configFilePath);
            configFilePath = configFilePath + "\\" + sComponentName + "_itkstatus.config";

            return true;
        }
        catch (Exception e)
        {
            Console.WriteLine("\nItkUtility Exception:" + e.Message + " \n");
            Help();
            return false;
        }

    }
}
