/*
 * Runs the control-extension reader against one screen whose CE table describes two extended
 * controls, while a test screen holds real controls that the data-item calls read and write. Tests
 * go through Initialized, because InitializeCETable returns false while the link switch is off;
 * the last test covers that and the other false cases.
 */
using System.Xml;
using Jallanix.Ui.Norvano.Utility;
using Ramco.VW.RT.Web.Controls;
using Ramco.VW.RT.Web.Core;
using Xunit;

/**
 * Control extensions (job 25): icon details, extended data items and task data of a screen, from its CE table
 * under a temporary _ITKPATH_, with the link switch written by the ItkStatus tool.
 */
[Collection("cwd")]
public class ControlExtensionsTests : TestFolder
{
    private const string Component = "BasAMPlan";
    private const string Activity = "amplanmntacplan";
    private const string Screen = "amplanmntacplnaddtsk";
    private const string Table = "itk/_ITK_/BasAMPlan/ControlExtensions/amplanmntacplan_amplanmntacplnaddtsk_ce";

    private readonly TestScreen screen = new TestScreen();
    private readonly Edit customerRef = new Edit();
    private readonly Edit customerNo = new Edit();
    private readonly Multiline tasks = new Multiline();

    public ControlExtensionsTests()
    {
        // itk_text_01 is tied to customerref with an icon and one task; mlmlttskdet is tied to
        // taskref through view 31 and belongs to both tasks, so it alone shows up in the second
        // task's data.
        Write(Table + ".xml",
            "<controlextensions>" +
            "<control id='itk_text_01' view='itk_text_01' dataitem='customerref'>" +
            "<icon src='customer.gif' tooltip='Customer reference'/><task name='banmaincramplantr'/></control>" +
            "<control id='mlmlttskdet' view='31' dataitem='taskref'><task name='banmaincramplantr'/><task name='banmaincrtasknohp'/></control>" +
            "</controlextensions>");
        customerRef.SetIdentity("itk_text_01", ControlType.Edit);
        customerNo.SetIdentity("txtcustomerno", ControlType.Edit);
        // txtcustomerno is not in the CE table; its value CUST-7 is reached only through the
        // dynamic link data written in the third test.
        customerNo.SetControlValue("txtcustomerno", "CUST-7");
        tasks.SetIdentity("mlmlttskdet", ControlType.Multiline);
        XmlDocument rows = new XmlDocument();
        // Three grid rows hold A, B and C in view 31; rows 2 and 3 carry s='1', and those two are
        // the ones the instance calls count and index when reading.
        rows.LoadXml("<c n='mlmlttskdet'><r i='1'><v n='31'>A</v></r><r i='2' s='1'><v n='31'>B</v></r><r i='3' s='1'><v n='31'>C</v></r></c>");
        tasks.UpdateControlData(rows.DocumentElement);
        screen.Controls["itk_text_01"] = customerRef;
        screen.Controls["txtcustomerno"] = customerNo;
        screen.Controls["mlmlttskdet"] = tasks;
    }

    private ControlExtensions Initialized()
    {
        Tool("-Link -On");
        ControlExtensions extensions = new ControlExtensions();
        Assert.True(extensions.InitializeCETable(Component, Activity, Screen, string.Empty));
        return extensions;
    }

    [Fact]
    public void IconDetailsOfExtendedControlsByLanguage()
    {
        // The _2 suffix gives the language-2 table; language 1 reads the base table.
        Write(Table + "_2.xml", "<controlextensions><control id='itk_text_01'><icon src='customer.gif' tooltip='Kundenreferenz'/></control></controlextensions>");
        ControlExtensions extensions = Initialized();

        // Only itk_text_01 has an icon, so the details hold a single c element.
        Assert.Equal("<c n=\"itk_text_01\"><icon src=\"customer.gif\" tooltip=\"Customer reference\" /></c>",
            extensions.GetCEIconDetails("1", Component, Activity, Screen, string.Empty));
        Assert.Equal("<c n=\"itk_text_01\"><icon src=\"customer.gif\" tooltip=\"Kundenreferenz\" /></c>",
            extensions.GetCEIconDetails("2", Component, Activity, Screen, string.Empty));
    }

    [Fact]
    public void ExtendedDataItemsAreWrittenAndReadThroughScreenControls()
    {
        ControlExtensions extensions = Initialized();

        // The data item is named CustomerRef here and customerref in the table, so the name match
        // ignores case. Instance 3 for taskref writes grid row 3 by its number.
        extensions.SetCEDataItem(screen, Activity, Screen, "lnk1", "CustomerRef", 1, "REF-42");
        extensions.SetCEDataItem(screen, Activity, Screen, "lnk1", "taskref", 3, "C2");

        Assert.Equal("REF-42", customerRef.GetControlValue("itk_text_01"));
        Assert.Equal("C2", tasks.GetControlValue("31", 3));
        Assert.Equal("REF-42", extensions.GetCEDataItem(screen, Activity, Screen, "lnk1", "customerref", 1));
        Assert.Equal(1, extensions.GetCEDataItemIntstances(screen, Activity, Screen, "lnk1", "customerref"));
        // Reading counts only the two s='1' rows: instance 1 is row 2 (B) and instance 2 is row 3,
        // which now holds C2 from the write above.
        Assert.Equal(2, extensions.GetCEDataItemIntstances(screen, Activity, Screen, "lnk1", "taskref"));
        Assert.Equal("B", extensions.GetCEDataItem(screen, Activity, Screen, "lnk1", "taskref", 1));
        Assert.Equal("C2", extensions.GetCEDataItem(screen, Activity, Screen, "lnk1", "taskref", 2));
    }

    [Fact]
    public void DataItemNotExtendedIsAnsweredAsDynamicLinkAnswersIt()
    {
        Write("itk/_ITK_/BasAMPlan/DLink/amplanmntacplan_linkdata.xml",
            "<activity><ilbos><ilbo name='amplanmntacplnaddtsk'><subscribers/><publishers><link id='lnk1'>" +
            "<o><di name='customerno' control='txtcustomerno' view='txtcustomerno' rtrmultiple='false'/></o>" +
            "</link></publishers></ilbo></ilbos></activity>");
        ControlExtensions extensions = Initialized();
        // This table is written after Initialized has switched links on; screen 'other' has no
        // ilbo in the link data, so customerno has nothing to fall back to there.
        Write(Table.Replace(Screen, "other") + ".xml", "<controlextensions><control id='itk_text_01' view='itk_text_01' dataitem='customerref'/></controlextensions>");
        ControlExtensions withoutLinks = new ControlExtensions();
        Assert.True(withoutLinks.InitializeCETable(Component, Activity, "other", string.Empty));

        // customerno is not extended, so these calls answer from link lnk1's publisher entry,
        // which names control txtcustomerno.
        Assert.Equal("CUST-7", extensions.GetCEDataItem(screen, Activity, Screen, "lnk1", "customerno", 1));
        Assert.Equal(1, extensions.GetCEDataItemIntstances(screen, Activity, Screen, "lnk1", "customerno"));
        Assert.Equal("", withoutLinks.GetCEDataItem(screen, Activity, "other", "lnk1", "customerno", 1));
        Assert.Equal(0, withoutLinks.GetCEDataItemIntstances(screen, Activity, "other", "lnk1", "customerno"));

        // A data item it does not extend is left to the screen's own DynamicLink.
        extensions.SetCEDataItem(screen, Activity, Screen, "lnk1", "customerno", 1, "CUST-8");
        Assert.Equal("CUST-7", customerNo.GetControlValue("txtcustomerno"));
    }

    [Fact]
    public void TaskDataRendersExtendedControlsOfTaskNotYetRendered()
    {
        ControlExtensions extensions = Initialized();
        XmlDocument document = new XmlDocument();
        XmlElement controlInfo = document.CreateElement("ci");
        customerRef.RenderAsXML(RenderType.Both, controlInfo);

        // The task name comes in mixed case against 'banmaincramplantr' in the table. itk_text_01
        // is already in controlInfo, so only mlmlttskdet is added, giving two c elements, and its
        // row 3 keeps the value C.
        extensions.GetTaskData(screen, string.Empty, "BanMainCrAmPlanTr", controlInfo);
        XmlElement ofOtherTask = document.CreateElement("ci");
        extensions.GetTaskData(screen, string.Empty, "banmaincrtasknohp", ofOtherTask);

        Assert.Equal(2, controlInfo.SelectNodes("c").Count);
        Assert.Equal("C", controlInfo.SelectSingleNode("c[@n='mlmlttskdet']/r[@i='3']/v[@n='31']").InnerText);
        Assert.Equal("mlmlttskdet", ((XmlElement)ofOtherTask.SelectSingleNode("c")).GetAttribute("n"));
        Assert.Equal(1, ofOtherTask.SelectNodes("c").Count);
    }

    [Fact]
    public void ScreenHasNoControlExtensionsWithLinkSwitchOffOrWithoutExtendedControls()
    {
        ControlExtensions switchedOff = new ControlExtensions();
        // No tool call has run yet, so the link switch is off; the icon details then come back
        // empty.
        Assert.False(switchedOff.InitializeCETable(Component, Activity, Screen, string.Empty));
        Assert.Equal("", switchedOff.GetCEIconDetails("1", Component, Activity, Screen, string.Empty));

        Tool("-Link -On");
        // A table with no control and a screen with no table both give false even with links on.
        Write(Table.Replace(Screen, "empty") + ".xml", "<controlextensions/>");
        Assert.False(new ControlExtensions().InitializeCETable(Component, Activity, "empty", string.Empty));
        Assert.False(new ControlExtensions().InitializeCETable(Component, Activity, "nofile", string.Empty));

        // Once component level is on, a component file with links off overrides the global on
        // switch.
        Tool("-Link -Off -componentname:BasAMPlan");
        Tool("-Componentlevel -On");
        Assert.False(new ControlExtensions().InitializeCETable(Component, Activity, Screen, string.Empty));
    }
}
