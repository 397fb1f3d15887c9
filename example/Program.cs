// The example: does the VW runtime's part (and no more) to start the screens of activity amplanmntacplan
// on the stand-in runtime (stubs/). It opens a session, creates the activity, opens the screen named on
// the command line (PreProcess1-3, GetScreenData) and prints the screen XML; the options that follow run
// in their order (a link task, a grid's zoom and the screens' instances as the runtime's event manager does them);
// at the end it prints the session's messages.
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Jallanix.Ui.Norvano.Utility;
using Ramco.VW.RT.Web.Controls;
using Ramco.VW.RT.Web.Core;

namespace BasAMPlanExample
{
    public static class Program
    {
        const string Component = "BasAMPlan";
        const string Activity = "amplanmntacplan";

        // The runtime's metadata of the activity's zoom task: the zoom task of the main screen's work unit grid opens
        // zbanmainsrmltwud through link 40248, whose data items d1..d64 take columns 1..64 of the grid's current row.
        const string ZoomTask = "tskzoommainsrmltwud", ZoomScreen = "zbanmainsrmltwud", ZoomLink = "40248";
        const int ZoomColumns = 64;

        const string Usage =
@"usage: BasAMPlanExample.exe SCREEN [options]
  SCREEN            amplanmntacplanmn, amplanmntacplanent, amplanmntacplnaddtsk, amplanmntacplnrelpck or zbanmainsrmltwud
  --post FILE       post a screen XML as printed (its ii attributes and its ci controls), then print the screen XML
  --service NAME    run the screen's service NAME
  --task NAME       print the data of the screen's task NAME
  --lang ID         login language (default 1)
  --open SCREEN     open another screen of the activity and print it; the options after it act on that screen
  --link TASK       run the screen's link task TASK (link file _ITK_/BasAMPlan/DLink/amplanmntacplan_linkdata.xml):
                    open and print its target screen, then print the screen again with the output items that came
                    back once the target had opened; the options after it act on the target
  --zoom GRID[:ROW] open the zoom screen of the grid's row ROW (default: the grid's current row, 1), print it and run
                    its task; the options after it act on the zoom screen
  --instance N      open instance N of the screen (GetILBOEx) and print it; the options after it act on that instance
  --dispose N       dispose instance N of the screen (DisposeILBOEx; 0: all its instances)
  --close SCREEN    close the screen SCREEN (DisposeILBO)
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
                string ilbo = args[0];
                IILBO screen = Open(session, ilbo);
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
                        case "--open":
                            ilbo = value;
                            screen = Open(session, ilbo);
                            Print(ScreenData(screen));
                            break;
                        case "--link":
                            IILBO source = screen;
                            screen = Link(session, ilbo, value);
                            ilbo = session.LaunchedILBO;
                            Print(ScreenData(screen));
                            Print(ScreenData(source));
                            break;
                        case "--zoom":
                            string[] gridRow = value.Split(':');
                            screen = Zoom(session, ilbo, gridRow[0], gridRow.Length > 1 ? gridRow[1] : null);
                            ilbo = ZoomScreen;
                            Print(ScreenData(screen));
                            Console.WriteLine("task " + ZoomTask + ": " + PerformTask(screen, gridRow[0], ZoomTask));
                            break;
                        case "--instance":
                            screen = OpenInstance(session, ilbo, long.Parse(value));
                            Print(ScreenData(screen));
                            break;
                        case "--dispose":
                            ((IActivityEx)session.GetActivity(Activity)).DisposeILBOEx(ilbo, long.Parse(value));
                            Console.WriteLine("disposed " + ilbo + " " + value);
                            break;
                        case "--close":
                            Close(session, value);
                            Console.WriteLine("closed " + value);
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
            return PreProcess(screen);
        }

        // Opens instance N of a screen as the runtime does: the activity's screen of that index, made current, PreProcess1-3.
        public static IILBO OpenInstance(SessionManager session, string ilbo, long index)
        {
            IILBO screen = ((IActivityEx)session.GetActivity(Activity)).GetILBOEx(ilbo, index);
            session.SetCurrentScreen(Activity, ilbo, screen);
            return PreProcess(screen);
        }

        // Closes a screen: the activity disposes it and it is no longer the current one.
        public static void Close(SessionManager session, string ilbo)
        {
            session.GetActivity(Activity).DisposeILBO(ilbo);
            session.SetCurrentScreen(Activity, ilbo, null);
        }

        static IILBO PreProcess(IILBO screen)
        {
            screen.PreProcess1();
            screen.PreProcess2();
            screen.PreProcess3();
            return screen;
        }

        // Runs a link task of a screen as the runtime's event manager does: a DynamicLink of the screen subscribes the
        // link and its data items and launches the target screen, which is then opened (its PreProcess1 transfers the link's
        // input items in); returning to the source then brings the link's output items back.
        public static IILBO Link(SessionManager session, string ilbo, string task)
        {
            DynamicLink link = new DynamicLink();
            link.InitializeLinkData(Component, Activity, ilbo);
            string url = string.Empty;
            if (!link.ExecuteDynamicLinkTask(Activity, ilbo, string.Empty, task, string.Empty, ref url))
                throw new Exception("Links are switched off: " + task);
            IILBO target = PreProcess((IILBO)session.GetScreenObject(Activity, session.LaunchedILBO));
            session.GetDataBroker().Transfer(TransferDirection.Out, Activity, session.LaunchedILBO);
            return target;
        }

        // Runs the zoom task of a grid as the runtime does: the zoom link from the grid's current row (ROW, when given,
        // becomes its CCT_CURRENTROW), then the zoom screen launched from the grid and opened.
        public static IILBO Zoom(SessionManager session, string ilbo, string grid, string row)
        {
            Multiline control = ((IILBO)session.GetScreenObject(Activity, ilbo)).GetControl(grid) as Multiline;
            if (control == null || control.GetZoomTask() != ZoomTask) throw new Exception("No zoom screen for the grid " + grid);
            if (row != null) control.SetContextValue("CCT_CURRENTROW", row);
            IDataBroker broker = session.GetDataBroker();
            long link = broker.SubscribeLink(Activity, ilbo, Activity, ZoomScreen, ZoomLink);
            for (int i = 1; i <= ZoomColumns; i++)
                broker.SubscribeData(link, "d" + i, FlowAttribute.FlowInput, false, ilbo, grid, i.ToString());
            session.GetScreenObjectLauncher().LaunchScreenObject(Activity, ZoomScreen, Activity, ilbo, grid);
            return PreProcess((IILBO)session.GetScreenObject(Activity, ZoomScreen));
        }

        // Runs a task of a screen through its PerformTask, where the screen has one (the runtime's event manager calls it).
        public static bool PerformTask(IILBO screen, string control, string task)
        {
            MethodInfo method = screen.GetType().GetMethod("PerformTask");
            if (method == null) throw new Exception("The screen has no PerformTask for the task " + task);
            return (bool)method.Invoke(screen, new object[] { control, task, string.Empty, null });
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
