// Stand-in for the VW runtime (not rebuilt): the session manager that the runtime keeps in
// HttpContext.Current.Session["SessionManager"], with the session context, the message object,
// the authorized activities, the object broker and the screen launcher.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;

namespace Ramco.VW.RT.Web.Core
{
    [Serializable]
    public class SessionManager : ISessionManager, IAuthorizedActivitiesAndOULists, IObjectBroker, IScreenObjectLauncher
    {
        private readonly SessionContext context = new SessionContext();
        private readonly MessageObject messages = new MessageObject();
        private readonly DataBroker dataBroker;
        private readonly Hashtable activities = new Hashtable();
        private readonly Hashtable currentScreens = new Hashtable();

        public SessionManager()
        {
            dataBroker = new DataBroker(this);
        }

        // Opens a session for the current thread: an ASP.NET request on the application folder, with an
        // in-process session that holds a new session manager.
        public static SessionManager Open(string applicationFolder, string page, string query, TextWriter output)
        {
            string folder = Path.GetFullPath(applicationFolder);
            if (!folder.EndsWith("/")) folder += "/";
            AppDomain domain = AppDomain.CurrentDomain;
            domain.SetData(".appDomain", "*");
            domain.SetData(".appPath", folder);
            domain.SetData(".appVPath", "/");
            domain.SetData(".hostingVirtualPath", "/");
            domain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(HttpRuntime).Assembly.Location));
            domain.SetData(".appId", "BasAMPlan");

            HttpContext httpContext = new HttpContext(new SimpleWorkerRequest(page, query ?? string.Empty, output));
            SessionStateUtility.AddHttpSessionStateToContext(httpContext, new HttpSessionStateContainer(
                Guid.NewGuid().ToString("N"), new SessionStateItemCollection(), new HttpStaticObjectsCollection(),
                20, true, HttpCookieMode.UseUri, SessionStateMode.InProc, false));
            HttpContext.Current = httpContext;

            SessionManager manager = new SessionManager();
            httpContext.Session["SessionManager"] = manager;
            return manager;
        }

        // Gives the session an activity: its screens can be reached and navigation to it is authorized.
        public void AddActivity(string sActivity, IActivity activity)
        {
            activities[sActivity] = activity;
        }

        public IActivity GetActivity(string sActivity)
        {
            IActivity activity = (IActivity)activities[sActivity];
            if (activity == null) throw new Exception("Activity not held by the session: " + sActivity);
            return activity;
        }

        // Makes a screen the current one of its activity (the one links, services and the object broker reach).
        public void SetCurrentScreen(string sActivity, string sILBO, IILBO screen)
        {
            currentScreens[sActivity + "/" + sILBO] = screen;
        }

        public IContext GetContextObject() { return context; }
        public IMessage GetMessageObject() { return messages; }
        public MessageObject Messages { get { return messages; } }
        public IDataBroker GetDataBroker() { return dataBroker; }
        public IServiceExecutor GetServiceExecutor() { return new ServiceExecutor(this); }
        public IAuthorizedActivitiesAndOULists GetAuthorizedInfoObject() { return this; }
        public IObjectBroker GetObjectBroker() { return this; }
        public IScreenObjectLauncher GetScreenObjectLauncher() { return this; }

        public bool IsNavigationAuthorized(string sActivity, string sTargetActivity)
        {
            foreach (string name in activities.Keys)
                if (string.Compare(name, sTargetActivity, true) == 0) return true;
            return false;
        }

        public object GetScreenObject(string sActivity, string sILBO)
        {
            object screen = currentScreens[sActivity + "/" + sILBO];
            return screen ?? GetActivity(sActivity).GetILBO(sILBO);
        }

        // The screen that the launcher made current last: the one the runtime opens next.
        public string LaunchedILBO { get; private set; }

        public string LaunchScreenObject(string sActivity, string sILBO, string sParentActivity, string sParentILBO, string sParentControl)
        {
            IILBO screen = GetActivity(sActivity).GetILBO(sILBO);
            IContext screenContext = (IContext)screen;
            screenContext.SetContextValue("ICT_PARENTACTIVITY", sParentActivity);
            screenContext.SetContextValue("ICT_PARENTILBO", sParentILBO);
            screenContext.SetContextValue("ICT_PARENTCONTROL", sParentControl);
            SetCurrentScreen(sActivity, sILBO, screen);
            LaunchedILBO = sILBO;
            return screen.GetDisplayURL(string.Empty);
        }
    }

    // The session context: a table of SCT_* values.
    [Serializable]
    public class SessionContext : IContext, IReportManager
    {
        private readonly Hashtable values = new Hashtable();

        public object GetContextValue(string sContextName) { return values[sContextName]; }
        public void SetContextValue(string sContextName, object sContextValue) { values[sContextName] = sContextValue; }
    }

    // The message object: the rows that AddMessage collects.
    [Serializable]
    public class MessageObject : IMessage
    {
        public readonly List<string[]> Rows = new List<string[]>();

        public void AddMessage(string sErrorNumber, string sMessage, string sMethod, string sCorrectiveMessage, string sSeverity)
        {
            Rows.Add(new string[] { sErrorNumber, sMessage, sMethod, sCorrectiveMessage, sSeverity });
        }
    }
}
