/*
 * Drives four screens of one activity through Program's Open, ScreenData, Post and TaskData calls
 * and through the screen's ExecuteService, using files laid out under TestFolder's root. The
 * constructor writes the ITK configuration, callout and link data. It also writes each screen's
 * links, state, multilingual, glossary and control-extension files, putting the screen's name into
 * each so a screen's own content can be recognised. A test first writes service replies with
 * Reply, because Open already runs the init and fetch services. It then reads the screen XML,
 * edits and posts one value, runs a task and checks with Request what the server received. Open
 * stores the session that RunTask and the message checks read, so each test calls it before them.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using BasAMPlanExample;
using Ramco.VW.RT.Web.Core;
using Xunit;

/**
 * The four screens of activity amplanmntacplan (jobs 2-5, 9), started as the example does the runtime's part:
 * opened with the replies of their init and fetch services and the ITK files under a temporary _ITKPATH_,
 * an edited screen posted back, a transaction service run and its task's data read.
 */
[Collection("cwd")]
public class ScreensTests : TestFolder
{
    /// <summary>
    /// Prefixed to each screen's page name, so Open("amplanmntacplanmn") opens
    /// "amplanmntacplan_amplanmntacplanmn.htm", the display URL checked in the main-screen test.
    /// </summary>
    private const string Activity = "amplanmntacplan";

    /// <summary>
    /// Null until Open runs; xUnit builds a new instance per test, so no session carries over
    /// between tests.
    /// </summary>
    private SessionManager session;

    public ScreensTests()
    {
        // These flags turn on the state, link, glossary and multilingual content and the callout
        // enabled value that AssertItkContent reads back for every screen.
        Write("itk/_ITK_/itkstatus.config", "<ItkConfiguration><callout><web mode='0'/></callout><state enabled='True'/><link enabled='True'/>" +
            "<glossary enabled='True'/><ml enabled='True'/></ItkConfiguration>");
        // Names the four screens of the activity that the tests open.
        Write("itk/_ITK_/BasAMPlan/DLink/amplanmntacplan_linkdata.xml", "<activity><ilbos><ilbo name='amplanmntacplanmn'/><ilbo name='amplanmntacplanent'/>" +
            "<ilbo name='amplanmntacplnaddtsk'/><ilbo name='amplanmntacplnrelpck'/></ilbos></activity>");
        // Every screen asks for the action extension amplanmntacplan_, which is not there, and for the client extension.
        Write("itk/_ITK_/BasAMPlan/Callout/amplanmntacplan_callout.xml", "<callout><ilbo name='amplanmntacplanmn' action='y' client='y'/>" +
            "<ilbo name='amplanmntacplanent' action='y' client='y'/><ilbo name='amplanmntacplnaddtsk' action='y' client='y'/>" +
            "<ilbo name='amplanmntacplnrelpck' action='y' client='y'/></callout>");
        foreach (string ilbo in new string[] { "amplanmntacplanmn", "amplanmntacplanent", "amplanmntacplnaddtsk", "amplanmntacplnrelpck" })
        {
            // The {0} placeholder stays in for the folder: with "DLink" and "amplanmntacplanmn" it
            // gives "itk/_ITK_/BasAMPlan/DLink/amplanmntacplan_amplanmntacplanmn", then each file
            // adds its own suffix.
            string prefix = "itk/_ITK_/BasAMPlan/{0}/amplanmntacplan_" + ilbo;
            Write(string.Format(prefix, "DLink") + "_link_offline.xml", "<_links><li n='lnkplan' dsc='Links of " + ilbo + "'/></_links>");
            // Task tskstdscreeninit points to state s1, whose focuscontrol is the screen name;
            // AssertItkContent reads that value from nci/_statecontent_.
            Write(string.Format(prefix, "State") + "_state_offline.xml", "<offline_state><tasks><task name='tskstdscreeninit' state_id='s1'/></tasks>" +
                "<states><state id='s1' systemstate='new' focuscontrol='" + ilbo + "'/></states></offline_state>");
            Write(string.Format(prefix, "State") + "_ml.xml", "<ml><st><" + ilbo + "/></st></ml>");
            Write(string.Format(prefix, "Glossary") + "_glossary.xml", "<config><activities><activity><ilbos><ilbo name='" + ilbo + "'><g t='Plan'/></ilbo></ilbos></activity></activities></config>");
            // Binds itk_text_01 to task amplanmntacplanui1 with an icon named after the screen;
            // the main-screen test reads itk_text_01 back through that task's data.
            Write(string.Format(prefix, "ControlExtensions") + "_ce.xml", "<controlextensions><control id='itk_text_01' view='itk_text_01' dataitem='customerref'>" +
                "<icon src='" + ilbo + ".gif'/><task name='amplanmntacplanui1'/></control></controlextensions>");
        }
    }

    // The stand-in application server's reply to a service: the segments inside VW-TD.
    private void Reply(string service, string segments)
    {
        // The reply must be written before its service runs; writing the same service again
        // replaces the earlier reply.
        File.WriteAllText(Path.Combine(serviceFolder, service + ".xml"), "<VW-TD>" + segments + "</VW-TD>");
    }

    // What the application server received for a service.
    private string Request(string service, string xpath)
    {
        XmlDocument request = new XmlDocument();
        // The ".in.xml" request exists only after the service has run, so calling this earlier
        // makes Load throw.
        request.Load(Path.Combine(serviceFolder, service + ".in.xml"));
        // The xpath is relative to the document element and must select a node with a value, such
        // as an attribute; a path matching nothing throws NullReferenceException here.
        return request.DocumentElement.SelectSingleNode(xpath).Value;
    }

    // Opens a session and the screen as Program.Main does.
    private IILBO Open(string ilbo)
    {
        // Page output goes to a StringWriter that nothing reads.
        session = SessionManager.Open(applicationFolder, Activity + "_" + ilbo + ".htm", string.Empty, new StringWriter());
        // Sets the login language in the session context before the activity is added and the
        // screen opened.
        session.GetContextObject().SetContextValue("SCT_LOGINLANGID", "1");
        session.AddActivity(Activity, new amplanmntacplan.activity());
        return Program.Open(session, ilbo);
    }

    // Posts the screen XML back after setting one value of it, as a user edits the printed screen.
    private void PostEdited(IILBO screen, XmlElement data, string control, string view, int row, string value)
    {
        // Only an existing cell can be edited: a path matching nothing gives null and throws
        // before anything is posted.
        data.SelectSingleNode(ValuePath(control, view, row)).InnerText = value;
        // Each post overwrites the same post.xml in the root folder, which Dispose deletes with
        // the rest.
        string file = Path.Combine(rootFolder, "post.xml");
        data.OwnerDocument.Save(file);
        Program.Post(screen, file);
    }

    // Runs a task's service as Program.Main does and gives the task's data.
    private XmlElement RunTask(IILBO screen, string service, string task)
    {
        // The current task is set in the context before the service runs, and the same name
        // selects the task data returned.
        session.GetContextObject().SetContextValue("SCT_CURRENT_TASK", task);
        // A false result from the service fails the test here, before any task data is read.
        Assert.True(screen.ExecuteService(service));
        return Program.TaskData(screen, task);
    }

    private static string ValuePath(string control, string view, int row)
    {
        // ("mltwudtls", "2", 2) gives "ci/c[@n='mltwudtls']/r[@i='2']/v[@n='2']", the second view
        // of the grid's second row.
        return "ci/c[@n='" + control + "']/r[@i='" + row + "']/v[@n='" + view + "']";
    }

    private static string Value(XmlElement data, string control, string view, int row = 1)
    {
        XmlNode value = data.SelectSingleNode(ValuePath(control, view, row));
        // Null for a missing cell lets Assert.Equal report a mismatch instead of throwing.
        return value == null ? null : value.InnerText;
    }

    private static string List(XmlElement data, string control, string view)
    {
        // Joins the option texts in document order, e.g. Open and Closed give "Open|Closed"; no
        // options give an empty string.
        return string.Join("|", data.SelectNodes("ci/c[@n='" + control + "']/l[@n='" + view + "']/o").Cast<XmlNode>().Select(o => o.InnerText));
    }

    // Quick links, state, launch state, glossary, control extension icons and the client callout flag of the screen's own files.
    private static void AssertItkContent(XmlElement data, string ilbo)
    {
        Assert.Equal("Links of " + ilbo, data.SelectSingleNode("dlink/_links/li/@dsc").Value);
        // The link description also appears as the option text of the link combo, and its hidden
        // view holds the link name.
        Assert.Equal("Links of " + ilbo, List(data, "itk_select_link", "itk_select_link"));
        Assert.Equal("lnkplan", List(data, "itk_select_link", "itk_select_link_hv"));
        Assert.Equal(ilbo, data.SelectSingleNode("nci/_statecontent_/state/@focuscontrol").Value);
        Assert.NotNull(data.SelectSingleNode("st/" + ilbo));
        Assert.Equal("Plan", data.SelectSingleNode("glossary/ilbo[@name='" + ilbo + "']/g/@t").Value);
        Assert.Equal(ilbo + ".gif", data.SelectSingleNode("controlextensions/c[@n='itk_text_01']/icon/@src").Value);
        Assert.Equal("True", data.SelectSingleNode("callout/@enabled").Value);
    }

    [Fact]
    public void MainScreenOpensWithItsDataTakesPostAndGivesTaskData()
    {
        // The init reply fills the status combo; the fetch reply fills the header, the extension
        // value in le__hdrseg and two grid rows.
        Reply("ampl_planmain_ser_ini", "<planningstatus_cbseg><I planningstatus='Open'/><I planningstatus='Closed'/></planningstatus_cbseg>");
        Reply("ampl_planmain_fet_ser", "<sseg><I aircraftregno='VT-ABC'/></sseg><le__hdrseg><I itk_text_01='Ext'/></le__hdrseg>" +
            "<mseg><I2 workunitcodemlt='WU1' workunitdescmlt='Wheel'/><I2 workunitcodemlt='WU2' workunitdescmlt='Brake'/></mseg>");

        IILBO screen = Open("amplanmntacplanmn");
        XmlElement data = Program.ScreenData(screen);
        AssertItkContent(data, "amplanmntacplanmn");
        Assert.Equal("Open|Closed", List(data, "cmbplnstatus", "cmbplnstatus"));
        Assert.Equal("VT-ABC", Value(data, "txtacregno", "txtacregno"));
        // Row 2, view "2" holds the second row's description, "Brake".
        Assert.Equal("Brake", Value(data, "mltwudtls", "2", 2));

        PostEdited(screen, data, "mltwudtls", "2", 2, "Brake unit");
        XmlElement posted = Program.ScreenData(screen);
        Assert.Equal("Brake unit", Value(posted, "mltwudtls", "2", 2));
        // Row 1 keeps its fetched value, so the post changed only the edited cell.
        Assert.Equal("WU1", Value(posted, "mltwudtls", "1", 1));
        Assert.Equal("Ext", Value(Program.TaskData(screen, "amplanmntacplanui1"), "itk_text_01", "itk_text_01"));
        Assert.Equal("amplanmntacplan_amplanmntacplanmn.htm", screen.GetDisplayURL(string.Empty));
        // Opening, posting and reading recorded no message rows.
        Assert.Empty(session.Messages.Rows);
    }

    [Fact]
    public void PlanReviewScreenSubmitsItsPostedValues()
    {
        Reply("ampl_sumplan_ser_ini", "<pelmnt_cbseg><I planningelement='Package' designparamcode04='PKG'/><I planningelement='Task' designparamcode04='TSK'/></pelmnt_cbseg>");
        Reply("ampl_sumplan_ser_fet", "<sseg><I frmtodate='01/01/2026'/></sseg><le__hdrseg><I itk_text_01='Note'/></le__hdrseg>");
        Reply("ampl_sumplan_ser_sub", "<sseg><I nrcrds='2'/></sseg><mlt_mseg><I2 lineno='1' wccodemlt='WC1'/><I2 lineno='2' wccodemlt='WC2'/></mlt_mseg>");

        IILBO screen = Open("amplanmntacplanent");
        XmlElement data = Program.ScreenData(screen);
        AssertItkContent(data, "amplanmntacplanent");
        Assert.Equal("Package|Task", List(data, "cmbplnele", "cmbplnele"));
        // One combo carries two views: the shown elements and the hidden codes from the same reply
        // rows.
        Assert.Equal("PKG|TSK", List(data, "cmbplnele", "hdesignparamcode04"));
        Assert.Equal("01/01/2026", Value(data, "txtfrmdate", "txtfrmdate"));

        PostEdited(screen, data, "itk_text_01", "itk_text_01", 1, "Edited note");
        Assert.Equal("Edited note", Value(Program.ScreenData(screen), "itk_text_01", "itk_text_01"));
        // The request of the submit service holds both the posted edit and the fetched header
        // value, so posted data reaches the service.
        XmlElement task = RunTask(screen, "ampl_sumplan_ser_sub", "amplanmntacplansub");
        Assert.Equal("Edited note", Request("ampl_sumplan_ser_sub", "le__hdrseg/I/@itk_text_01"));
        Assert.Equal("01/01/2026", Request("ampl_sumplan_ser_sub", "sseg/I/@frmtodate"));
        Assert.Equal("2", Value(task, "txthidenrcrds", "txthidenrcrds"));
        // View "6" of grid mlwumlt row 2 takes wccodemlt from the second reply row.
        Assert.Equal("WC2", Value(task, "mlwumlt", "6", 2));
        Assert.Empty(session.Messages.Rows);
    }

    [Fact]
    public void AddTaskScreenSubmitsItsPostedGrid()
    {
        Reply("ampl_sumplan_addtsk_ser_ini", "<doccat_cmbseg><I doccategory='Routine'/><I doccategory='Special'/></doccat_cmbseg>");
        Reply("ampl_sumplan_addtsk_ser_fet", "<sseg><I acregno='VT-XYZ' pckgno='PK1'/></sseg><mseg><I2 taskno='T1' taskdesc='Inspect'/><I2 taskno='T2' taskdesc='Lube'/></mseg>");
        Reply("ampl_sumplan_addtsk_ser_sub", "<sseg><I guid='G-42' customerorder='CO-7'/></sseg>");

        IILBO screen = Open("amplanmntacplnaddtsk");
        XmlElement data = Program.ScreenData(screen);
        AssertItkContent(data, "amplanmntacplnaddtsk");
        Assert.Equal("Routine|Special", List(data, "cmbdoccategory", "cmbdoccategory"));
        Assert.Equal("VT-XYZ", Value(data, "dspacregno", "dspacregno"));
        Assert.Equal("Lube", Value(data, "mlmlttskdet", "2", 2));

        PostEdited(screen, data, "mlmlttskdet", "2", 2, "Grease");
        XmlElement task = RunTask(screen, "ampl_sumplan_addtsk_ser_sub", "banmaincramplantr");
        // The submit request sends the grid rows in segment mrseg, not mseg as in the fetch reply;
        // row 2 carries the posted "Grease".
        Assert.Equal("Grease", Request("ampl_sumplan_addtsk_ser_sub", "mrseg/I2[2]/@taskdesc"));
        Assert.Equal("PK1", Request("ampl_sumplan_addtsk_ser_sub", "sseg/I/@pckgno"));
        Assert.Equal("G-42", Value(task, "hdnguid", "hdnguid"));
        Assert.Equal("CO-7", Value(task, "txtcustomerno", "txtcustomerno"));
        // The task data still shows the posted grid value after the submit reply, which had no
        // grid segment.
        Assert.Equal("Grease", Value(task, "mlmlttskdet", "2", 2));
        Assert.Empty(session.Messages.Rows);
    }

    [Fact]
    public void ReleasePackageScreenReleasesItsPostedPackages()
    {
        Reply("ampl_sumplan_rel_ini", "<primwc_cmbseg><I primwccode='HGR1'/><I primwccode='HGR2'/></primwc_cmbseg>");
        Reply("ampl_sumplan_rel_fet", "<sseg><I guid='G-1'/></sseg><rel_mseg><I2 pckgno='PK1'/><I2 pckgno='PK2'/></rel_mseg>");
        Reply("ampl_sumplan_rel_trn", "<le__hdrseg><I itk_text_01='Released'/></le__hdrseg>");

        IILBO screen = Open("amplanmntacplnrelpck");
        XmlElement data = Program.ScreenData(screen);
        AssertItkContent(data, "amplanmntacplnrelpck");
        // Here the combo options sit inside grid column "3" rather than on a separate control.
        Assert.Equal("HGR1|HGR2", List(data, "mlmltpckgdet", "3"));
        Assert.Equal("G-1", Value(data, "hdnguid", "hdnguid"));
        Assert.Equal("PK2", Value(data, "mlmltpckgdet", "2", 2));

        // Changes row 1 from PK1 to PK9, which the release request must carry in its first mseg
        // row.
        PostEdited(screen, data, "mlmltpckgdet", "2", 1, "PK9");
        XmlElement task = RunTask(screen, "ampl_sumplan_rel_trn", "banmainreamplantr");
        Assert.Equal("PK9", Request("ampl_sumplan_rel_trn", "mseg/I2[1]/@pckgno"));
        Assert.Equal("G-1", Request("ampl_sumplan_rel_trn", "sseg/I/@guid"));
        Assert.Equal("Released", Value(task, "itk_text_01", "itk_text_01"));
        Assert.Empty(session.Messages.Rows);
    }

    [Fact]
    public void WrongScreenControlAndTabEndInMessages()
    {
        IILBO screen = Open("amplanmntacplnrelpck");
        // The unknown screen throws but leaves the session open for the rest of the test.
        Assert.ThrowsAny<Exception>(() => Program.Open(session, "amplanmntacplnxxx"));
        string file = Path.Combine(rootFolder, "post.xml");
        // A post naming an unknown control throws.
        File.WriteAllText(file, "<screen><ii fc='' ihsp='' ivsp=''/><ci><c n='txtunknown'/></ci></screen>");
        Assert.ThrowsAny<Exception>(() => Program.Post(screen, file));
        IILBO planReview = Program.Open(session, "amplanmntacplanent");
        // Asking the plan review screen for an unknown tab throws.
        Assert.ThrowsAny<Exception>(() => planReview.GetScreenData("tab2", new XmlDocument().CreateElement("screen")));

        // Each failure adds one message row in order; columns 0 and 1 of a row, joined by a space,
        // give the code and text.
        Assert.Equal(new string[] { "Act0001 Invalid ILBOCode", "ILBO0010 Invalid ControlID", "ILBO0016 Invalid TabName" },
            session.Messages.Rows.Select(row => row[0] + " " + row[1]).ToArray());
    }
}
