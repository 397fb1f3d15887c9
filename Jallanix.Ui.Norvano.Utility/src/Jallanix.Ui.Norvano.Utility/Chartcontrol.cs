/*
 * Turns a service's XML output into chart XML fragments, one per chart id, by following a
 * per-screen chart configuration file, and then merges those fragments into a screen response
 * node. PopulateChartContext loads the config file and the output document and hands them to
 * Build_Chart. Build_Chart creates a graph document for each chart and runs the config, series and
 * data steps in that order. Each step reads its segment's dataitem mappings and then calls an
 * _ExtJs writer that adds attributes and elements to the graph. HashYSeries links the series step
 * to the data step, and finished fragments are stored in the context hashtable for
 * Update_ScreenData_Chart to collect.
 */
using System;
using System.Collections;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Web;


namespace Jallanix.Ui.Norvano.Utility
{
    /// <summary>
    /// Holds a trace listener and the series map per instance, so one instance should build one set
    /// of charts at a time.
    /// </summary>
    public class Chartcontrol
    {
        #region private variables
        /// <summary>
        /// Receives every LogMessage line. It is created in the constructor and released by Clear.
        /// </summary>
        DefaultTraceListener output = null;
        /// <summary>
        /// Maps series id to series caption for the chart being built. ProcessSeriesSeg_ExtJs
        /// replaces it for each chart and ProcessDataSeg_ExtJs reads it, so the series step must
        /// run before the data step.
        /// </summary>
        private Hashtable HashYSeries = null;
        /// <summary>
        /// Twelve six-digit hex RGB strings, used in order and wrapped by modulo when a set or
        /// dataset has no explicit colour.
        /// </summary>
        private string[] sColorArr = {"AFD8F8", "F6BD0F", "8BBA00", "FF8E46", "008E8E", "D64646", "8E468E","588526", "B3AA00", "008ED6", "9D080D", "A186BE"};

        #endregion

        #region Public Functions
			/// <summary>
			/// Entry point; on success every id in sChartControl has its XML under
			/// cContextItemsChart["ICT_ILBO_CHART_" + id]. The context must hold ICT_COMPONENTNAME,
			/// ICT_ACTIVITYNAME and ICT_ILBOCODE, and sChartControl must be non-null. A missing key
			/// throws here because ToString is called on null.
			/// </summary>
			public bool PopulateChartContext(ref Hashtable cContextItemsChart,string sOutMTD, string sServiceName,string[] sChartControl, string sChartType)
			{
				int i = 0;
				int ChartCount = 0;
				string sChartId = "";
				string sExec = ""; 				
				string sContext = "PopulateChartContext";
				string S_Out_MTD = string.Empty;
				string sChartPath = string.Empty;
				HttpServerUtility objServ = HttpContext.Current.Server;
				string sComponentName = cContextItemsChart["ICT_COMPONENTNAME"].ToString();
				string sActivityName	= cContextItemsChart["ICT_ACTIVITYNAME"].ToString();
				string sILBOCode	= cContextItemsChart["ICT_ILBOCODE"].ToString();

				// Builds the config file name as component\activity_ilbocode_ChartConfig.xml,
				// relative to the current request, and maps it to a physical path.
				sChartPath = objServ.MapPath(sComponentName + @"\" + sActivityName + "_" + sILBOCode + "_ChartConfig.xml");

				
				XmlDocument oOutMTD = new XmlDocument();
				XmlDocument oChartConfigXML = new XmlDocument();
				XmlNodeList oSegments = null;
				XmlNode oChartSeg = null;
				XmlNodeList oChartList = null;

				// Removes every case-sensitive "\ilrt" from the mapped path. For example,
				// ...\ilrt\comp\act_X_ChartConfig.xml becomes ...\comp\act_X_ChartConfig.xml.
				sChartPath = sChartPath.Replace(@"\ilrt","");
				
				// Runs before the empty-output check and outside any try, so a missing or
				// malformed config file throws to the caller instead of returning false.
				oChartConfigXML.Load(sChartPath);
				
				// GetUpperBound(0) is Length - 1, so an empty array gives -1 and the loop below
				// never runs.
				ChartCount = sChartControl.GetUpperBound(0);
				 

				if (string.IsNullOrEmpty(sOutMTD))
				{
					LogMessage(sContext,"Unable to Load Out MTD : " + sOutMTD );
					return false;
				}

				oOutMTD.LoadXml(sOutMTD);
				
				// Only checks that at least one chart in the config maps this service. Each chart
				// is then checked on its own below.
				sExec = @"/charts/chart/services/service[@name=""" + sServiceName + @"""]";
					oChartList = oChartConfigXML.SelectNodes(sExec);
				
				if (oChartList.Count == 0)
				{
					LogMessage(sContext,"No Chart Control Mapped For the Service :-" + sServiceName);
					return false;
				}

				// Build_Chart walks the whole of sChartControl on each call, so each pass of this
				// loop rebuilds every chart and rewrites the same context keys.
				for(i=0;i<=ChartCount;i++)
				{ 
					sChartId = sChartControl[i];
					sExec = @"/charts/chart[@chart_id=""" + sChartId + @"""]";
									oChartSeg = oChartConfigXML.SelectSingleNode(sExec);
					if (oChartSeg == null)
					{
						LogMessage(sContext,"Unable to get Chart Node for Chart ID " + sChartId);
						return false;
					}
					
					sExec = @"/charts/chart[@chart_id=""" + sChartId + @"""]/services/service[@name=""" + sServiceName + @"""]/segments/segment";
					oSegments = oChartConfigXML.SelectNodes(sExec);
					
					if (oSegments == null)
					{
						LogMessage(sContext,"No Segments are defined for the Chart ID " + sChartId);
						return false;
					}
					
					
					// Receives the full chart id array, not just the current id.
					if (!Build_Chart(ref cContextItemsChart, oOutMTD, oChartSeg, oChartConfigXML, sServiceName, sChartControl, oSegments, sChartType))
						return false;
				}
				
				return true;
			}


			/// <summary>
			/// Writes caption, axis titles, chart type, background and font onto the graph root. In
			/// the config segment, each dataitem's "name" is the attribute to read from the output
			/// row, and its "chartattribute" says which chart property that attribute supplies.
			/// </summary>
			private bool ProcessConfigSeg(XmlDocument oOutMTD, XmlNode oConfigSeg, ref XmlDocument oChartXML, string sServiceName,string sSegmentName, string sChartID, string sChartType)
			{
				string sContext = "ProcessConfigSeg";
				string sXmlPath = string.Empty;
				string sChartAttribute = string.Empty;
				string sXmldataItem = string.Empty;
				string s_ChartID = string.Empty;
				string s_ChartTitle = string.Empty;
				string s_ChartType = string.Empty;
				string s_XTitle = string.Empty;
				string s_XUnits = string.Empty;
				string s_YTitle = string.Empty;
				string s_YUnits = string.Empty;
				string s_ChartID_Val = string.Empty;
				string s_ChartTitle_Val = string.Empty;
				string s_XTitle_Val = string.Empty;
				string s_YTitle_Val = string.Empty;
				string s_XUnits_Val = string.Empty;
				string s_YUnits_Val = string.Empty;
				string s_ExtChart_Type = string.Empty;
				string s_Chart_Type = string.Empty;
				string s_Bg_Color = string.Empty;
				string s_Font = string.Empty;
				string s_Font_Size = string.Empty;

				XmlNodeList oDataSegment = null;
				XmlElement oNode = null;
				XmlNode oChildNode = null;
				
				LogMessage(sContext,"Started Processing Configuration Segment for Chart ID : "+ sChartID);
				try
				{
					sXmlPath = @"/charts/chart[@chart_id=""" + sChartID + @"""]/services/service[@name=""" + sServiceName + @"""]/segments/segment[@name=""" + sSegmentName + @"""]/dataitems/dataitem";
					oDataSegment = oConfigSeg.SelectNodes(sXmlPath);


					LogMessage(sContext,"Starting to Get DataItem For Chart Attributes - Chart ID : "+ sChartID);
					foreach(XmlNode oX in oDataSegment)
					{
						// The chartattribute is trimmed and lower-cased before the switch, so
						// "Chart_Title" matches "chart_title". Unknown roles are ignored. A
						// dataitem without either attribute throws and makes the method return
						// false.
						sChartAttribute = oX.Attributes.GetNamedItem("chartattribute").Value.Trim().ToLower();
						sXmldataItem = oX.Attributes.GetNamedItem("name").Value.Trim();
						switch(sChartAttribute)
						{
							case "chart_id":
								s_ChartID_Val = sXmldataItem;
								break;
							case "chart_title":
								s_ChartTitle = sXmldataItem;
								break;
							case "chart_type":
								s_ChartType = sXmldataItem;
								break;
							case "x_title":
								s_XTitle = sXmldataItem;
								break;
							case "x_units":
								s_XUnits = sXmldataItem;
								break;
							case "y_title":
								s_YTitle = sXmldataItem;
								break;
							case "y_units":
								s_YUnits = sXmldataItem;
								break;
							}
					}
					LogMessage(sContext,"Completed Getting DataItem For Chart Attributes - Chart ID : "+ sChartID);
				
					// Finds the output row under /VW-TD/<segment>/I2 whose mapped chart-id
					// attribute equals sChartID. If no dataitem maps chart_id, the path ends in
					// "@=" and the select throws, which the inner catch turns into false.
					sXmlPath = @"/VW-TD/" + sSegmentName + @"/I2[@" + s_ChartID_Val + @"=""" + sChartID + @"""]";
				
					try
					{
						oNode = (XmlElement)oOutMTD.SelectSingleNode(sXmlPath);
						LogMessage(sContext,"Getting Node : oNode is Succesful");
						// When no row matches, every value stays empty, but the graph attributes
						// are still written below with those empty values.
						if(oNode != null)
						{
							s_ChartID = oNode.Attributes.GetNamedItem(s_ChartID_Val).Value.Trim();

							s_ChartTitle_Val = GetChartAttribute(oNode,oConfigSeg,s_ChartTitle,sChartID);

							s_XTitle_Val = GetChartAttribute(oNode,oConfigSeg,s_XTitle,sChartID);

							s_YTitle_Val = GetChartAttribute(oNode,oConfigSeg,s_YTitle,sChartID);

							// A row attribute missing for the chart_type, x_units or y_units
							// mapping makes Value throw, so the whole config step fails with
							// false.
							s_ExtChart_Type = oNode.Attributes.GetNamedItem(s_ChartType).Value.Trim().ToLower();

							s_XUnits_Val = oNode.Attributes.GetNamedItem(s_XUnits).Value.Trim();

							s_YUnits_Val = oNode.Attributes.GetNamedItem(s_YUnits).Value.Trim();

							// Each chart must have a config element carrying ext_chart_type,
							// background_color, font and font_size. Any missing one throws.
							oChildNode = oConfigSeg.SelectSingleNode(@"/charts/chart[@chart_id=""" +sChartID + @"""]/config");

							
		
							s_Chart_Type	 = oChildNode.Attributes.GetNamedItem("ext_chart_type").Value.Trim();

							s_Bg_Color	 = oChildNode.Attributes.GetNamedItem("background_color").Value.Trim();

							s_Font	 = oChildNode.Attributes.GetNamedItem("font").Value.Trim();

							s_Font_Size	 = oChildNode.Attributes.GetNamedItem("font_size").Value.Trim();


							// A non-empty chart type in the output row overrides the config's
							// ext_chart_type for the charttype attribute. Build_Chart still picks
							// the layout from the config value alone.
							if(s_ExtChart_Type != "")
							{
								s_Chart_Type = s_ExtChart_Type;
							}
						}
					}
					catch(Exception ex)
					{
						LogMessage(sContext,"Exception : "+ex.Message);
						return false;
					}

					// Its return value is ignored. It always returns true and only logs its own
					// errors.
					ProcessConfigSeg_ExtJs(ref oChartXML, sChartID, s_ChartTitle_Val, s_ExtChart_Type, s_XTitle_Val, s_YTitle_Val, s_Chart_Type, s_Bg_Color, s_Font, s_Font_Size);
				}
				catch(Exception ex)
				{
					LogMessage(sContext,"Exception : "+ex.Message);
					return false;
				}

				return true;
			}
			

			/// <summary>
			/// Returns the output row's value for the attribute named sAttribute. If that value is
			/// empty, it falls back to the same-named attribute on the chart's config, xaxis or
			/// yaxis element. Any exception is logged and gives an empty string.
			/// </summary>
			private string GetChartAttribute(XmlElement oOutTD, XmlNode oConfigXML, string sAttribute,string sChartID)
			{
				string sTagValue = string.Empty;
				string sTagName = string.Empty;
				string sChartConfigPath = string.Empty;
				string sReturnValue = string.Empty;
				string sContext = "GetChartAttribute";
				LogMessage(sContext,"Getting Atribute : "+sAttribute +" For Chart Id : "+sChartID);
				try
				{
					sReturnValue = oOutTD.Attributes.GetNamedItem(sAttribute).Value.Trim();
					// A non-empty row value wins and no config lookup is made.
					if(sReturnValue != string.Empty)
					{
						LogMessage(sContext,"Value Returned From Out TD : "+sReturnValue);
						return sReturnValue;
					}
					// The fallback only works when the mapped attribute name is literally
					// chart_title, ext_chart_type, x_title or y_title. Any other name leaves the
					// path empty, the select throws, and the result is empty.
					switch(sAttribute)
					{
					case "chart_title" :
						sChartConfigPath = "/charts/chart[@chart_id='"+sChartID+"']/config";
						break;
					case "ext_chart_type" :
						sChartConfigPath = "/charts/chart[@chart_id='"+sChartID+"']/config";
						break;
					case "x_title" :
						sChartConfigPath = "/charts/chart[@chart_id='"+sChartID+"']/config/xaxis";
						break;
					case "y_title" :
						sChartConfigPath = "/charts/chart[@chart_id='"+sChartID+"']/config/yaxis";
						break;

					}
					XmlNode oChild = oConfigXML.SelectSingleNode(sChartConfigPath);
					sTagValue = oChild.Attributes.GetNamedItem(sAttribute).Value.Trim();
					sReturnValue = sTagValue;

				}
				catch(Exception ex)
				{
					LogMessage(sContext,"Exception While Getting Atribute : "+sAttribute +" For Chart Id : "+sChartID+" - "+ex.Message);
				}

				
				LogMessage(sContext,"Value for Atribute : "+sAttribute +" is : "+sReturnValue);
				return sReturnValue;
			}

			/// <summary>
			/// Copies each chart's stored XML into the response under an nci element, in
			/// sChartControl order. It must run after PopulateChartContext has filled the
			/// ICT_ILBO_CHART_ keys.
			/// </summary>
			public bool Update_ScreenData_Chart(Hashtable cContextItemsChart, string sTabName, ref XmlNode pScreenInfoNode, string[] sChartControl)
			{
				string sChartID = string.Empty;
				string sKey = string.Empty;
				string sChartXML = string.Empty;
				string sILBOCode	= cContextItemsChart["ICT_ILBOCODE"].ToString();
				string sContext = "Update_ScreenData_Chart";
				int i;
				XmlNode oCIM;
				XmlDocument mchaindoc = new XmlDocument();
				XmlNode oTDNode;
				XmlDocument objXmlDoc = pScreenInfoNode.OwnerDocument;
				LogMessage(sContext,"Update_ScreenData_Chart Starts For ILBO Code : "+sILBOCode);
				// A null or empty chart list counts as success, so tabs without charts pass
				// through unchanged.
				if(sChartControl == null)
				{
					LogMessage(sContext,"No Chart for Tab : "+sTabName);
					return true;
				}

				int uppercount = sChartControl.GetUpperBound(0);

				if(uppercount < 0)
				{
					LogMessage(sContext,"No Chart for Tab : "+sTabName);
					return true;
				}

				try
					{
						// The leading "//" searches the whole owner document, so an nci element
						// anywhere in it is reused. A new nci is appended to pScreenInfoNode only
						// when none exists.
						oCIM = pScreenInfoNode.SelectSingleNode("//nci");
						if(oCIM == null)
						{
							oCIM = objXmlDoc.CreateElement("nci");
							pScreenInfoNode.AppendChild(oCIM);
							LogMessage(sContext,"Adding nci Node"); 
						}

						// A new _chartcontent_ element is added on every call, even when one
						// already exists under nci.
						oTDNode = objXmlDoc.CreateElement("_chartcontent_");
						oCIM.AppendChild(oTDNode);
						LogMessage(sContext,"Adding _chartcontent_ Node"); 				
					
					
						for(i=0;i<=uppercount;i++)
						{
							sChartID = sChartControl[i];
							sKey = "ICT_ILBO_CHART_"+sChartID;
							// A missing context key throws here and the method returns false. Any
							// nodes added before that stay in the response.
							sChartXML = cContextItemsChart[sKey].ToString();
							// Rewriting InnerXml parses the concatenated string again on each
							// pass. The stored fragments must therefore be well-formed XML, each
							// with a single graph root.
							oTDNode.InnerXml = oTDNode.InnerXml + sChartXML;
							LogMessage(sContext,"Updating Response XML For Chart Id: "+sChartID); 
						}
	
						LogMessage(sContext,"Update_ScreenData_Chart End For ILBO Code : "+sILBOCode); 
						LogMessage(sContext,"Reponse XML is : "+pScreenInfoNode.OuterXml); 
						return true;
					}
					catch(Exception ex)
					{
						LogMessage(sContext,"Exception ex: " + ex.Message); 
						return false;
					}
					finally
					{
						oCIM = null;
						oTDNode = null;
					}
			}
			#endregion


			#region Private Functions

			private bool Build_Chart(ref Hashtable cContextItemsChart, XmlDocument oOutMTD, XmlNode oChartNode, XmlDocument oChartConfig, string sServiceName, string[] sChartControl, XmlNodeList oSegments, string sChartType)
			{
				int i = 0;
				int ChartCount = sChartControl.GetUpperBound(0);
				string sKey = string.Empty;
				string sContext = "Build_Chart";
				string sChartID = string.Empty;
				string sExec = string.Empty;

				string sSegmentNode=string.Empty;
				string sSegmentName=string.Empty;
				string sSegmentType=string.Empty;
				string sConfigSegment=string.Empty;
				string sDataSegment=string.Empty;
				string sSeriesSegment = string.Empty;
				string sChart_Type = string.Empty;
				
				XmlDocument objXmlChartDoc = null;
				XmlElement objXmlChartNode = null;
				XmlNode objChartCategory = null;
				XmlNode objChartConfigNode = null;

				LogMessage(sContext,"Build Chart Started ");
				for(i=0;i<=ChartCount;i++)
				{
					objXmlChartDoc = new XmlDocument();
					sChartID = sChartControl[i];
					sKey = "ICT_ILBO_CHART_" + sChartID;
					// There is no try here, so a chart without a config element or ext_chart_type
					// attribute throws to PopulateChartContext's caller.
					objChartConfigNode = oChartConfig.SelectSingleNode(@"/charts/chart[@chart_id=""" +sChartID + @"""]/config");
					sChart_Type	 = objChartConfigNode.Attributes.GetNamedItem("ext_chart_type").Value.Trim();
					
					
					LogMessage(sContext,"Build Chart Started For Chart Id " + sChartID);

					//Creating Graph Node
					objXmlChartNode = objXmlChartDoc.CreateElement("graph");
					objXmlChartDoc.AppendChild(objXmlChartNode);
					
					objXmlChartNode.SetAttribute("chart_id",sChartID);
					
					LogMessage(sContext,"char Node Added");

					//Creating Category Node.
					if(sChart_Type != "pie3d" && sChart_Type != "area2d" && sChart_Type != "bar2d" && 
						sChart_Type != "column2d" && sChart_Type != "column3d" && sChart_Type != "doughnut2d" &&
						sChart_Type != "doughnut3d" && sChart_Type != "line" && sChart_Type != "pie2d" && sChart_Type != "funnel")
					{
						objChartCategory = objXmlChartDoc.CreateElement("categories");
						objXmlChartNode.AppendChild(objChartCategory);

						LogMessage(sContext,"Categories Node Added");		
					}
			
					sExec = @"/charts/chart[@chart_id=""" + sChartID + @"""]/services/service[@name=""" + sServiceName + @"""]/segments/segment";
					
					// Replaces the oSegments argument with this chart's own segment list for the
					// given service.
					oSegments = oChartConfig.SelectNodes(sExec);
					
					if (oSegments == null)
					{
						LogMessage(sContext,"No Segments are defined for the Chart ID " + sChartID);
						return false;
					}
					
					
					// When several segments share a role, the last one wins. The segment-name
					// variables are declared outside the chart loop, so a chart lacking a role
					// reuses the name left by the previous chart.
					foreach(XmlNode oSegment in oSegments)
					{
						sSegmentName = oSegment.Attributes.GetNamedItem("name").Value.Trim();
						sSegmentType = oSegment.Attributes.GetNamedItem("chart_section").Value.Trim();

						LogMessage(sContext,"Processing Segment :" + sSegmentName);

						switch(sSegmentType)
						{
							case "chart_config_segment" :
								sConfigSegment = sSegmentName;
								break;
							case "chart_series_segment" :
								sSeriesSegment = sSegmentName;
								break;
							case "chart_data_segment" :
								sDataSegment = sSegmentName;
								break;
						}
					}
					//Start processing Config Segment
					if (!ProcessConfigSeg(oOutMTD,oChartConfig,ref objXmlChartDoc,sServiceName,sConfigSegment,sChartID,sChartType))
						return false;
					//End processing Config Segment

					//Creating Y Series
					if(sChart_Type != "pie3d" && sChart_Type != "area2d" && sChart_Type != "bar2d" && 
						sChart_Type != "column2d" && sChart_Type != "column3d" && sChart_Type != "doughnut2d" &&
						sChart_Type != "doughnut3d" && sChart_Type != "line" && sChart_Type != "pie2d" && sChart_Type != "funnel")
					{
						// Must run before the data step: it creates the dataset elements and
						// refills HashYSeries, and the data step looks both up.
						if (!ProcessSeriesSeg(oOutMTD,oChartConfig,ref objXmlChartDoc,sServiceName,sSeriesSegment,sChartID,sChartType,sChart_Type))
							return false;
		
					}
					
					
					//Start Processing Data Seg
					if (!ProcessDataSeg(oOutMTD,oChartConfig,ref objXmlChartDoc,sServiceName,sDataSegment,sChartID,sChartType,sChart_Type))
						return false;
					//End Processing Data Seg
					cContextItemsChart[sKey] = objXmlChartDoc.OuterXml;

					LogMessage(sContext,"Adding Context Name :- " +sKey+ " Value :- "+ objXmlChartDoc.OuterXml);
				}

				return true;
			}



			/// <summary>
			/// Reads the data segment's mappings for x value, series id, y value and tooltip, then
			/// passes them to ProcessDataSeg_ExtJs. Any exception there is caught here, logged, and
			/// returned as false.
			/// </summary>
			private bool ProcessDataSeg(XmlDocument oOutMTD, XmlNode oConfigSeg, ref XmlDocument oChartXML, string sServiceName,string sSegmentName, string sChartID, string sChartType, string sChart_Type)
			{
				XmlNodeList oDataSegment = null;
				string sExec;

				XmlNodeList oOutNodeList = null;
				string sYValue = null;
				string sS_XSeriesData = null;
				string sSeriesID = null;
				string sChartAttribute = null;

				string sContext = "ProcessDataSeg";
				string s_ChartID_Val  = null;
				// These defaults are the attribute names used when the config has no dataitem for
				// that role.
				string s_XSeriesData = "x1";
				string s_YSeriesID = "y_seriesid";
				string s_YValue = "y_value";
				string s_YEValue = null;
				string s_ToolTip = "tooltip_text";
				
				string xmldataItem = null;


				LogMessage(sContext,"Processing Started For Data Segment for Chart ID : "+ sChartID);
				try
				{
					sExec = @"/charts/chart[@chart_id=""" + sChartID + @"""]/services/service[@name=""" + sServiceName + @"""]/segments/segment[@name=""" + sSegmentName + @"""]/dataitems/dataitem";
					oDataSegment = oConfigSeg.SelectNodes(sExec);

					
					LogMessage(sContext,"Starting to Get Attributes for Data Segment for Chart ID : "+ sChartID);

					foreach(XmlNode oX in oDataSegment)
					{
						// Unlike the config and series steps, chartattribute is not lower-cased
						// here, so role names must match in exact case.
						sChartAttribute = oX.Attributes.GetNamedItem("chartattribute").Value.Trim();
						xmldataItem= oX.Attributes.GetNamedItem("name").Value.Trim();
						switch(sChartAttribute)
						{
							case "chart_id":
								s_ChartID_Val = xmldataItem;
								break;
							case "x1":
								s_XSeriesData = xmldataItem;
								break;
							case "y_seriesid":
								s_YSeriesID = xmldataItem;
								break;
							case "y_value":
								s_YValue = xmldataItem;
								break;
							case "ye_value":
								s_YEValue = xmldataItem;
								break;
							case "tooltip_text":
								s_ToolTip = xmldataItem;
								break;
							
						}
					}
					LogMessage(sContext,"Completed Getting Attributes for Data Segment for Chart ID : "+ sChartID);
					// The row filter inside uses the literal chart_id attribute, not any chart_id
					// mapping read above.
					ProcessDataSeg_ExtJs(ref oChartXML, sChartID, s_XSeriesData, s_YSeriesID, s_YValue, s_YEValue,s_ToolTip, sSegmentName, oOutMTD,sChart_Type);
				}
				catch(Exception ex)
				{
					LogMessage(sContext,"Exception : " + ex.Message);
					return false;
				}
				LogMessage(sContext,"Processing Completed For Data Segment for Chart ID : "+ sChartID);
				return true;
			}



			/// <summary>
			/// Reads the series segment's mappings and passes the attribute names for axis,
			/// caption, units and secondary axis to ProcessSeriesSeg_ExtJs. Exceptions are logged
			/// and returned as false.
			/// </summary>
			private bool ProcessSeriesSeg(XmlDocument oOutMTD, XmlNode oConfigSeg, ref XmlDocument oChartXML, string sServiceName,string sSegmentName, string sChartID, string sChartType, string sChart_Type)
			{
				
				XmlNodeList oSeriesSegment = null;
				XmlNodeList oOutMTDY = null;
				XmlElement oNode=null;
				XmlNodeList oConfigSeriesNode = null;
				string sContext = "ProcessSeriesSeg";
				string sXmlPath = string.Empty;
				string sChartAttribute = string.Empty;
				string sXmldataItem = string.Empty;

				string s_ChartID = string.Empty;
				string s_ChartID_Val = string.Empty;
				// Defaults used when the config maps no dataitem to that role.
				string s_ChartAxis = "chart_axis";
				string s_RenderAs = string.Empty;
				string s_SecondaryAxis = "secondary_axis";
				string s_SeriesCaption = "series_caption";
				string s_SeriesID = string.Empty;
				string s_SeriesUnit = string.Empty;
				string s_Color = string.Empty;
				
				LogMessage(sContext,"Processing Started For Series Segment for Chart ID : "+ sChartID);
				try
				{
					sXmlPath = @"/charts/chart[@chart_id=""" + sChartID + @"""]/services/service[@name=""" + sServiceName + @"""]/segments/segment[@name=""" + sSegmentName + @"""]/dataitems/dataitem";
					oSeriesSegment = oConfigSeg.SelectNodes(sXmlPath);

					
					LogMessage(sContext,"Starting to Get DataItem For Series Attributes - Chart ID : "+ sChartID);
					foreach(XmlNode oX in oSeriesSegment)
					{
						sChartAttribute = oX.Attributes.GetNamedItem("chartattribute").Value.Trim().ToLower();
						sXmldataItem = oX.Attributes.GetNamedItem("name").Value.Trim();
						switch(sChartAttribute)
						{
							case "chart_id":
								s_ChartID_Val = sXmldataItem;
								break;
							case "chart_axis":
								s_ChartAxis = sXmldataItem;
								break;
							case "renderas":
								s_RenderAs = sXmldataItem;
								break;
							case "secondary_axis":
								s_SecondaryAxis = sXmldataItem;
								break;
							case "series_caption":
								s_SeriesCaption = sXmldataItem;
								break;
							case "series_id":
								s_SeriesID = sXmldataItem;
								break;
							case "series_units":
								s_SeriesUnit = sXmldataItem;
								break;
							
						}
					}
					LogMessage(sContext,"Ending Getting DataItem For Series Attributes - Chart ID : "+ sChartID);
					ProcessSeriesSeg_ExtJs(ref oChartXML,sChartID,s_ChartAxis,s_SeriesCaption,s_SeriesUnit,s_SecondaryAxis,sSegmentName,oOutMTD);
				}
				catch(Exception ex)
				{
					LogMessage(sContext,"Exception : "+ex.Message);
					return false;
				}

				LogMessage(sContext,"Processing Ended For Series Segment for Chart ID : "+ sChartID);
				return true;
			}


			/// <summary>
			/// Sets the display attributes on the graph root for this chart id. Both yAxisName and
			/// PYAxisName take the y title. Errors and a missing root are only logged, and it
			/// always returns true.
			/// </summary>
			private bool ProcessConfigSeg_ExtJs(ref XmlDocument oChartXML, string sChartID, string s_ChartTitle, string s_ChartType, string s_XTitle,
				string s_YTitle, string sChart_Type, string sBg_Color, string sFont, string sFont_Size)
			{
				string sContext = "ProcessConfigSeg";
				string sExec = null;
				XmlElement oConfig = null;
				
				
				try
				{	
					sExec = @"/graph[@chart_id=""" + sChartID + @"""]";
					oConfig = (XmlElement)oChartXML.SelectSingleNode(sExec);

					

					
					if(oConfig == null)
					{
						LogMessage(sContext,"Unable to Get Configuration Node For Chart ID : " + sChartID);

					}
					else
					{	
						oConfig.SetAttribute("id",sChartID);
						oConfig.SetAttribute("caption",s_ChartTitle);
						oConfig.SetAttribute("xAxisName",s_XTitle);
						oConfig.SetAttribute("yAxisName",s_YTitle);
						oConfig.SetAttribute("showNames","1");
						oConfig.SetAttribute("charttype",sChart_Type);
						oConfig.SetAttribute("bgColor",sBg_Color);
						oConfig.SetAttribute("outCnvBaseFont",sFont);
						oConfig.SetAttribute("outCnvbaseFontSize",sFont_Size);
						oConfig.SetAttribute("PYAxisName",s_YTitle);
					}
				}
				catch(Exception ex)
				{
					LogMessage(sContext,"Exception : " + ex.Message);
				}
				return true;
			}

			
			
			/// <summary>
			/// Adds the data points for one chart from every output row under /VW-TD/&lt;data
			/// segment&gt;/I2 with chart_id equal to sChartID. For multi-series types, each row
			/// becomes a set inside its series' dataset, and each distinct x value becomes one
			/// category. For single-series types, each row becomes a set directly under graph with
			/// a palette colour.
			/// </summary>
			private bool ProcessDataSeg_ExtJs(ref XmlDocument oChartXML, string sChartID, string s_XSeriesData, 
				string s_YSeriesID, string s_YValue, string s_YEValue, string s_ToolTip, string sDataSeg, 
				XmlDocument oOutMTD,string sChart_Type)
			{
				string sExec = string.Empty;
				string sContext = "ProcessDataSeg";
				
				string sYSeriesID = string.Empty;
				string sXSeriesData = string.Empty;
				string sYValue = string.Empty;
				string sSeriesName = string.Empty;
				string sHoverText = string.Empty;
				int iColor = 0;
				XmlElement objCategory = null;
				XmlElement objXSet = null;
				XmlElement objYSet = null;
				XmlNode objCategoryNode = null;
				XmlNodeList oOutNodeList = null;
				XmlNode objGraphNode = null;

				if (sChart_Type != "pie3d" && sChart_Type != "area2d" && sChart_Type != "bar2d" &&
					sChart_Type != "column2d" && sChart_Type != "column3d" && sChart_Type != "doughnut2d" &&
					sChart_Type != "doughnut3d" && sChart_Type != "line" && sChart_Type != "pie2d" && sChart_Type != "funnel")
				{
						sExec = @"/graph[@chart_id='" + sChartID + @"']/categories";
						objCategoryNode = oChartXML.SelectSingleNode(sExec);
				}
				
				sExec = @"/VW-TD/" + sDataSeg + @"/I2[@chart_id='" + sChartID + @"']";
				oOutNodeList = oOutMTD.SelectNodes(sExec);
				// Each row must carry all four mapped attributes. A missing one throws, and
				// ProcessDataSeg returns false.
				foreach(XmlNode oOutNode in oOutNodeList)
				{
					sYSeriesID = oOutNode.Attributes.GetNamedItem(s_YSeriesID).Value.Trim();
					sXSeriesData = oOutNode.Attributes.GetNamedItem(s_XSeriesData).Value.Trim();
					sYValue = oOutNode.Attributes.GetNamedItem(s_YValue).Value.Trim();
					sHoverText = oOutNode.Attributes.GetNamedItem(s_ToolTip).Value.Trim();
					if (sChart_Type != "pie3d" && sChart_Type != "area2d" && sChart_Type != "bar2d" &&
						sChart_Type != "column2d" && sChart_Type != "column3d" && sChart_Type != "doughnut2d" &&
						sChart_Type != "doughnut3d" && sChart_Type != "line" && sChart_Type != "pie2d" && sChart_Type != "funnel")
					{
						// The row's series id must have been registered by ProcessSeriesSeg_ExtJs
						// for this chart, or ToString on null throws. The dataset is then found by
						// caption; with duplicate captions, the first matching dataset gets every
						// set.
						sSeriesName = HashYSeries[sYSeriesID].ToString();
						sExec = @"/graph[@chart_id=""" + sChartID + @"""]/dataset[@seriesName='" + sSeriesName + @"']";
						objGraphNode = oChartXML.SelectSingleNode(sExec);

						objYSet = oChartXML.CreateElement("set");
						objYSet.SetAttribute("value",sYValue);
						objYSet.SetAttribute("hoverText",sHoverText);
						
						objGraphNode.AppendChild(objYSet);

						
						sExec = @"/graph[@chart_id=""" + sChartID + @"""]/categories/category[@name='" + sXSeriesData + @"']";
						objXSet = (XmlElement)oChartXML.SelectSingleNode(sExec);

											
						// Categories are added once per distinct x value, in first-seen order. For
						// example, rows (S1,Jan), (S2,Jan), (S1,Feb) give categories Jan, Feb;
						// dataset S1 gets two sets and S2 gets one.
						if (objXSet == null)
						{
							objXSet = oChartXML.CreateElement("category");
							objXSet.SetAttribute("name",sXSeriesData);
							
							
							objCategoryNode.AppendChild(objXSet);
						}
					}
					else
					{
						sExec = @"/graph[@chart_id=""" + sChartID + @"""]";
						objGraphNode = oChartXML.SelectSingleNode(sExec);

						objXSet = oChartXML.CreateElement("set");
						objXSet.SetAttribute("name",sXSeriesData);
						objXSet.SetAttribute("value",sYValue);
						// iColor counts rows in this call. The 13th row gets index 12 % 12 = 0 and
						// reuses the first colour.
						objXSet.SetAttribute("color",sColorArr[iColor % sColorArr.Length]);
						objXSet.SetAttribute("hoverText",sHoverText);
						
						objGraphNode.AppendChild(objXSet);
						iColor = iColor + 1;

					}
				}
				return true;
			}		

			/// <summary>
			/// Creates one dataset under graph for each output row in the series segment whose
			/// mapped axis attribute equals "y". It records each row's series_id to caption pairing
			/// in a fresh HashYSeries. Attribute names series_id, renderas and series_color are
			/// read literally, not through the config mappings.
			/// </summary>
			private bool ProcessSeriesSeg_ExtJs(ref XmlDocument oChartXML, string sChartID,string s_ChartAxis,string s_SeriesCaption, 
				string s_SeriesUnit,string s_SecondaryAxis,string sSegmentName,XmlDocument oOutMTD)
			{
				string sContext = "ProcessSeriesSeg";
				
				string sSegmentSource = string.Empty;
				string sExec = string.Empty;
				string sSeriesID = string.Empty;
				string sSeriesCaption = string.Empty;
				string sSecondaryAxis = string.Empty;
				string sRenderAs = string.Empty;
				string sSeriesColor = string.Empty;
                int i = 0;
				XmlNodeList oOutNodeList = null;
				XmlNodeList oOutNodeList1 = null;
				XmlNodeList oYList = null;
				XmlNodeList objConfigNode = null;
				XmlElement objSeriesNode = null;
				XmlElement objSeries = null;
				XmlElement objYSeries = null;
				XmlElement objYChild = null;
				XmlNode objYSeriesSet = null;



				sExec = @"/VW-TD/" + sSegmentName + @"/I2[@chart_id='" + sChartID + @"' and @" + s_ChartAxis + @"='y']";
				oOutNodeList = oOutMTD.SelectNodes(sExec);
					
				
				sExec = @"/graph[@chart_id='" + sChartID + @"']";
				objSeriesNode = (XmlElement)oChartXML.SelectSingleNode(sExec);

				// Replaced for each chart, so series ids from an earlier chart cannot resolve in
				// this chart's data step.
				HashYSeries = new Hashtable();

				foreach(XmlNode oOutNode in oOutNodeList)
				{
					sSeriesID = oOutNode.Attributes.GetNamedItem("series_id").Value.Trim();
					sSeriesCaption = oOutNode.Attributes.GetNamedItem(s_SeriesCaption).Value.Trim();
					sSecondaryAxis = oOutNode.Attributes.GetNamedItem(s_SecondaryAxis).Value.Trim().ToLower();
					sRenderAs = oOutNode.Attributes.GetNamedItem("renderas").Value.Trim().ToLower();
					sSeriesColor = oOutNode.Attributes.GetNamedItem("series_color").Value.Trim().ToLower();

					objYSeries = oChartXML.CreateElement("dataset");
					objSeriesNode.AppendChild(objYSeries);
					objYSeries.SetAttribute("seriesName",sSeriesCaption);
                    // Only series without their own colour advance i. For example, series A with
                    // no colour takes the first palette entry, B with "FF0000" takes "ff0000"
                    // (lower-cased above), and C with no colour takes the second entry.
                    if (sSeriesColor=="")
                    {
                        objYSeries.SetAttribute("color", sColorArr[i % sColorArr.Length]);
                        i = i + 1;
                    }
                    else
                    {
                        objYSeries.SetAttribute("color", sSeriesColor);
                    }
					if(sRenderAs != "")
					{
						objYSeries.SetAttribute("renderAs",sRenderAs);
					}

					// The row's secondary-axis value is compared after lower-casing, so "Y" also
					// counts. The graph's SYAxisName is overwritten by each such series, so the
					// last one wins.
					if (sSecondaryAxis == "y")
					{
						objYSeries.SetAttribute("parentYAxis","S");
						objSeriesNode.SetAttribute("SYAxisName",sSeriesCaption);
					}
					
					
					
					// A repeated series_id overwrites the earlier caption, but both datasets are
					// still added.
					HashYSeries[sSeriesID]=sSeriesCaption;
				}

				LogMessage(sContext,"Processing Series Segement Completed");
				return true;
			}


			//Constructor
			public Chartcontrol()
			{
				// Every LogMessage call writes through this listener.
				output = new DefaultTraceListener();
			}

			/// <summary>
			/// Releases the listener and sets the field to null. LogMessage relies on the listener.
			/// </summary>
			public void Clear()
			{
				if(output != null)
				{
					output.Dispose();
					output = null;
				}
			}

			/// <summary>
			/// Writes each message as "context : message" to the trace listener. It also appends
			/// the message to a fixed debug file, but only if that file already exists. Always
			/// returns an empty string.
			/// </summary>
			public string LogMessage(string sContext, string sMessage)
			{
				string sFilePath = @"C:\temp\debug.cfg";
				output.WriteLine(sContext + " : " + sMessage);
				if (File.Exists(sFilePath))
				{
					try
					{
						// The file is opened in append mode and closed again for each message. A
						// failure is reported to the trace listener instead of being thrown.
						StreamWriter sw = new StreamWriter(sFilePath, true);
						sw.WriteLine(sContext + " : " + sMessage);						
						sw.Close();
					}
					catch(Exception ex)
					{
						output.WriteLine("LogMesssage : " + ex.Message);						
					}
				}
				return "";
			}
		#endregion

    }
}
