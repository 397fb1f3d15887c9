using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Xml;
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
public class ReportAndTaskTests : IDisposable
{
    private readonly string rootFolder;
    private readonly string itkPath;
    private readonly string previousItkPath = Environment.GetEnvironmentVariable("_ITKPATH_");
    private readonly HttpContext previousContext = HttpContext.Current;
    private readonly StringWriter response = new StringWriter();
    private readonly Screen screen = new Screen();
    private readonly Multiline workUnits = new Multiline();

    // The screen the runtime hands to the library: its controls by id.
    private class Screen : IILBO
    {
        public readonly Hashtable Controls = new Hashtable();

        public IControl GetControl(string sControlID) { return (IControl)Controls[sControlID]; }
        public void Clear() { }
        public void ResetControls() { }
        public string GetDataItem(string sLinkID, string sDataItemName, long nInstance) { return null; }
        public long GetDataItemInstances(string sLinkID, string sDataItemName) { return 0; }
        public void SetDataItem(string sLinkID, string sDataItemName, long nInstance, string sValue) { }
        public IGlobalVariable GetVariable(string sVariable) { return null; }
        public void UpdateScreenData(string sTabName, XmlNode nodeScreenInfo) { }
        public bool PreProcess1() { return true; }
        public bool PreProcess2() { return true; }
        public bool PreProcess3() { return true; }
        public void GetScreenData(string sTabName, XmlNode nodeScreenInfo) { }
        public void GetTaskData(string sTabName, string sTaskName, XmlNode nodeScreenInfo) { }
        public string GetDisplayURL(string sTabName) { return null; }
        public bool ExecuteService(string sServiceName) { return true; }
    }

    public ReportAndTaskTests()
    {
        rootFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        itkPath = Path.Combine(rootFolder, "itk");
        Directory.CreateDirectory(Path.Combine(itkPath, "_ITK_"));
        Directory.CreateDirectory(Path.Combine(itkPath, "BasAMPlan"));
        Directory.CreateDirectory(Path.Combine(rootFolder, "app"));
        Environment.SetEnvironmentVariable("_ITKPATH_", itkPath);

        workUnits.SetIdentity("mlwu", ControlType.Multiline);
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

    public void Dispose()
    {
        HttpContext.Current = previousContext;
        Environment.SetEnvironmentVariable("_ITKPATH_", previousItkPath);
        Directory.Delete(rootFolder, true);
    }

    private SessionManager OpenRequest()
    {
        return SessionManager.Open(Path.Combine(rootFolder, "app"), "BasAMPlan/amplanmntacplanmn.aspx", "", response);
    }

    private void WriteItkFile(string relativePath, string text)
    {
        string file = Path.Combine(itkPath, relativePath);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, text);
    }

    [Fact]
    public void DataDrivenTaskPicksTheTaskByTheControlValue()
    {
        WriteItkFile("_ITK_/itkstatus.config", "<ItkConfiguration><ddt enabled='True'/></ItkConfiguration>");
        WriteItkFile("_ITK_/BasAMPlan/datadriven/amplanmntacplan_amplanmntacplanmn_datadriventask.xml",
            "<ddt><ts><t n='tskprint' cid='mlwu' vn='wutype'/><t n='tsksave' cid='cmbmode' vn='mode'/></ts>"
            + "<us><u n='routine' tn='tskprintroutine'/><u n='defect' tn='tskprintdefect'/><u n='draft' tn='tsksavedraft'/></us></ddt>");
        SessionManager session = OpenRequest();
        workUnits.SetContextValue("CCT_CURRENTROW", "2");
        DataDrivenTask task = new DataDrivenTask();
        Hashtable tasks = new Hashtable();
        Hashtable taskControls = new Hashtable();

        task.PopulateItkDataDrivenTask(ref tasks, ref taskControls, "BasAMPlan", "amplanmntacplan", "amplanmntacplanmn");
        Assert.Equal("mlwu~~wutype", taskControls["tskprint"]);
        Assert.Equal("tsksavedraft", tasks["draft"]);

        Assert.Equal("tsksavedraft", task.get_DataDrivenTask(screen, tasks, taskControls, "btnsave", "tsksave"));
        Assert.Equal("tskprintdefect", task.get_DataDrivenTask(screen, tasks, taskControls, "btnprint", "tskprint"));
        Assert.Equal("tskprintdefect", session.GetContextObject().GetContextValue("SCT_DATADRIVEN_TASK"));
        string taskName = "tskprint";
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

        task.PopulateItkDataDrivenTask(ref tasks, ref taskControls, "BasAMPlan", "amplanmntacplan", "amplanmntacplanmn");

        Assert.Empty(taskControls);
        Assert.Equal("tskprint", task.get_DataDrivenTask(screen, tasks, taskControls, "btnprint", "tskprint"));
    }

    [Fact]
    public void EzReportParametersComeFromTheScreenControls()
    {
        WriteItkFile("BasAMPlan/rptwu_config.xml", "<reports><report id='rptwu'><mapping>"
            + "<map componentname='BasAMPlan' activityname='amplanmntacplan' uiname='amplanmntacplanmn' triggering_ctrl='btnprint'>"
            + "<param inparaname='ac' datatype='char' length='30' controlid='txtac' viewname='ac'/>"
            + "<param inparaname='wu' datatype='int' length='10' controlid='mlwu' viewname='wuno'/></map>"
            + "<map componentname='BasAMPlan' activityname='amplanmntacplan' uiname='amplanmntacplanmn' triggering_ctrl='btnother'>"
            + "<param inparaname='mode' datatype='char' length='10' controlid='cmbmode' viewname='mode'/></map></mapping></report></reports>");
        OpenRequest();
        workUnits.SetContextValue("CCT_CURRENTROW", 2L);
        string reportId = null, parameters = null, configFile = null;

        new EzReport().PopulateReportParameter(screen, "BasAMPlan", "amplanmntacplan", "amplanmntacplanmn", "rptwu~btnprint", ref reportId, ref parameters, ref configFile);

        Assert.Equal("rptwu", reportId);
        Assert.Equal("BasAMPlan:'!!'ac~~char~~30~~VT-ABC'!!'wu~~int~~10~~102", parameters);
    }

    [Fact]
    public void EzReportsRuntimeRendersTheBoundDataSetsToTheResponse()
    {
        WriteItkFile("BasAMPlan/rptwu.rdlc", "<Report xmlns='http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition'>"
            + "<PageWidth>11in</PageWidth><DataSets><DataSet Name='wuseg'/><DataSet Name='acseg'/></DataSets></Report>");
        OpenRequest();
        ReportViewer viewer = new ReportViewer();

        new EzReportsRuntime("rptwu", Path.Combine(itkPath, "BasAMPlan"), "<VW-TD><wuseg><I2 wuno='101' wutype='Routine'/><I2 wuno='102' wutype='Defect'/></wuseg>"
            + "<acseg><I2 ac='VT-ABC'/></acseg></VW-TD>", false, "PDF", ref viewer);
        HttpContext.Current.Response.Flush();

        Assert.Equal("application/pdf", HttpContext.Current.Response.ContentType);
        string[] lines = response.ToString().Split('\n');
        Assert.Equal(new[] { "[wuseg]", "101\tRoutine", "102\tDefect", "[acseg]", "VT-ABC", "" }, new ArraySegment<string>(lines, 2, 6));
        Assert.EndsWith("/BasAMPlan/extui/Resources/images/application", lines[1]);
        Assert.StartsWith("URLPATH=http://", lines[1]);
    }
}
