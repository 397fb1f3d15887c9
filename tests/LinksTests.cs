/*
 * Runs screen links, the zoom view and screen instances through the example's Program helpers on a
 * SessionManager, with the ITK link file and switches written under a temporary folder. The
 * constructor writes the switch file with links on, a link data file for one task, and the service
 * replies that the screens' fetches read. It then opens the session and registers the activity, so
 * each test gets a new session. Tests that change a switch rewrite its file between calls, and the
 * next call reads the new value.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using BasAMPlanExample;
using Ramco.VW.RT.Web.Controls;
using Ramco.VW.RT.Web.Core;
using Xunit;

/**
 * Links between screens, the zoom view and several instances of a screen (jobs 6-8), run as the example does the
 * runtime's part: the main screen is fetched with two work units, the link file and the switches are under a
 * temporary _ITKPATH_.
 */
[Collection("cwd")]
public class LinksTests : TestFolder
{
    private const string Activity = "amplanmntacplan";
    private const string Main = "amplanmntacplanmn";
    private const string AddTask = "amplanmntacplnaddtsk";

    private readonly SessionManager session;

    public LinksTests()
    {
        // Links must be enabled here for Link to proceed; the refusal test overwrites this file
        // with False.
        Write("itk/_ITK_/itkstatus.config", "<ItkConfiguration><link enabled='True'/></ItkConfiguration>");
        // Link task amplanmntacplanlnk5 of the main screen: its aircraft and work units into the add task screen, the customer order back.
        Write("itk/_ITK_/BasAMPlan/DLink/amplanmntacplan_linkdata.xml", "<activity><ilbos>" +
            "<ilbo name='amplanmntacplanmn'><subscribers><task name='amplanmntacplanlnk5' tgtcomponent='BasAMPlan' tgtactivity='amplanmntacplan' tgtilbo='amplanmntacplnaddtsk' tgtlinkid='90001'>" +
            Map("acregno", "false", "txtacregno", "txtacregno", "i") + Map("taskno", "true", "mltwudtls", "1", "i") +
            Map("taskdesc", "true", "mltwudtls", "2", "i") + Map("customerorder", "false", "txtcustorder", "txtcustorder", "o") +
            "</task></subscribers></ilbo>" +
            "<ilbo name='amplanmntacplnaddtsk'><publishers><link id='90001'><i>" +
            "<di name='acregno' control='dspacregno' view='dspacregno' rtrmultiple='false'/>" +
            "<di name='taskno' control='mlmlttskdet' view='1' rtrmultiple='true'/><di name='taskdesc' control='mlmlttskdet' view='2' rtrmultiple='true'/>" +
            "</i><o><di name='customerorder' control='txtcustomerno' view='txtcustomerno' rtrmultiple='false'/></o></link></publishers></ilbo>" +
            "</ilbos></activity>");
        // The init reply gives the combo list WC1, WC2, which the zoom test later finds as the
        // options of column c8.
        Write("services/ampl_planmain_ser_ini.xml", "<VW-TD><wccodemlt_cbseg><I2 wccodemlt='WC1'/><I2 wccodemlt='WC2'/></wccodemlt_cbseg></VW-TD>");
        // The main screen's fetch gives one header aircraft and two grid rows; these are the
        // values the link carries and the zoom shows.
        Write("services/ampl_planmain_fet_ser.xml", "<VW-TD><sseg><I aircraftregno='VT-ABC'/></sseg><mseg>" +
            "<I2 workunitcodemlt='WU-1' workunitdescmlt='Wheel check' wccodemlt='WC1'/><I2 workunitcodemlt='WU-2' workunitdescmlt='Engine wash' wccodemlt='WC2'/></mseg></VW-TD>");
        // The add-task screen's fetch returns CO-77, which the flow "o" mapping sends back into
        // the main screen.
        Write("services/ampl_sumplan_addtsk_ser_fet.xml", "<VW-TD><sseg><I customerorder='CO-77'/></sseg></VW-TD>");
        session = SessionManager.Open(applicationFolder, "amplanmntacplan_amplanmntacplanmn.htm", string.Empty, new StringWriter());
        session.GetContextObject().SetContextValue("SCT_LOGINLANGID", "1");
        session.AddActivity(Activity, new amplanmntacplan.activity());
    }

    /// <summary>
    /// Each dimap joins a target data item to a control and view of the main screen. Flow "i"
    /// carries values into the target and "o" carries them back, and with rtrmultiple "true" the
    /// view is a grid column such as "1".
    /// </summary>
    private static string Map(string dataItem, string multiple, string control, string view, string flow)
    {
        return "<dimap tgtdataitem='" + dataItem + "' rtrmultiple='" + multiple + "' ilbo='amplanmntacplanmn' control='" + control + "' view='" + view + "' flow='" + flow + "'/>";
    }

    private static string Value(IILBO screen, string control, string view, long instance)
    {
        return screen.GetControl(control).GetControlValue(view, instance);
    }

    [Fact]
    public void LinkTaskCarriesHeaderAndTwoRowsIntoTargetAndCustomerOrderBack()
    {
        IILBO source = Program.Open(session, Main);

        // The task name is given in mixed case while the file uses lowercase, and the lookup still
        // finds amplanmntacplanlnk5.
        IILBO target = Program.Link(session, Main, "AMPlanMntAcPlanLnk5");

        Assert.Equal(AddTask, session.LaunchedILBO);
        Assert.Same(target, session.GetScreenObject(Activity, AddTask));
        Assert.Equal(Main, ((IContext)target).GetContextValue("ICT_PARENTILBO"));
        Assert.Equal("VT-ABC", Value(target, "dspacregno", "dspacregno", 1));
        // Both grid rows reach the target grid in order, with each row's columns 1 and 2 staying
        // together.
        Assert.Equal(new[] { "WU-1", "Wheel check", "WU-2", "Engine wash" },
            new[] { Value(target, "mlmlttskdet", "1", 1), Value(target, "mlmlttskdet", "2", 1), Value(target, "mlmlttskdet", "1", 2), Value(target, "mlmlttskdet", "2", 2) });
        // The target's fetch request, saved as an .in.xml file beside the reply, holds the linked
        // aircraft, so the header value reached the service input.
        Assert.Contains("acregno=\"VT-ABC\"", File.ReadAllText(Path.Combine(rootFolder, "services", "ampl_sumplan_addtsk_ser_fet.in.xml")));
        Assert.Equal("CO-77", Value(source, "txtcustorder", "txtcustorder", 1));
        Assert.Empty(session.Messages.Rows);
    }

    [Fact]
    public void LinkTaskMissingFromFileOrWithLinksOffIsRefused()
    {
        Program.Open(session, Main);

        Exception missing = Assert.Throws<Exception>(() => Program.Link(session, Main, "AMPlanMntAcPlanLnk6"));
        Assert.Contains("Subscriber link data should not be null for the task -amplanmntacplanlnk6", missing.Message);

        Write("itk/_ITK_/itkstatus.config", "<ItkConfiguration><link enabled='False'/></ItkConfiguration>");
        Exception off = Assert.Throws<Exception>(() => Program.Link(session, Main, "AMPlanMntAcPlanLnk5"));
        Assert.Equal("Links are switched off: AMPlanMntAcPlanLnk5", off.Message);
        // With links off, the call is refused before any screen is launched, so LaunchedILBO stays
        // null.
        Assert.Null(session.LaunchedILBO);
    }

    [Fact]
    public void ZoomShowsMainScreenGridCurrentRowAndRunsItsTask()
    {
        Program.Open(session, Main);

        // Zoom on row "2" of mltwudtls opens the zoom screen under the same activity, with the
        // parent activity, screen and grid in its context.
        IILBO zoom = Program.Zoom(session, Main, "mltwudtls", "2");

        Assert.Same(zoom, session.GetScreenObject(Activity, "zbanmainsrmltwud"));
        IContext context = (IContext)zoom;
        Assert.Equal(new object[] { Activity, Main, "mltwudtls" },
            new[] { "ICT_PARENTACTIVITY", "ICT_PARENTILBO", "ICT_PARENTCONTROL" }.Select(name => context.GetContextValue(name)).ToArray());
        XmlElement screen = Program.ScreenData(zoom);
        // The zoom data takes row 2 as its current row and copies that row's values into columns
        // c1, c2 and c8, with c8's list holding both init options.
        Assert.Equal("2", screen.SelectSingleNode("ii/@cr").Value);
        Assert.Equal("WU-2", screen.SelectSingleNode("ci/c[@n='c1']/r/v").InnerText);
        Assert.Equal("Engine wash", screen.SelectSingleNode("ci/c[@n='c2']/r/v").InnerText);
        Assert.Equal("WC2", screen.SelectSingleNode("ci/c[@n='c8']/r/v").InnerText);
        Assert.Equal("WC1 WC2", string.Join(" ", screen.SelectNodes("ci/c[@n='c8']/l/o").Cast<XmlNode>().Select(o => o.InnerText)));
        Assert.True(Program.PerformTask(zoom, "mltwudtls", "tskzoommainsrmltwud"));
        // A second zoom on row 1 shows that row's code, so the zoom reloads rather than keeping
        // row 2.
        Assert.Equal("WU-1", Value(Program.Zoom(session, Main, "mltwudtls", "1"), "c1", "v1", 1));
        Assert.Empty(session.Messages.Rows);
    }

    [Fact]
    public void InstancesHoldTheirOwnValuesAndDisposingOneLeavesTheOther()
    {
        IActivityEx activity = (IActivityEx)session.GetActivity(Activity);
        IILBO first = Program.OpenInstance(session, AddTask, 1);
        first.GetControl("txtflightno").SetControlValue("txtflightno", "FL-1", 1);
        IILBO second = Program.OpenInstance(session, AddTask, 2);
        second.GetControl("txtflightno").SetControlValue("txtflightno", "FL-2", 1);

        Assert.NotSame(first, second);
        // GetScreenObject returns the instance opened last, while OpenInstance with number 1 still
        // gives back the first instance's value.
        Assert.Same(second, session.GetScreenObject(Activity, AddTask));
        Assert.Equal("FL-1", Value(Program.OpenInstance(session, AddTask, 1), "txtflightno", "txtflightno", 1));

        activity.DisposeILBOEx(AddTask, 1);
        Assert.Same(second, activity.GetILBOEx(AddTask, 2));
        Assert.Equal("FL-2", Value(second, "txtflightno", "txtflightno", 1));
        // Disposing instance 1 leaves instance 2 and its value in place; asking for instance 1
        // again yields a new object.
        Assert.NotSame(first, activity.GetILBOEx(AddTask, 1));

        IILBO single = Program.Open(session, AddTask);
        Program.Close(session, AddTask);
        // A plain Open and Close of the same screen replace the default object but leave the
        // numbered instance 2 alone.
        Assert.NotSame(single, session.GetScreenObject(Activity, AddTask));
        Assert.Same(second, activity.GetILBOEx(AddTask, 2));
    }
}
