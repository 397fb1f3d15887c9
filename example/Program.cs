// The example: does the VW runtime's part (and no more) to start the screens of activity amplanmntacplan
// on the stand-in runtime (stubs/). It opens a session, creates the activity, opens the screen named on
// the command line (PreProcess1-3, GetScreenData) and prints the screen XML; the options that follow run
// in their order; at the end it prints the session's messages.
using System;
using System.IO;
using System.Xml;
using Ramco.VW.RT.Web.Core;

namespace BasAMPlanExample
{
    public static class Program
    {
        const string Activity = "amplanmntacplan";

        const string Usage =
@"usage: BasAMPlanExample.exe SCREEN [options]
  SCREEN            amplanmntacplanmn, amplanmntacplanent, amplanmntacplnaddtsk, amplanmntacplnrelpck or zbanmainsrmltwud
  --post FILE       post a screen XML as printed (its ii attributes and its ci controls), then print the screen XML
  --service NAME    run the screen's service NAME
  --task NAME       print the data of the screen's task NAME
  --lang ID         login language (default 1)
Environment: _ITKPATH_ (the ITK folder), VW_SERVICE_DATA (the stand-in application server's folder); the
application folder is the current directory.";

        public static int Main(string[] args)
        {
            if (args.Length == 0 || args[0].StartsWith("-"))
            {
                Console.WriteLine(Usage);
                return 1;
            }
            string language = "1";
            for (int i = 1; i + 1 < args.Length; i++)
                if (args[i] == "--lang") language = args[i + 1];

            SessionManager session = SessionManager.Open(Environment.CurrentDirectory, Activity + "_" + args[0] + ".htm", string.Empty, Console.Out);
            session.GetContextObject().SetContextValue("SCT_LOGINLANGID", language);
            session.AddActivity(Activity, new amplanmntacplan.activity());
            int result = 0;
            try
            {
                IILBO screen = Open(session, args[0]);
                Print(ScreenData(screen));
                for (int i = 1; i + 1 < args.Length; i += 2)
                {
                    string value = args[i + 1];
                    switch (args[i])
                    {
                        case "--post":
                            Post(screen, value);
                            Print(ScreenData(screen));
                            break;
                        case "--service":
                            session.GetContextObject().SetContextValue("SCT_CURRENT_TASK", value);
                            Console.WriteLine("service " + value + ": " + screen.ExecuteService(value));
                            break;
                        case "--task":
                            Print(TaskData(screen, value));
                            break;
                        case "--lang":
                            break;
                        default:
                            Console.WriteLine(Usage);
                            return 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("error: " + ex.Message);
                result = 2;
            }
            foreach (string[] message in session.Messages.Rows)
                Console.WriteLine("message " + message[0] + ": " + message[1] + " (" + message[2] + ")");
            return result;
        }

        // Opens a screen as the runtime does: the activity's screen, made current, PreProcess1-3.
        public static IILBO Open(SessionManager session, string ilbo)
        {
            IILBO screen = session.GetActivity(Activity).GetILBO(ilbo);
            session.SetCurrentScreen(Activity, ilbo, screen);
            screen.PreProcess1();
            screen.PreProcess2();
            screen.PreProcess3();
            return screen;
        }

        public static XmlElement ScreenData(IILBO screen)
        {
            XmlDocument document = new XmlDocument();
            XmlElement node = document.CreateElement("screen");
            document.AppendChild(node);
            screen.GetScreenData(string.Empty, node);
            return node;
        }

        public static XmlElement TaskData(IILBO screen, string task)
        {
            XmlDocument document = new XmlDocument();
            XmlElement node = document.CreateElement("task");
            node.SetAttribute("n", task);
            document.AppendChild(node);
            screen.GetTaskData(string.Empty, task, node);
            return node;
        }

        // Posts a printed screen XML back: the screen node carries the ii attributes, its first child the ci controls.
        public static void Post(IILBO screen, string file)
        {
            XmlDocument printed = new XmlDocument();
            printed.Load(file);
            XmlElement info = (XmlElement)printed.DocumentElement.SelectSingleNode("ii");
            XmlDocument document = new XmlDocument();
            XmlElement node = document.CreateElement("screen");
            document.AppendChild(node);
            foreach (string attribute in new string[] { "fc", "ihsp", "ivsp" })
                node.SetAttribute(attribute, info == null ? string.Empty : info.GetAttribute(attribute));
            node.AppendChild(document.ImportNode(printed.DocumentElement.SelectSingleNode("ci"), true));
            screen.UpdateScreenData(string.Empty, node);
        }

        static void Print(XmlElement node)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
            using (XmlWriter writer = XmlWriter.Create(Console.Out, settings))
                node.WriteTo(writer);
            Console.WriteLine();
        }
    }
}
