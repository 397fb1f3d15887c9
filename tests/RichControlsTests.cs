/*
 * Tests the rich controls (report list, tree grid, pivot), the tree control and the chart control
 * of the ITK library, called the way the runtime calls them. Rich-control and chart tests write a
 * config file named after the activity and screen into the BasAMPlan folder of the application
 * folder and open a request. They then hand a control to the library and read its results back
 * from context values such as summary, data, gridjs and distvalue. Grids are Multiline controls
 * whose vwinfo context maps keys to view names. Tree and chart tests keep their state in the
 * screenContext Hashtable, which each populate call fills through a ref parameter pointing at that
 * same table.
 */
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Jallanix.Ui.Norvano.Utility;
using Ramco.VW.RT.Web.Controls;
using Ramco.VW.RT.Web.Core;
using Xunit;

/**
 * Rich controls (tree grid, report list, pivot), the tree control and the chart control of the ITK library,
 * called as the runtime calls them inside a request on an application folder that holds their config files.
 */
[Collection("cwd")]
public class RichControlsTests : TestFolder
{
    /// <summary>
    /// These names match the ones OpenRequest puts into the config file path, and the tree keys use
    /// the screen name in upper case.
    /// </summary>
    private readonly Hashtable screenContext = new Hashtable
    {
        { "ICT_COMPONENTNAME", "BasAMPlan" }, { "ICT_ACTIVITYNAME", "amplanmntacplan" }, { "ICT_ILBOCODE", "amplanmntacplanmn" }
    };

    public RichControlsTests()
    {
        Directory.CreateDirectory(Path.Combine(applicationFolder, "BasAMPlan"));
    }

    private void OpenRequest(string configFile, string configText)
    {
        File.WriteAllText(Path.Combine(applicationFolder, "BasAMPlan", "amplanmntacplan_amplanmntacplanmn_" + configFile), configText);
        SessionManager.Open(applicationFolder, "BasAMPlan/amplanmntacplanmn.aspx", "", new StringWriter());
    }

    // A grid whose vwinfo maps keys to its views, filled row by row.
    private static Multiline Grid(Hashtable viewInfo, string[] views, params string[][] rows)
    {
        Multiline grid = new Multiline();
        grid.SetContextValue("vwinfo", viewInfo);
        // Rows are numbered from 1, and each row's values go into the views in order. A vwinfo
        // value may carry extra "~" parts after the view name, as the pivot grids use.
        for (int row = 0; row < rows.Length; row++)
            for (int view = 0; view < views.Length; view++)
                grid.SetControlValue(views[view], rows[row][view], row + 1);
        return grid;
    }

    [Fact]
    public void ReportListSummarisesItsOwnColumnsWithTheirAggregates()
    {
        // A control listed before mlwu with its own items shows that only the entries of the
        // matching control are used; the id is passed as "MLWU" and still matches mlwu.
        OpenRequest("richctlconfig.xml", "<controls><control id='mlother'><i name='job' fun='count' cap='Jobs'/></control>"
            + "<control id='mlwu'><i name='task' fun='count' cap='Tasks'/><i name='hrs' fun='sum' cap='Total'/>"
            + "<i name='crew' fun='average'/><i name='lo' fun='min'/><i name='hi' fun='max'/><i name='rem' cap='Remarks'/></control></controls>");
        Multiline grid = Grid(new Hashtable { { "a", "task" }, { "b", "hrs" }, { "c", "crew" }, { "d", "lo" }, { "e", "hi" } },
            new[] { "task", "hrs", "crew", "lo", "hi" },
            new[] { "T1", "2.5", "2", "5", "5" }, new[] { "T2", "4", "3", "1", "9" }, new[] { "T3", "1.5", "7", "3", "2" });

        new JallanixRichControls().PopulateRichControls(screenContext, grid, "MLWU", "report list");

        // Worked from the three rows: the task count is 3, hrs sums to 2.5+4+1.5 = 8, crew
        // averages (2+3+7)/3 = 4, the min of lo 5, 1, 3 is 1, and the max of hi 5, 9, 2 is 9. A
        // caption is placed before its value, rem has no function and gives its caption alone, and
        // every key is prefixed with v.
        Assert.Equal("[{vtask:\"Tasks 3\",vhrs:\"Total 8\",vcrew:\"4\",vlo:\"1\",vhi:\"9\",vrem:\"Remarks\"}]", grid.GetContextValue("summary"));
        XmlDocument data = (XmlDocument)grid.GetContextValue("data");
        // The data document holds one i element per row, with _rn as the row number and v-prefixed
        // attributes.
        Assert.Equal("T2", data.SelectSingleNode("data/i[@_rn='2']/@vtask").Value);
    }

    [Fact]
    public void TreeGridNumbersNodesAsNestedSets()
    {
        OpenRequest("richctlconfig.xml", "<controls/>");
        // vwinfo maps id, pid and name to views 1, 2 and 3; rows whose parent is root are
        // top-level nodes.
        Multiline grid = Grid(new Hashtable { { "id", "1" }, { "pid", "2" }, { "name", "3" } }, new[] { "1", "2", "3" },
            new[] { "A", "root", "Engine" }, new[] { "A1", "A", "Fan" }, new[] { "A2", "A", "Core" }, new[] { "B", "root", "Wing" });

        new JallanixRichControls().PopulateRichControls(screenContext, grid, "mltree", "tree grid");

        XmlDocument data = (XmlDocument)grid.GetContextValue("data");
        // Numbering walks depth-first: A opens at 1, A1 takes 2 and 3, A2 takes 4 and 5, A closes
        // at 6, and B then takes 7 and 8. level counts depth from 1, and leaf is true where a node
        // has no children.
        string[] expected = { "A 1 1 6 false", "A1 2 2 3 true", "A2 2 4 5 true", "B 1 7 8 true" };
        XmlNodeList rows = data.SelectNodes("data/i");
        Assert.Equal(expected.Length, rows.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            XmlElement row = (XmlElement)rows[i];
            Assert.Equal(expected[i], string.Join(" ", row.GetAttribute("id"), row.GetAttribute("level"), row.GetAttribute("lgt"), row.GetAttribute("rgt"), row.GetAttribute("leaf")));
        }
    }

    // The pivot's own control follows another control of the screen.
    private const string PivotConfig = "<controls><control id='mlother'><fields><i name='job'/></fields><rows><i name='job'/></rows><cols><i name='fleet'/></cols>"
        + "<data><i name='job' aggr='count'/></data></control><control id='mlpivot'><fields><i name='fleet' filter='true'/></fields><rows><i name='ac'/></rows><cols><i name='yr'/></cols>"
        + "<data><i name='hrs' aggr='sum' desc='Hours'/><i name='job' aggr='count' cap='Jobs'/></data></control></controls>";

    private static Multiline PivotGrid(params string[][] rows)
    {
        // The vwinfo value hrs~float~2~60 gives the hrs column precision 2 and width 60 in the
        // grid script asserted below.
        return Grid(new Hashtable { { "a", "fleet" }, { "b", "ac~string" }, { "c", "yr" }, { "d", "hrs~float~2~60" }, { "e", "job" } },
            new[] { "fleet", "ac", "yr", "hrs", "job" }, rows);
    }

    [Fact]
    public void PivotAggregatesDataPerRowAndColumnValueAndBuildsTheGridScript()
    {
        OpenRequest("richctlconfig.xml", PivotConfig);
        // Rows become ac values and columns become yr values with the data fields. AC1 in 2023
        // appears under both fleets, so its hours are 2.5+3 = 5.5 and its job count is 2. AC1 in
        // 2024 has 4 and 1, and AC2 in 2023 has 1.5 and 1.
        Multiline grid = PivotGrid(new[] { "F1", "AC1", "2023", "2.5", "J1" }, new[] { "F1", "AC1", "2024", "4", "J2" },
            new[] { "F1", "AC2", "2023", "1.5", "J3" }, new[] { "F2", "AC1", "2023", "3", "J4" });

        new JallanixRichControls().PopulateRichControls(screenContext, grid, "MLPIVOT", "pivot");

        DataTable data = (DataTable)grid.GetContextValue("data");
        Assert.Equal(2, data.Rows.Count);
        // Data columns are named by the column value, then v, then the data field name, as in
        // 2023vhrs.
        Assert.Equal("AC1 5.5 2 4 1", string.Join(" ", data.Rows[0]["caption"], data.Rows[0]["2023vhrs"], data.Rows[0]["2023vjob"], data.Rows[0]["2024vhrs"], data.Rows[0]["2024vjob"]));
        Assert.Equal("AC2 1.5 1", string.Join(" ", data.Rows[1]["caption"], data.Rows[1]["2023vhrs"], data.Rows[1]["2023vjob"]));
        string script = (string)grid.GetContextValue("gridjs");
        // The header joins the aggregate and the desc attribute into sum of Hours, and each year
        // becomes a grouped header spanning its two data columns.
        Assert.Contains("{id: '2024vhrs',header: 'sum of Hours',dataIndex: '2024vhrs',align: 'left',width:60,precision:'2',", script);
        Assert.Contains("{header:\"2023\",align:\"center\",colspan:2}", script);
    }

    [Fact]
    public void PivotTakesQuotedAndBlankValuesFourColumnLevelsAndAFilterWithNothingSelected()
    {
        // Four column levels and apostrophes in values check that quoted text passes through into
        // column names and captions.
        OpenRequest("richctlconfig.xml", "<controls><control id='mlplan'><fields><i name='fleet' filter='true'/></fields><rows><i name='ac'/></rows>"
            + "<cols><i name='fleet'/><i name='yr'/><i name='mon'/><i name='job'/></cols><data><i name='hrs' aggr='sum' cap='Hours'/></data></control></controls>");
        // The last row's blank hours value is accepted, and AC2 still appears as a row.
        Multiline grid = Grid(new Hashtable { { "a", "ac~string" }, { "b", "fleet" }, { "c", "yr" }, { "d", "mon" }, { "e", "job" }, { "f", "hrs~float" } },
            new[] { "ac", "fleet", "yr", "mon", "job", "hrs" }, new[] { "O'Hare", "F'1", "2023", "Jan", "J1", "1" },
            new[] { "O'Hare", "F'1", "2024", "Jan", "J2", "2" }, new[] { "O'Hare", "F'1", "2024", "Jan", "J'3", "4" }, new[] { "AC2", "F'1", "2024", "Jan", "J2", "" });

        new JallanixRichControls().PopulateRichControls(screenContext, grid, "mlplan", "pivot");

        DataTable data = (DataTable)grid.GetContextValue("data");
        // Row captions come out with AC2 before O'Hare. For O'Hare under F'1/2024/Jan, J'3 holds
        // 4, and the column with z in place of the job level holds 6: the 2 of J2 plus the 4 of
        // J'3.
        Assert.Equal("AC2 O'Hare 4 6", string.Join(" ", data.Rows[0]["caption"], data.Rows[1]["caption"], data.Rows[1]["F'12024JanJ'3vhrs"], data.Rows[1]["F'12024Janzvhrs"]));
        Assert.Contains("\",colspan:8}", (string)grid.GetContextValue("gridjs"));

        ((Hashtable)((Hashtable)grid.GetContextValue("distvalue"))["vfleet"])["F'1"] = false;
        // The line above deselects the only fleet value in the filter; regenerating through
        // PivotTable with the same grid then leaves no data rows.
        new PivotTable { Control = grid }.GenPivotTable();

        Assert.Empty(((DataTable)grid.GetContextValue("data")).Rows);
    }

    [Fact]
    public void PivotOfAnEmptyGridGivesTheBareGridScript()
    {
        OpenRequest("richctlconfig.xml", PivotConfig);
        Multiline grid = PivotGrid();

        new JallanixRichControls().PopulateRichControls(screenContext, grid, "mlpivot", "pivot");

        // With no rows, the grid script still ends with the column rows setting alone.
        Assert.EndsWith("_column.rows = [{rowspan:2}];", (string)grid.GetContextValue("gridjs"));
    }

    private static string TreeNode(string tree, string parent, string id, string description, string type)
    {
        return "<I2 jallanix_tree_id='" + tree + "' jallanix_parentnode_id='" + parent + "' jallanix_node_id='" + id
            + "' jallanix_node_desc='" + description + "' jallanix_node_type='" + type + "'/>";
    }

    /// <summary>
    /// Context keys are this prefix plus the tree id in upper case, with _INCR added for the second
    /// document kept per tree.
    /// </summary>
    private const string TreeKey = "ICT_ILBO_TREE_AMPLANMNTACPLANMN_";
    private static readonly string[] Trees = { "trplan", "trparts" };

    // Two trees from one out-MTD; the node type images come from the config segment, the defaults table or the built-in names.
    private Treecontrol PopulateTrees()
    {
        // AC1's description packs several fields separated by "~#~". Its first three fields and
        // its last come back as td, tt, ch and tb, and the config segment row supplies plane.gif
        // for trplan's ac nodes.
        string outMTD = "<VW-TD><tree_data_segment>"
            + TreeNode("trplan", "Root", "AC1", "Aircraft 1~#~t1~#~y~#~~#~~#~~#~~#~~#~N~#~true", "ac") + TreeNode("trplan", "AC1", "WP1", "Work package", "wp")
            + TreeNode("trparts", "root", "P1", "Part 1", "part") + "</tree_data_segment><tree_config_segment>"
            + "<I jallanix_tree_id='trplan' jallanix_node_type='ac' jallanix_attribute_name='vwt_openimage' jallanix_attribute_value='plane.gif'/>"
            + "</tree_config_segment></VW-TD>";
        Treecontrol tree = new Treecontrol();
        Hashtable context = screenContext;
        // The defaults table, keyed tree~~type~~opimg, supplies box.gif for trparts' part nodes;
        // images given neither way fall back to Folder.gif or Folderopen.gif.
        tree.PopulateTreeContext(ref context, outMTD, Trees, new string[0], new Hashtable { { "trparts~~part~~opimg", "box.gif" } }, "");
        return tree;
    }

    private XmlElement TreeContext(string key, string xpath)
    {
        XmlDocument tree = new XmlDocument();
        tree.LoadXml((string)screenContext[TreeKey + key]);
        return (XmlElement)tree.SelectSingleNode(xpath);
    }

    private string TreeContextValue(string key, string xpath)
    {
        return TreeContext(key, "/tc").SelectSingleNode(xpath).Value;
    }

    [Fact]
    public void TreeContextHoldsTheNodesOfEachTree()
    {
        PopulateTrees();

        XmlElement root = TreeContext("TRPLAN", "/tc[@id='trplan']/tns/tn[@id='ac1']");
        // Node ids are lowercased, so AC1 becomes ac1, and WP1's parent follows suit, while the
        // root parent "Root" keeps its case.
        Assert.Equal("Root Aircraft 1 t1 y true", string.Join(" ", root.GetAttribute("pid"), root.GetAttribute("td"), root.GetAttribute("tt"), root.GetAttribute("ch"), root.GetAttribute("tb")));
        Assert.Equal("ac1", TreeContext("TRPLAN", "/tc/tns/tn[@id='wp1']").GetAttribute("pid"));
        Assert.Equal("plane.gif Folder.gif", TreeContextValue("TRPLAN", "nts/nt[@n='ac']/@climg") + " " + TreeContextValue("TRPLAN", "nts/nt[@n='ac']/@opimg"));
        Assert.Equal("Folderopen.gif box.gif", TreeContextValue("TRPARTS", "nts/nt[@n='part']/@climg") + " " + TreeContextValue("TRPARTS", "nts/nt[@n='part']/@opimg"));
        Assert.Equal("false", TreeContextValue("TRPARTS_INCR", "@fullexpand"));
    }

    [Fact]
    public void ScreenRoundTripKeepsTheClientStateOfEveryTree()
    {
        Treecontrol tree = PopulateTrees();
        XmlDocument request = new XmlDocument();
        // The request carries st, sl and sel for each tree and an st for node ac1 of trplan;
        // UpdateScreenData_Tree stores these so later reads of the context see them.
        request.LoadXml("<trqi><ctrqi><tcs><tc id='trplan' st='2' sl='40' sel='WP1'><tns><tn id='ac1' st='1'/></tns></tc>"
            + "<tc id='trparts' st='3' sl='10' sel='P1'/></tcs></ctrqi><scrinfo/></trqi>");
        XmlNode screenInfo = request.SelectSingleNode("/trqi/scrinfo");

        Assert.True(tree.UpdateScreenData_Tree(screenContext, "", ref screenInfo, Trees));
        XmlDocument response = new XmlDocument();
        response.LoadXml("<scrinfo/>");
        XmlNode responseInfo = response.DocumentElement;
        // GetScreenData_Tree then writes one _treecontent_ block under nci holding both trees.
        Assert.True(tree.GetScreenData_Tree(screenContext, "", ref responseInfo, Trees));

        XmlElement plan = TreeContext("TRPLAN", "/tc");
        XmlElement parts = TreeContext("TRPARTS", "/tc");
        Assert.Equal("2 40 WP1", string.Join(" ", plan.GetAttribute("st"), plan.GetAttribute("sl"), plan.GetAttribute("sel")));
        Assert.Equal("3 10 P1", string.Join(" ", parts.GetAttribute("st"), parts.GetAttribute("sl"), parts.GetAttribute("sel")));
        // The node's st is found in the tree's _INCR document.
        Assert.Equal("1", TreeContextValue("TRPLAN_INCR", "tns/tn[@id='ac1']/@st"));
        Assert.NotNull(response.SelectSingleNode("/scrinfo/nci/_treecontent_/tc[@id='trplan']/tns/tn[@id='wp1']"));
        Assert.NotNull(response.SelectSingleNode("/scrinfo/nci/_treecontent_/tc[@id='trparts']/tns/tn[@id='p1']"));
        Assert.Equal("1 2 3", string.Join(" ", response.SelectNodes("/scrinfo/nci/_treecontent_").Count,
            response.SelectNodes("/scrinfo/nci/_treecontent_/tc").Count, response.SelectSingleNode("/scrinfo/nci/_treecontent_/tc[@id='trparts']/@st").Value));
    }

    [Fact]
    public void TaskDataSendsTheIncrementAndResetClearsEveryTree()
    {
        Treecontrol tree = PopulateTrees();
        XmlDocument response = new XmlDocument();
        response.LoadXml("<scrinfo/>");
        XmlNode responseInfo = response.DocumentElement;

        // For task tskexpand the reply carries trplan with fullexpand false, and
        // ICT_ILBO_TREE_TASK is left empty afterwards.
        Assert.True(tree.GetTaskData_Tree(screenContext, "", "tskexpand", ref responseInfo, Trees));
        Assert.Equal("false", response.SelectSingleNode("/scrinfo/nci/_treecontent_/tc[@id='trplan']/@fullexpand").Value);
        Assert.Equal("", screenContext["ICT_ILBO_TREE_TASK"]);

        Assert.True(tree.ResetTreeControls(screenContext, Trees));
        // Reset removes every context key containing the tree prefix, which covers both trees and
        // their _INCR entries.
        foreach (string key in screenContext.Keys)
            Assert.DoesNotContain(TreeKey, key);
    }

    private static string ChartSegment(string name, string section, params string[] items)
    {
        // Each item becomes one dataitem; without "=", the first and last parts of the split are
        // the same text, so the data item keeps the attribute's name.
        string segment = "<segment name='" + name + "' chart_section='" + section + "'><dataitems>";
        foreach (string item in items)
            segment += "<dataitem chartattribute='" + item.Split('=')[0] + "' name='" + item.Split('=').Last() + "'/>";
        return segment + "</dataitems></segment>";
    }

    // A chart whose service maps its data items; an item "attribute=name" maps the attribute to a data item of another name.
    private static string Chart(string id, string type, string title = "", string[] series = null, string[] data = null)
    {
        // Every chart uses the service amplanfetch with three segments, cfgseg, serseg and datseg,
        // which the out-MTD in the test fills.
        return "<chart chart_id='" + id + "'><config ext_chart_type='" + type + "' background_color='FFFFFF' font='Arial' font_size='10' chart_title='" + title + "'/><services><service name='amplanfetch'><segments>"
            + ChartSegment("cfgseg", "chart_config_segment", "chart_id", "chart_title", "chart_type", "x_title", "y_title", "x_units", "y_units")
            + ChartSegment("serseg", "chart_series_segment", series ?? new[] { "chart_id", "series_id", "series_caption" })
            + ChartSegment("datseg", "chart_data_segment", data ?? new[] { "chart_id", "x1", "y_seriesid", "y_value", "tooltip_text" })
            + "</segments></service></services></chart>";
    }

    [Fact]
    public void ChartContextHoldsEachChartAndGoesToTheScreen()
    {
        // chhours is a single-series column2d chart. chtrend's config says mscolumn2d but its data
        // asks for MSLine, and chmapped reads its series and data under other item names.
        OpenRequest("ChartConfig.xml", "<charts>" + Chart("chhours", "column2d") + Chart("chtrend", "mscolumn2d") + Chart("chmapped", "mscolumn2d", "Planned hours",
            new[] { "chart_id", "series_id", "series_caption=scap", "chart_axis=axis", "secondary_axis=sec" }, new[] { "chart_id", "x1=month", "y_seriesid=sid", "y_value=val", "tooltip_text=tip" }) + "</charts>");
        string outMTD = "<VW-TD><cfgseg>"
            + "<I2 chart_id='chhours' chart_title='Hours' chart_type='' x_title='Month' y_title='Hours' x_units='m' y_units='h'/>"
            + "<I2 chart_id='chtrend' chart_title='Trend' chart_type='MSLine' x_title='Month' y_title='Tasks' x_units='m' y_units='n'/>"
            + "<I2 chart_id='chmapped' chart_title='' chart_type='' x_title='Month' y_title='Hours' x_units='m' y_units='h'/></cfgseg><serseg>"
            + "<I2 chart_id='chmapped' axis='y' series_id='s1' scap='Planned' sec='' renderas='' series_color=''/>"
            + "<I2 chart_id='chtrend' chart_axis='y' series_id='s1' series_caption='Open' secondary_axis='' renderas='' series_color=''/>"
            + "<I2 chart_id='chtrend' chart_axis='y' series_id='s2' series_caption='Closed' secondary_axis='y' renderas='line' series_color='00FF00'/></serseg><datseg>"
            + "<I2 chart_id='chhours' x1='Jan' y_seriesid='' y_value='10' tooltip_text='Jan 10'/><I2 chart_id='chhours' x1='Feb' y_seriesid='' y_value='12' tooltip_text='Feb 12'/>"
            + "<I2 chart_id='chtrend' x1='Jan' y_seriesid='s1' y_value='3' tooltip_text='a'/><I2 chart_id='chtrend' x1='Jan' y_seriesid='s2' y_value='5' tooltip_text='b'/>"
            + "<I2 chart_id='chtrend' x1='Feb' y_seriesid='s1' y_value='4' tooltip_text='c'/><I2 chart_id='chmapped' month='Mar' sid='s1' val='7' tip='Mar 7'/></datseg></VW-TD>";
        Chartcontrol chart = new Chartcontrol();
        Hashtable context = screenContext;
        string[] charts = { "chhours", "chtrend", "chmapped" };

        // PopulateChartContext stores the charts from the out-MTD in the context, and
        // Update_ScreenData_Chart writes them under nci/_chartcontent_ as one graph per chart.
        Assert.True(chart.PopulateChartContext(ref context, outMTD, "amplanfetch", charts, ""));
        XmlDocument response = new XmlDocument();
        response.LoadXml("<scrinfo/>");
        XmlNode responseInfo = response.DocumentElement;
        Assert.True(chart.Update_ScreenData_Chart(screenContext, "", ref responseInfo, charts));

        XmlNode content = response.SelectSingleNode("/scrinfo/nci/_chartcontent_");
        XmlElement hours = (XmlElement)content.SelectSingleNode("graph[@chart_id='chhours']");
        // An empty chart_type keeps the configured column2d; the caption and axis name come from
        // the data row and the font from the config.
        Assert.Equal("Hours Month column2d Arial", string.Join(" ", hours.GetAttribute("caption"), hours.GetAttribute("xAxisName"), hours.GetAttribute("charttype"), hours.GetAttribute("outCnvBaseFont")));
        // A single-series chart puts set elements directly under graph, each with a name, a value,
        // a colour and the tooltip as hoverText.
        Assert.Equal("<set name=\"Feb\" value=\"12\" color=\"F6BD0F\" hoverText=\"Feb 12\" />", hours.LastChild.OuterXml);
        XmlElement trend = (XmlElement)content.SelectSingleNode("graph[@chart_id='chtrend']");
        // The data's MSLine replaces the configured type and is lowercased; the series with a
        // secondary axis, Closed, gives its caption as the secondary axis name.
        Assert.Equal("msline Closed", trend.GetAttribute("charttype") + " " + trend.GetAttribute("SYAxisName"));
        // Categories come from the x values in data order, Jan then Feb.
        Assert.Equal("Jan Feb", string.Join(" ", trend.SelectSingleNode("categories/category[1]/@name").Value, trend.SelectSingleNode("categories/category[2]/@name").Value));
        Assert.Equal(2, trend.SelectNodes("dataset[@seriesName='Open']/set").Count);
        // Closed sits on the S axis, is drawn as a line and has its one value, 5.
        Assert.Equal("S line 5", string.Join(" ", trend.SelectSingleNode("dataset[@seriesName='Closed']/@parentYAxis").Value,
            trend.SelectSingleNode("dataset[@seriesName='Closed']/@renderAs").Value, trend.SelectSingleNode("dataset[@seriesName='Closed']/set/@value").Value));
        XmlElement mapped = (XmlElement)content.SelectSingleNode("graph[@chart_id='chmapped']");
        // With an empty title in the data, the configured "Planned hours" is used, and the mapped
        // items month, scap, val and tip fill the category, series name, value and hover text.
        Assert.Equal("Planned hours Mar <set value=\"7\" hoverText=\"Mar 7\" />", string.Join(" ", mapped.GetAttribute("caption"),
            mapped.SelectSingleNode("categories/category/@name").Value, mapped.SelectSingleNode("dataset[@seriesName='Planned']/set").OuterXml));
    }
}
