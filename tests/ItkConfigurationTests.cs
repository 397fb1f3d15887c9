/*
 * Runs each ITK reader against files laid down under a temporary _ITKPATH_ and switch settings
 * made through the tool, then checks the exact XML, strings or tables returned. Several tests set
 * a global switch, a component file made with -componentname and -Componentlevel -On; a component
 * with a file then follows that file while others keep the global setting. Some readers are
 * checked with no tool call at all, so they read without any switch being on.
 */
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Jallanix.Itk.Norvano.CustomErrors;
using Jallanix.Ui.Norvano.Utility;
using Ramco.VW.RT.Web.Controls;
using Ramco.VW.RT.Web.Core;
using Xunit;

/**
 * Tests of the ITK features of the library (jobs 10-18): each reads the ITK files under a temporary _ITKPATH_,
 * with the switches written by the ItkStatus tool.
 */
[Collection("cwd")]
public class ItkConfigurationTests : TestFolder
{
    private const string Component = "BasAMPlan";
    private const string Activity = "amplanmntacplan";
    private const string Screen = "amplanmntacplanmn";

    // The component's folder under _ITK_ as README lays it out: the tool's lower-case folder is a link to the content's.
    public ItkConfigurationTests()
    {
        Directory.CreateDirectory(Path.Combine(itkPath, "_ITK_", Component));
        // Runs ln in the _ITK_ folder and waits for it, so the link exists before any test writes
        // through it; this needs a host that has the ln command.
        Process.Start(new ProcessStartInfo("ln", "-s " + Component + " basamplan") { WorkingDirectory = Path.Combine(itkPath, "_ITK_"), UseShellExecute = false }).WaitForExit();
    }

    // The tool, which must report success here.
    private new void Tool(string commandLine)
    {
        // Matches the tool's success text exactly as it prints it, so any other outcome fails the
        // test at the call itself.
        Assert.Contains("Request has been compeleted successfully", base.Tool(commandLine));
    }

    private static XmlNode ScreenNode()
    {
        // Gives a fresh, empty ilbo element for each UpdateTaskDataState call, which adds its
        // state under nci/_statecontent_.
        XmlDocument document = new XmlDocument();
        document.LoadXml("<ilbo/>");
        return document.DocumentElement;
    }

    [Fact]
    public void ComponentFileOfToolSwitchesFeaturesForItsComponentOnly()
    {
        // The ilbo name differs between the two files, and the reader returns the ilbo element as
        // it stands in the file, even when its name is not the requested screen, so the result
        // shows which component's file was read.
        string glossary = "<config><activities><activity><ilbos><ilbo name='{0}'/></ilbos></activity></activities></config>";
        Write("itk/_ITK_/BasAMPlan/Glossary/amplanmntacplan_amplanmntacplanmn_glossary.xml", string.Format(glossary, Screen));
        Write("itk/_ITK_/Other/Glossary/amplanmntacplan_amplanmntacplanmn_glossary.xml", string.Format(glossary, "other"));
        Tool("-Glossary -On");
        // Only State is set for BasAMPlan here and component level is still off, so the global
        // Glossary switch decides the call below.
        Tool("-State -On -componentname:BasAMPlan");

        Assert.Equal("<ilbo name=\"amplanmntacplanmn\" />", new Glossary().GetGlossaryContent(Component, Activity, Screen, "", "1", null));

        // With component level on, BasAMPlan follows its own file, in which glossary is not on,
        // and answers empty; Other has no component file and keeps the global on.
        Tool("-Componentlevel -On");

        Glossary glossaryOfBoth = new Glossary();
        Assert.Equal("", glossaryOfBoth.GetGlossaryContent(Component, Activity, Screen, "", "1", null));
        Assert.Equal("<ilbo name=\"other\" />", glossaryOfBoth.GetGlossaryContent("Other", Activity, Screen, "", "1", null));

        // Turning Glossary on in the component file brings BasAMPlan's content back.
        Tool("-Glossary -On -componentname:BasAMPlan");
        Tool("-Link -On -componentname:BasAMPlan");

        Assert.Equal("<ilbo name=\"amplanmntacplanmn\" />", new Glossary().GetGlossaryContent(Component, Activity, Screen, "", "1", null));
    }

    [Fact]
    public void TaskStateOfOfflineFileGoesIntoScreenNodeByTab()
    {
        Write("itk/_ITK_/BasAMPlan/State/amplanmntacplan_amplanmntacplanmn_state_offline.xml",
            "<offline_state><tasks><task name='tskstdscreeninit' state_id='St1'/></tasks><states>" +
            "<state id='st1' systemstate='new' focuscontrol='txtplanno'>" +
            "<sections><section name='header' pagename=''/><section name='tabsection' pagename='tab2'/></sections>" +
            "<pages><page name='tab2' focus='n'/></pages>" +
            "<controls><control id='txtplanno' pagename='[mainscreen]'><views><vw n='1'/></views></control>" +
            "<control id='cmbtab' pagename='tab2'><views><vw n='1'/></views></control></controls>" +
            "</state></states></offline_state>");
        Tool("-State -On");
        ControlState state = new ControlState();

        // Screen and task names come in mixed case, and the task's state_id St1 finds state st1,
        // so these lookups ignore case.
        Assert.True(state.ProcessState(Component, Activity, "AMPlanMntAcPlanMn", "", "AMPlanFetSrv", "TskStdScreenInit", ""));
        XmlNode main = ScreenNode();
        // An empty page gives the main screen: the section with empty pagename and the control on
        // [mainscreen]. Tab2 gets the tab section and cmbtab but no page element, while the main
        // screen keeps the page list.
        Assert.True(state.UpdateTaskDataState(Screen, "", "", "USER", ref main));
        XmlNode tab = ScreenNode();
        Assert.True(state.UpdateTaskDataState(Screen, "Tab2", "", "TRANS", ref tab));

        // The written state also gains empty rtstate and default attributes and lists pages before
        // sections.
        Assert.Equal("<ilbo><nci><_statecontent_><state id=\"st1\" systemstate=\"new\" rtstate=\"\" focuscontrol=\"txtplanno\" default=\"\">" +
            "<pages><page name=\"tab2\" focus=\"n\" /></pages><sections><section name=\"header\" pagename=\"\" /></sections>" +
            "<controls><control id=\"txtplanno\" pagename=\"[mainscreen]\"><views><vw n=\"1\" /></views></control></controls>" +
            "</state></_statecontent_></nci></ilbo>", main.OuterXml);
        Assert.Equal("tabsection", tab.SelectSingleNode("nci/_statecontent_/state/sections/section/@name").Value);
        Assert.Equal("cmbtab", tab.SelectSingleNode("nci/_statecontent_/state/controls/control/@id").Value);
        Assert.Null(tab.SelectSingleNode("nci/_statecontent_/state/pages/page"));
    }

    [Fact]
    public void ServiceStateIsTakenWhenScreenHasNoTaskStateFile()
    {
        // This service state file sits under itk/BasAMPlan rather than _ITK_, and the screen has
        // no task state file.
        Write("itk/BasAMPlan/amplanmntacplan_amplanmntacplanmn_state.xml",
            "<states><services><service name='amplanfetsrv'>" +
            "<state id='s1' default='y' rtstate='view'/><state id='s2' rtstate='edit'/>" +
            "</service></services></states>");
        Tool("-State -On");
        ControlState state = new ControlState();

        // An empty state id picks the state marked default='y' (s1, view); S2 picks s2 (edit)
        // regardless of case.
        Assert.True(state.ProcessState(Component, Activity, Screen, "", "AMPlanFetSrv", "tskstdscreeninit", ""));
        XmlNode byDefault = ScreenNode();
        state.UpdateTaskDataState(Screen, "", "", "USER", ref byDefault);
        Assert.True(state.ProcessState(Component, Activity, Screen, "", "AMPlanFetSrv", "tskstdscreeninit", "S2"));
        XmlNode byId = ScreenNode();
        state.UpdateTaskDataState(Screen, "", "", "USER", ref byId);

        Assert.Equal("view", byDefault.SelectSingleNode("nci/_statecontent_/state/@rtstate").Value);
        Assert.Equal("edit", byId.SelectSingleNode("nci/_statecontent_/state/@rtstate").Value);
    }

    [Fact]
    public void QuickLinksOfScreenComeFromOfflineAndOnlineLinkFiles()
    {
        Write("itk/_ITK_/BasAMPlan/DLink/amplanmntacplan_linkdata.xml",
            "<activity><ilbos><ilbo name='amplanmntacplanmn'><subscribers/><publishers/></ilbo><ilbo name='amplanmntacplnaddtsk'><subscribers/><publishers>"
            + "<link id='90001'><o><di name='acregno' control='txtacregno' view='txtacregno' rtrmultiple='true'/></o></link></publishers></ilbo></ilbos></activity>");
        Write("itk/_ITK_/BasAMPlan/DLink/amplanmntacplan_amplanmntacplnaddtsk_link.xml", "<_links><li n='lnktask' dsc='Task'/></_links>");
        Write("itk/_ITK_/BasAMPlan/DLink/amplanmntacplan_amplanmntacplanmn_link_offline.xml", "<_links><li n='lnkplan' dsc='Plan details'/></_links>");
        Write("itk/_ITK_/BasAMPlan/DLink/amplanmntacplan_amplanmntacplanmn_link.xml", "<_links><li n='lnkpkg' dsc='Work packages'/><li n='lnkplan' dsc='Again'/></_links>");
        // With links on globally, component level on and Other switched off in its component file,
        // InitializeLinkData fails for Other and succeeds for BasAMPlan, which has no component
        // file.
        Tool("-Link -On");
        Tool("-Componentlevel -On");
        Tool("-Link -Off -componentname:Other");
        DynamicLink link = new DynamicLink();

        Assert.False(link.InitializeLinkData("Other", Activity, Screen));
        Assert.True(link.InitializeLinkData(Component, Activity, Screen));
        Hashtable tasks = link.GetIlboTasks(Component, Activity, Screen, "1", string.Empty);
        XmlNode taskData = link.GetIlboTaskData(Component, Activity, Screen, "1", string.Empty);

        // Tasks merge the offline and online files: lnkplan keeps the offline description 'Plan
        // details' over the online 'Again', and lnkpkg is added, giving two entries. The task data
        // is the offline file alone.
        Assert.Equal(2, tasks.Count);
        Assert.Equal("Plan details", tasks["lnkplan"]);
        Assert.Equal("Work packages", tasks["lnkpkg"]);
        Assert.Equal("<_links><li n=\"lnkplan\" dsc=\"Plan details\" /></_links>", taskData.OuterXml);

        Hashtable addTaskTasks = link.GetIlboTasks(Component, Activity, "amplanmntacplnaddtsk", "1", string.Empty);
        Assert.Equal("1 Task", addTaskTasks.Count + " " + addTaskTasks["lnktask"]);
        // amplanmntacplnaddtsk has an online link file but no offline one, so it has one task and
        // no task data.
        Assert.Null(link.GetIlboTaskData(Component, Activity, "amplanmntacplnaddtsk", "1", string.Empty));
        TestScreen addTask = new TestScreen();
        Edit aircraft = new Edit();
        aircraft.SetControlValue("txtacregno", "VT-ABC");
        // The control is stored under txtacregno, the control that link 90001 names for data item
        // acregno.
        addTask.Controls["txtacregno"] = aircraft;
        Assert.True(link.InitializeLinkData(Component, Activity, "amplanmntacplnaddtsk"));
        Assert.Equal("VT-ABC", link.GetDynamicLinkDataItem(addTask, Activity, "amplanmntacplnaddtsk", "90001", "acregno", 1));
        Assert.Equal(1, link.GetDynamicLinkDataItemIntstances(addTask, Activity, "amplanmntacplnaddtsk", "90001", "acregno"));
    }

    [Fact]
    public void GlossaryIsReadForScreenTabAndLanguage()
    {
        string glossary = "<config><activities><activity><ilbos><ilbo name='amplanmntacplanmn'><g t='{0}'/></ilbo></ilbos></activity></activities></config>";
        Write("itk/_ITK_/BasAMPlan/Glossary/amplanmntacplan_amplanmntacplanmn_glossary.xml", string.Format(glossary, "Plan"));
        Write("itk/_ITK_/BasAMPlan/Glossary/amplanmntacplan_amplanmntacplanmn_glossary_2.xml", string.Format(glossary, "Plan FR"));
        Write("itk/_ITK_/BasAMPlan/Glossary/amplanmntacplan_amplanmntacplanmn_tab1_glossary_2.xml", string.Format(glossary, "Onglet FR"));
        Tool("-Glossary -On");
        Glossary glossaryOfScreen = new Glossary();

        // No language gives the base file, language 2 the _2 file, and tab1 with language 2 the
        // tab1 file for that language.
        Assert.Contains("t=\"Plan\"", glossaryOfScreen.GetGlossaryContent(Component, Activity, Screen, "", null, null));
        Assert.Contains("t=\"Plan FR\"", glossaryOfScreen.GetGlossaryContent(Component, Activity, Screen, "", "2", null));
        Assert.Contains("t=\"Onglet FR\"", glossaryOfScreen.GetGlossaryContent(Component, Activity, Screen, "tab1", "2", null));
    }

    [Fact]
    public void LaunchStateOfScreenAndTabIsOnWithoutSwitchesFile()
    {
        // No tool call comes before these reads; what comes back is the content inside st.
        Write("itk/_ITK_/BasAMPlan/State/amplanmntacplan_amplanmntacplanmn_ml.xml", "<ml><st><mlgrid><views><vw n='2' visible='n'/></views></mlgrid></st></ml>");
        Write("itk/_ITK_/BasAMPlan/State/amplanmntacplan_amplanmntacplanmn_tab1_ml.xml", "<ml><st><mltab/></st></ml>");
        MLLaunchState launchState = new MLLaunchState();

        Assert.Equal("<mlgrid><views><vw n=\"2\" visible=\"n\" /></views></mlgrid>", launchState.GetLaunchContent(Component, Activity, Screen, "", null));
        Assert.Equal("<mltab />", launchState.GetLaunchContent(Component, Activity, Screen, "tab1", null));
    }

    [Fact]
    public void CustomUrlFillsSessionContextWithPagesOfScreen()
    {
        // Written through the lower-case folder linked to BasAMPlan; the XML comment among the
        // tabs does not keep tab1 from being read.
        Write("itk/_ITK_/basamplan/UILayout/basamplan_CustomUI.xml",
            "<component name='basamplan'><activity name='amplanmntacplan'><ilbo name='amplanmntacplanmn' customized='y'>" +
            "<!-- pages --><tab name='tab1' customized='n'/><tab customized='y'/></ilbo></activity></component>");
        Tool("-CU -On");
        Tool("-Componentlevel -On");
        Tool("-CU -Off -componentname:Other");
        IContext sessionContext = new SessionContext();
        CustomURL customUrl = new CustomURL();

        // Other is off by its component file. For BasAMPlan, each page gets a key of activity and
        // screen in lower case plus .htm, with _tab1 for the tab, and its customized flag as the
        // value.
        Assert.False(customUrl.IsCustomised(ref sessionContext, "Other", "AMPlanMntAcPlan", "AMPlanMntAcPlanMn"));
        Assert.True(customUrl.IsCustomised(ref sessionContext, Component, "AMPlanMntAcPlan", "AMPlanMntAcPlanMn"));
        Assert.Equal("y", sessionContext.GetContextValue("amplanmntacplan_amplanmntacplanmn.htm"));
        Assert.Equal("n", sessionContext.GetContextValue("amplanmntacplan_amplanmntacplanmn_tab1.htm"));
    }

    [Fact]
    public void CustomErrorOfComponentAndLanguageFollowsComponentErrorSwitch()
    {
        Write("itk/_ITK_/BasAMPlan/Errors/BasAMPlan_ErrorMsg.xml", "<messages><message id='100'>Other</message><message id='101'>Plan number is mandatory</message></messages>");
        Write("itk/_ITK_/BasAMPlan/Errors/BasAMPlan_ErrorMsg_2.xml", "<messages><message id='101'>Numero obligatoire</message></messages>");
        // Error is on globally and in BasAMPlan's file but off in Other's file, and Other gets no
        // message.
        Tool("-All -On");
        Tool("-Error -On -componentname:BasAMPlan");
        Tool("-Error -Off -componentname:Other");
        CustomErrorHandler handler = new CustomErrorHandler();

        Assert.Equal("", handler.GetCustomError("Other", "AMPlanFetSrv", "101", "1", null));
        // Only the message with the requested id is returned, not message 100; language 2 reads
        // the _2 file.
        Assert.Equal("<message id=\"101\">Plan number is mandatory</message>", handler.GetCustomError(Component, "AMPlanFetSrv", "101", "1", null));
        Assert.Equal("<message id=\"101\">Numero obligatoire</message>", new CustomErrorHandler().GetCustomError(Component, "AMPlanFetSrv", "101", "2", null));
    }

    [Fact]
    public void EnumValuesOfControlViewWithDefault()
    {
        Write("itk/_ITK_/BasAMPlan/DLink/amplanmntacplan_amplanmntacplanmn_enum.xml",
            "<config><controls><cmbstatus><view vname='cmbstatus'><e code='A' caption='Active' default='y'/><e code='I' caption='Inactive'/></view>" +
            "<view vname='other'><e code='X' caption='Other'/></view></cmbstatus></controls></config>");

        Write("itk/_ITK_/BasAMPlan/DLink/amplanmntacplan_amplanmntacplanmn_enum_2.xml",
            "<config><controls><cmbstatus><view vname='cmbstatus'><e code='A' caption='Actif'/></view></cmbstatus></controls></config>");
        ItkControls controls = new ItkControls();

        // The control is asked for as CmbStatus against element cmbstatus; code X of view 'other'
        // is not among the values returned.
        Hashtable values = controls.GetEnumValues(Component, Activity, Screen, "", "1", "CmbStatus", "", "", "");
        Hashtable values2 = controls.GetEnumValues(Component, Activity, Screen, "", "2", "CmbStatus", "", "", "");

        Assert.Equal(3, values.Count);
        Assert.Equal("Active", values["A"]);
        Assert.Equal("Inactive", values["I"]);
        Assert.Equal("Active", values["ITK_DEFAULT_SYSTEM_USE"]);
        Assert.Equal("Actif", values2["A"]);
        Assert.Single(values2);
    }

    [Fact]
    public void CvsContentOfScreen()
    {
        // Cvs files sit under itk/BasAMPlan, not _ITK_, and are read with no switch set; the
        // result is the content inside cvs.
        Write("itk/BasAMPlan/amplanmntacplan_amplanmntacplanmn_Cvs.xml", "<cvs><c id='txtplanno' v='1'/></cvs>");
        Write("itk/BasAMPlan/amplanmntacplan_amplanmntacplanmn_tab1_Cvs.xml", "<cvs><c id='txttask' v='2'/></cvs>");

        Assert.Equal("<c id=\"txtplanno\" v=\"1\" />", new Cvs().GetCvsContent(Component, Activity, Screen, "", null));
        Assert.Equal("<c id=\"txttask\" v=\"2\" />", new Cvs().GetCvsContent(Component, Activity, Screen, "tab1", null));
    }

    [Fact]
    public void HarmlessMistakesGiveNoContent()
    {
        Write("itk/_ITK_/BasAMPlan/State/amplanmntacplan_amplanmntacplanmn_ml.xml", "<ml><st><mlgrid/></st></ml>");
        Write("itk/_ITK_/BasAMPlan/Errors/BasAMPlan_ErrorMsg.xml", "<messages><message id='101'>Plan number is mandatory</message></messages>");
        Tool("-ML -Off");
        Tool("-Error -On");

        // ML off gives empty launch content, a screen with no enum file gives null values, and an
        // id absent from the message file gives an empty error.
        Assert.Equal("", new MLLaunchState().GetLaunchContent(Component, Activity, Screen, "", null));
        Assert.Null(new ItkControls().GetEnumValues(Component, Activity, Screen, "", "1", "cmbstatus", "", "", ""));
        Assert.Equal("", new CustomErrorHandler().GetCustomError(Component, "AMPlanFetSrv", "999", "1", null));
    }
}
