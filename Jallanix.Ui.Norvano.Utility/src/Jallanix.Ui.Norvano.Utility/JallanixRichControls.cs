/*
 * Builds the data behind three kinds of rich control from the rows of a Multiline control and
 * stores the results back on that control as context values. PopulateRichControls finds the
 * screen's config file from the session language and dispatches on the control type. The tree grid
 * path writes an XML row list and numbers its hierarchy with genTreeGrid and genChild. The report
 * list path adds a summary string built from the config's columns. The pivot path fills a typed
 * DataTable plus the distinct values per column. Each step catches its own exceptions and reports
 * them only through LogMessage.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Web;
using Ramco.VW.RT.Web.Controls;
using Ramco.VW.RT.Web.Core;

namespace Jallanix.Ui.Norvano.Utility
{
	public class JallanixRichControls
	{
		/// <summary>
		/// Trace output that LogMessage always writes to; Clear disposes it and sets it to null.
		/// </summary>
		private	DefaultTraceListener	output = new DefaultTraceListener();
		
		/// <summary>
		/// The chart must hold ICT_COMPONENTNAME, ICT_ACTIVITYNAME and ICT_ILBOCODE. A missing key
		/// makes ToString throw, and the catch logs it, so nothing is populated.
		/// </summary>
		public void PopulateRichControls(Hashtable cContextItemsChart,Multiline objControl, string sControlID,string sControlType)
		{
			string funcName = "PopulateRichControls";
			
			try
			{
				LogMessage(funcName,"Populating Rich Controls Context Info for Control Id "+sControlID+" of Control Type : "+sControlType);
				
				string sCompName = cContextItemsChart["ICT_COMPONENTNAME"].ToString();
				string sActionName = cContextItemsChart["ICT_ACTIVITYNAME"].ToString();
				string sIlboName =cContextItemsChart["ICT_ILBOCODE"].ToString();
				
				// The language id comes from the context object of the session's SessionManager
				// entry.
				ISessionManager session = (ISessionManager)HttpContext.Current.Session["SessionManager"];
				IContext context = session.GetContextObject();
				
				string lang_id = "";
				lang_id = (string) context.GetContextValue("SCT_LOGINLANGID");
				
				string configxmlPath = "";
				// Language 1, empty or null uses the plain file name. Any other id is inserted
				// before the suffix: sales, ord, main with language 2 maps
				// sales\ord_main_2_richctlconfig.xml.
				if(lang_id =="1" || lang_id =="" ||lang_id ==null)	
				{
				 configxmlPath = HttpContext.Current.Server.MapPath(sCompName + @"\" + sActionName + "_" + sIlboName + "_richctlconfig.xml");
				} 
				else
				{
					 configxmlPath = HttpContext.Current.Server.MapPath(sCompName + @"\" + sActionName + "_" + sIlboName +@"_"+lang_id+ "_richctlconfig.xml");
				}
				
				// The match is exact and case-sensitive. Any other type string does nothing.
				switch (sControlType)
				{
					case "tree grid":
						Populate_TreeGrid(objControl);
						break;
					case "report list":
					    
						 //Replace the 'ilrt' string in the URL with empty, for 1.2 compatibility
						 configxmlPath = configxmlPath.Replace(@"\"  + "ilrt", "");
						 
						 XmlDocument configXML = new XmlDocument();
						 configXML.XmlResolver = null;
						 configXML.Load(configxmlPath);						 
						
						 XmlElement viewXML;
						 // The element is selected by the control id in lower case and stored as
						 // config before Populate_ReportList runs, because that method reads it
						 // back from there.
						 viewXML = (XmlElement) configXML.SelectSingleNode ("controls/control[@id='"+sControlID.ToLower()+"']");
						 objControl.SetContextValue("config",viewXML);
						
						 Populate_ReportList(objControl);
						break;
					case "pivot":
						
						 configxmlPath = configxmlPath.Replace(@"\"  + "ilrt", "");
			
						 XmlDocument configXMLPivot = new XmlDocument();
						 configXMLPivot.XmlResolver = null;
						 configXMLPivot.Load(configxmlPath);
						XmlElement viewXMLPivot;
						viewXMLPivot = (XmlElement) configXMLPivot.SelectSingleNode ("controls/control[@id='"+sControlID.ToLower()+"']");
						 objControl.SetContextValue("config",viewXMLPivot);
						 Populate_Pivot(objControl);
						 
						 // The pivot table gets the control only after Populate_Pivot has stored
						 // orgdata and distvalue on it.
						 PivotTable jallanixPivotTable = new PivotTable();
						 jallanixPivotTable.Control = objControl;
						 jallanixPivotTable.GenPivotTable();
						break;
				}
			}
			catch (System.Exception ex)
			{
				LogMessage(funcName,"Exception :- "+ex.Message);
			}
		}

		/// <summary>
		/// Writes one &lt;i&gt; element per control instance, numbered from 1 in _rn, under a
		/// &lt;data&gt; root. It then numbers the tree and stores the document as the control's
		/// data.
		/// </summary>
		private void Populate_TreeGrid(Multiline objControl)
		{
			string funcName = "Populate_TreeGrid";

			XmlDocument xDoc = new XmlDocument();
			XmlElement xdata = null;
			XmlElement xdi = null;
			string fieldtype="";
			try
			{
				Hashtable context = (Hashtable) objControl.GetContextValue("vwinfo");
				long numInstances = objControl.GetNumInstances();
				xdata = xDoc.CreateElement("data");
				xDoc.AppendChild(xdata);

				for (long i = 1; i<=numInstances; i++)
				{
					xdi = xDoc.CreateElement("i");
					xdata.AppendChild(xdi);
					xdi.SetAttribute("_rn",i.ToString());
					string val;
					foreach(string key in context.Keys)
					{
						fieldtype = context[key].ToString();
						val = objControl.GetControlValue(fieldtype,i);
						// The value is read with the raw field code before renaming. Code 1
						// becomes id, code 2 becomes pid, and any other code c becomes vc; for
						// example, {a:1, b:2, c:5} gives <i _rn="3" id=".." pid=".." v5=".."/>.
						if (fieldtype == "1")
							fieldtype = "id";
						else if (fieldtype == "2")
							fieldtype = "pid";
						else
							fieldtype = "v"+fieldtype;
			
						xdi.SetAttribute(fieldtype,val);
					}
				}//for i
				
				genTreeGrid(xdata);
				objControl.SetContextValue("data",xDoc);
			}
			catch (System.Exception ex)
			{
				LogMessage(funcName,"Exception :- "+ex.Message);
			}
		}
		
		/// <summary>
		/// Uses the same row layout as the tree grid, except that every field becomes v plus its
		/// code. It also builds a summary from the descendant &lt;i&gt; elements of the stored
		/// config.
		/// </summary>
		private void Populate_ReportList(Multiline objControl)
		{
			string funcName = "Populate_ReportList";

			XmlDocument xDoc = new XmlDocument();
			XmlElement xdata = null;
			XmlElement xdi = null;
			string fieldtype="";
			try
			{
				Hashtable context = (Hashtable) objControl.GetContextValue("vwinfo");
				XmlElement config = (XmlElement) objControl.GetContextValue("config");
				
				long numInstances = objControl.GetNumInstances();
				xdata = xDoc.CreateElement("data");
				xDoc.AppendChild(xdata);

				for (long i = 1; i<=numInstances; i++)
				{
					xdi = xDoc.CreateElement("i");
					xdata.AppendChild(xdi);
					xdi.SetAttribute("_rn",i.ToString());
					string val;
					foreach(string key in context.Keys)
					{
						fieldtype = context[key].ToString();
						val = objControl.GetControlValue(fieldtype,i);
						fieldtype = "v"+fieldtype;
						xdi.SetAttribute(fieldtype,val);
					}
				}//for i
				
				XmlNodeList columns = config.SelectNodes(".//i");
				pRow prow = new pRow();
				XmlNodeList prList;
				prList = xDoc.SelectNodes("data/i");
				prow.Row = prList;
				
				string summary="";
				string fld="";
				string fun="";
				string cap="";
				string strVal="";
				foreach (XmlElement column in columns)
				{
					fld = column.GetAttribute("name");
					fld = "v"+fld;
					fun =column.GetAttribute("fun");
					cap  = column.GetAttribute("cap");
					// Without fun the cell shows the caption only. With fun and at least one row,
					// it shows pRow.getFunction over all data/i rows. With no rows it is empty.
					if(fun =="")
						strVal = cap;
					else if(prList.Count > 0)
						strVal  = prow.getFunction(fun,fld);
					else
						strVal = "";
					
					if (cap!="" && fun!="")
						strVal = cap + " " + strVal ;
					
					// Columns with name 5, fun and cap Total, and name 6, cap Qty, give v5:"Total
					// <result>",v6:"Qty", before the trailing comma is cut.
					summary = summary + fld + ":\"" + strVal + "\",";
				}
				// With no columns the summary stays an empty string. Otherwise the last comma is
				// dropped and the text is wrapped as [{...}].
				if (summary.Length>1)
				{
				    summary = summary.Remove(summary.Length-1,1);
				    summary =  "[{" + summary + "}]";
				}
				
				objControl.SetContextValue("summary",summary);
				
				objControl.SetContextValue("data",xDoc);
			}
			catch (System.Exception ex)
			{
				LogMessage(funcName,"Exception :- "+ex.Message);
			}
			
			
		}
		
		/// <summary>
		/// Each vwinfo value has the form code~type~precision~length, where only code is required.
		/// For example, 5~numeric~2~10 gives a Decimal column v5 with precision 2 and length 10.
		/// </summary>
		private void Populate_Pivot(Multiline objControl)
		{
			string funcName = "Populate_Pivot";
			string[] fieldInfo;
			string fieldtype="";
			string jsType = "";
			string configLen = "";
			string configPre ="";
			Hashtable Values =new Hashtable();
			
			try
			{   
				Hashtable context = (Hashtable) objControl.GetContextValue("vwinfo");
				DataTable vwData = new DataTable();
				DataColumn dc1 = new DataColumn("_rowid");
		        dc1.DataType = System.Type.GetType("System.Int64");
		        vwData.Columns.Add(dc1);
		        
				// Two keys with the same code make Columns.Add throw. The catch then ends the
				// method before orgdata or distvalue is stored.
				foreach(string key in context.Keys)
				{
					fieldtype = (string) context[key];
					fieldInfo = fieldtype.Split('~');
				    fieldtype = "v"+fieldInfo[0];
				    jsType ="";
				    configLen = "";
				    configPre = "";
				    if (fieldInfo.Length	> 1)
				        jsType = fieldInfo[1];
				    if (fieldInfo.Length	> 2)
				        configPre = fieldInfo[2];
				    if (fieldInfo.Length	> 3)
				        configLen = fieldInfo[3];
				    Hashtable valHt = new Hashtable();    
				    // Only the first key that maps to a column name creates its distinct-value
				    // set.
				    if (!Values.ContainsKey(fieldtype))
				    	Values[fieldtype]=valHt;
					DataColumn dc = new DataColumn(fieldtype);
				
				    // Types other than those listed, including an empty or missing type, give a
				    // String column.
				    switch (jsType)
				    {
				        case "date":
				        case "datetime":
				            dc.DataType = System.Type.GetType("System.DateTime");
				            break;
				        case "time":
				            dc.DataType = System.Type.GetType("System.TimeSpan");
				            break;
				        case "int" :
				            dc.DataType = System.Type.GetType("System.Int32");
				            break;
				        case "float":
				        case "numeric":
				            dc.DataType = System.Type.GetType("System.Decimal");
				            break;
				        default :
				            dc.DataType = System.Type.GetType("System.String");
				            break;
				    }
				    dc.ExtendedProperties.Add("length",configLen);
				    dc.ExtendedProperties.Add("precision",configPre);
				    dc.ExtendedProperties.Add("sortable","false");
				    dc.ExtendedProperties.Add("align","left");
				    vwData.Columns.Add(dc);
				}
				
				long numInstances = objControl.GetNumInstances();
				// The capacity is set to the row count in advance. It is cast to int, so it
				// assumes the count fits.
				vwData.MinimumCapacity=(int)numInstances;
				for (long i = 1; i<=numInstances; i++)
				{
				    DataRow drow = vwData.NewRow();
				    drow["_rowid"] =  i;
		            foreach(string key in context.Keys)
				    {
		            	fieldtype = (string) context[key];
						fieldInfo = fieldtype.Split('~');
				        fieldtype = "v"+fieldInfo[0];
				        string val = objControl.GetControlValue(fieldInfo[0],i);				         
				        try { drow[fieldtype] = val; } catch (ArgumentException) { drow[fieldtype] = DBNull.Value; } //blank or not of the column's type
				        // The raw string goes into the distinct set, even when the row cell was
				        // set to DBNull because conversion failed.
				        Hashtable valHt = (Hashtable) Values[fieldtype];
				        if (!valHt.ContainsKey(val))
				        	valHt[val] = true;
				    }//foreach
				
				    vwData.Rows.Add(drow);
				}//for i
				
				objControl.SetContextValue("orgdata",vwData);
				objControl.SetContextValue("distvalue", Values);
			}
			catch (Exception ex)
			{
				LogMessage(funcName,"Exception :- "+ex.Message);
			}
			
		}
		
		private void Clear()
		{
			if(output != null) 
			{
				output.Dispose();
				output = null;
			}
		}
		
		
		/// <summary>
		/// Writes to the trace output, and appends the same line to c:\temp\debug.cfg only when
		/// that file already exists. The file is both the switch and the log. Always returns an
		/// empty string.
		/// </summary>
		private string LogMessage(string sContext,string sMessage)
		{
			string config_Path = @"c:\temp\debug.cfg";
			output.WriteLine(sContext+" : "+sMessage);
			if (File.Exists(config_Path))
			{
			  try
			  {
				StreamWriter mWrt = new StreamWriter(config_Path,true);
				mWrt.WriteLine(sContext+" : "+sMessage);
				mWrt.Close();
			  }
			  catch (Exception ex)
			  {
			  	output.WriteLine("LogMesssage : "+ex.Message);
			  }
			}
			  	
			return "";
		}

		/// <summary>
		/// Gives each element reachable from pid root a level, a leaf flag and nested-set bounds
		/// lgt and rgt, numbered in one depth-first pass. Roots A (with child B) and C give A 1..4,
		/// B 2..3 and C 5..6.
		/// </summary>
		private void genTreeGrid(XmlElement xtreeGrid)
		{
			string funcName = "genTreeGrid";
		  try
		  {
			int lgt = 1;
			int level=0;
			XmlNodeList childs = xtreeGrid.SelectNodes("i[@pid='root']");
			foreach (XmlElement child in childs)
			{
				level =	 1;
				child.SetAttribute("level",level.ToString());
				
				child.SetAttribute("lgt",lgt.ToString());
				string id = child.GetAttribute("id");
				if (xtreeGrid.SelectNodes("i[@pid='" + id + "']").Count>0)
				{
					child.SetAttribute("leaf","false");
					lgt = genChild(id, lgt, level+1, xtreeGrid);
				}
				else
					child.SetAttribute("leaf","true");

				// The right bound is the number after the last one used by the subtree. The
				// counter then moves past it so the next root starts fresh.
				lgt = lgt + 1;
				child.SetAttribute("rgt",lgt.ToString());
				lgt = lgt + 1;
			}//Foreach child
			
		  }
		  catch (System.Exception ex)
		  {
			LogMessage(funcName,"Exception :- "+ex.Message);
		  }

		}


		/// <summary>
		/// Numbers the direct children of the given id at the given level, recursing into each
		/// child that has children of its own. Returns the last number used so the caller can close
		/// its own bound. On an exception, it returns the count as far as it got.
		/// </summary>
		private int genChild(string id, int lgt, int level, XmlElement xtreeGrid) 
		{
			string funcName = "genChild";
			
			try
			{
				string _id="";
				XmlNodeList childs = xtreeGrid.SelectNodes("i[@pid='" + id + "']");
				foreach (XmlElement child in childs)
				{
					child.SetAttribute("level",level.ToString());
					lgt = lgt + 1;
					child.SetAttribute("lgt",lgt.ToString());
					_id = child.GetAttribute("id");
					if (xtreeGrid.SelectNodes("i[@pid='" + _id + "']").Count>0)
					{
						child.SetAttribute("leaf","false");
						lgt = genChild(_id, lgt, level+1, xtreeGrid);
					}
					else
						child.SetAttribute("leaf","true");
					lgt = lgt + 1;
					child.SetAttribute("rgt",lgt.ToString());
				}//Foreach child
				return lgt;
			}
			catch (System.Exception ex)
			{
				LogMessage(funcName,"Exception :- "+ex.Message);
				return lgt;
			}
		}
	}
}
