/*
 * Calls the ITK library's data-driven task lookup, EZ report parameter builder and EZ report
 * runtime inside a request opened with SessionManager. The request's response goes to a
 * StringWriter that the tests read back. The constructor builds one TestScreen with a two-row grid
 * mlwu, a combo cmbmode and an edit txtac. The grid's current row, set through CCT_CURRENTROW,
 * decides which row's value a lookup takes.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using Jallanix.Ui.Norvano.Utility;
using Microsoft.Reporting.WebForms;
using Ramco.VW.RT.Web.Controls;
using Ramco.VW.RT.Web.Core;
using Xunit;

/**
 * Data-driven tasks, EZ report parameters and EZ report rendering of the ITK library, called inside a request
 * with the ITK files under _ITKPATH_.
 */
[Collection("cwd")]
public class ReportAndTaskTests : TestFolder
{
    private readonly StringWriter response = new StringWriter();
    private readonly TestScreen screen = new TestScreen();
    private readonly Multiline workUnits = new Multiline();

    public ReportAndTaskTests()
    {
        // The component folder under itkPath exists in every test, including those that write no
        // file into it.
        Directory.CreateDirectory(Path.Combine(itkPath, "BasAMPlan"));

        workUnits.SetIdentity("mlwu", ControlType.Multiline);
        // Grid rows are numbered from 1: row 1 is 101/Routine and row 2 is 102/Defect.
        workUnits.SetControlValue("wuno", "101", 1);
        workUnits.SetControlValue("wutype", "Routine", 1);
        workUnits.SetControlValue("wuno", "102", 2);
        workUnits.SetControlValue("wutype", "Defect", 2);
        Combo mode = new Combo();
        mode.SetIdentity("cmbmode", ControlType.Combo);
        mode.SetControlValue("mode", "Draft");
        Edit aircraft = new Edit();
        aircraft.SetIdentity("txtac", ControlType.Edit);
        aircraft.SetControlValue("ac", "VT-ABC");
        screen.Controls["mlwu"] = workUnits;
        screen.Controls["cmbmode"] = mode;
        screen.Controls["txtac"] = aircraft;
    }

    private SessionManager OpenRequest()
    {
        return SessionManager.Open(applicationFolder, "BasAMPlan/amplanmntacplanmn.aspx", "", response);
    }

    [Fact]
    public void DataDrivenTaskPicksTheTaskByTheControlValue()
    {
        Write("itk/_ITK_/itkstatus.config", "<ItkConfiguration><ddt enabled='True'/></ItkConfiguration>");
        // For each task, the ts list names the control and view whose value picks the task; the us
        // list maps each lowercase value to the task that then runs.
        Write("itk/_ITK_/BasAMPlan/datadriven/amplanmntacplan_amplanmntacplanmn_datadriventask.xml",
            "<ddt><ts><t n='tskprint' cid='mlwu' vn='wutype'/><t n='tsksave' cid='cmbmode' vn='mode'/></ts>"
            + "<us><u n='routine' tn='tskprintroutine'/><u n='defect' tn='tskprintdefect'/><u n='draft' tn='tsksavedraft'/></us></ddt>");
        SessionManager session = OpenRequest();
        workUnits.SetContextValue("CCT_CURRENTROW", "2");
        DataDrivenTask task = new DataDrivenTask();
        Hashtable tasks = new Hashtable();
        Hashtable taskControls = new Hashtable();

        task.PopulateItkDataDrivenTask(ref tasks, ref taskControls, "BasAMPlan", "amplanmntacplan", "amplanmntacplanmn");
        // Controls are stored as "control~~view" per task, and tasks are keyed by value, so
        // "draft" leads to tsksavedraft.
        Assert.Equal("mlwu~~wutype", taskControls["tskprint"]);
        Assert.Equal("tsksavedraft", tasks["draft"]);

        // For tsksave the combo holds Draft, matched as draft, which gives tsksavedraft. For
        // tskprint the grid's current row 2 holds Defect, which gives tskprintdefect, and that
        // choice is also left in the session context.
        Assert.Equal("tsksavedraft", task.get_DataDrivenTask(screen, tasks, taskControls, "btnsave", "tsksave"));
        Assert.Equal("tskprintdefect", task.get_DataDrivenTask(screen, tasks, taskControls, "btnprint", "tskprint"));
        Assert.Equal("tskprintdefect", session.GetContextObject().GetContextValue("SCT_DATADRIVEN_TASK"));
        string taskName = "tskprint";
        // GetTaskData then replaces tskprint with the chosen task, while tskstdrefresh, which has
        // no entry, comes back unchanged.
        task.GetTaskData(ref taskName);
        Assert.Equal("tskprintdefect", taskName);
        taskName = "tskstdrefresh";
        task.GetTaskData(ref taskName);
        Assert.Equal("tskstdrefresh", taskName);
    }

    [Fact]
    public void DataDrivenTaskWithoutItsFileKeepsTheTask()
    {
        OpenRequest();
        DataDrivenTask task = new DataDrivenTask();
        Hashtable tasks = new Hashtable();
        Hashtable taskControls = new Hashtable();

        // Without the switch and the file, both tables stay empty and the requested task is
        // returned as it is.
        task.PopulateItkDataDrivenTask(ref tasks, ref taskControls, "BasAMPlan", "amplanmntacplan", "amplanmntacplanmn");

        Assert.Empty(taskControls);
        Assert.Equal("tskprint", task.get_DataDrivenTask(screen, tasks, taskControls, "btnprint", "tskprint"));
    }

    [Fact]
    public void EzReportParametersComeFromTheScreenControls()
    {
        // Two maps serve the same screen but differ by triggering control; only the btnprint map's
        // parameters are expected in the result.
        Write("itk/BasAMPlan/rptwu_config.xml", "<reports><report id='rptwu'><mapping>"
            + "<map componentname='BasAMPlan' activityname='amplanmntacplan' uiname='amplanmntacplanmn' triggering_ctrl='btnprint'>"
            + "<param inparaname='ac' datatype='char' length='30' controlid='txtac' viewname='ac'/>"
            + "<param inparaname='wu' datatype='int' length='10' controlid='mlwu' viewname='wuno'/></map>"
            + "<map componentname='BasAMPlan' activityname='amplanmntacplan' uiname='amplanmntacplanmn' triggering_ctrl='btnother'>"
            + "<param inparaname='mode' datatype='char' length='10' controlid='cmbmode' viewname='mode'/></map></mapping></report></reports>");
        OpenRequest();
        workUnits.SetContextValue("CCT_CURRENTROW", "2");
        string reportId = null, parameters = null, configFile = null;

        // The fifth argument is the report id and the triggering control joined by "~".
        new EzReport().PopulateReportParameter(screen, "BasAMPlan", "amplanmntacplan", "amplanmntacplanmn", "rptwu~btnprint", ref reportId, ref parameters, ref configFile);

        Assert.Equal("rptwu", reportId);
        // The result is the component followed by one entry per parameter,
        // name~~type~~length~~value, each introduced by '!!'. wu takes 102 from current row 2, and
        // the btnother map's mode is absent.
        Assert.Equal("BasAMPlan:'!!'ac~~char~~30~~VT-ABC'!!'wu~~int~~10~~102", parameters);
    }

    [Fact]
    public void EzReportsRuntimeRendersTheBoundDataSetsToTheResponse()
    {
        Write("itk/BasAMPlan/rptwu.rdlc", "<Report xmlns='http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition'>"
            + "<PageWidth>11in</PageWidth><DataSets><DataSet Name='wuseg'/><DataSet Name='emptyseg'/><DataSet Name='acseg'/></DataSets></Report>");
        OpenRequest();
        ReportViewer viewer = new ReportViewer();

        // Each segment of the data XML feeds the dataset of the same name; emptyseg has no rows.
        new EzReportsRuntime("rptwu", Path.Combine(itkPath, "BasAMPlan"), "<VW-TD><wuseg><I2 wuno='101' wutype='Routine'/><I2 wuno='102' wutype='Defect'/></wuseg>"
            + "<emptyseg/><acseg><I2 ac='VT-ABC'/></acseg></VW-TD>", false, "PDF", ref viewer);
        // Flushing pushes the rendered output into the StringWriter before it is read.
        HttpContext.Current.Response.Flush();

        Assert.Equal("application/pdf", HttpContext.Current.Response.ContentType);
        string[] lines = response.ToString().Split('\n');
        // From the third output line on, each dataset appears as its bracketed name followed by
        // one tab-separated line per row. An empty dataset gives its name alone, and the empty
        // string comes after the last newline; the second line carries the URLPATH.
        Assert.Equal(new[] { "[wuseg]", "101\tRoutine", "102\tDefect", "[emptyseg]", "[acseg]", "VT-ABC", "" }, new ArraySegment<string>(lines, 2, 7));
        Assert.EndsWith("/BasAMPlan/extui/Resources/images/application", lines[1]);
        Assert.StartsWith("URLPATH=http://", lines[1]);
    }
}
