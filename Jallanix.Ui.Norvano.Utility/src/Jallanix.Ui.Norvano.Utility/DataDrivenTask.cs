/*
 * Turns an event on a screen into a configured task name, chosen from the current value of a
 * control, and passes that name on through the session context. The constructor finds the install
 * root and reads the ddt flags from itkstatus.config. PopulateItkDataDrivenTask then fills two
 * tables: task name to "controlId~~viewName", and usage value to task name. get_DataDrivenTask
 * uses both tables to pick the task and stores the result under SCT_DATADRIVEN_TASK, and
 * GetTaskData later reads it back. These calls run in that order, and the constructor needs a
 * current HTTP session that holds "SessionManager".
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.Xml.XPath;
using System.Collections;
using System.Web;
using System.Text.RegularExpressions;

using Ramco.VW.RT.Web.Core;
using Ramco.VW.RT.Web.Controls;


namespace Jallanix.Ui.Norvano.Utility 
{
	/// <summary>
	/// Summary description for DataDrivenTask.
	/// </summary>
	public class DataDrivenTask
	{	
		/// <summary>
		/// Session context object; it is the only channel by which get_DataDrivenTask hands its
		/// chosen task to GetTaskData.
		/// </summary>
		IContext ISMContext;
		private bool enabled = false;
		private bool logEnabled = false;
		private bool bCompLevelEnabled = false;
		/// <summary>
		/// Holds severity digits; WriteToLog logs a severity when this text contains it, e.g. "02"
		/// admits 0 and 2 but not 1.
		/// </summary>
		private string logLevel = string.Empty;
		
		private string progFilesPath = string.Empty;
		#region DataDrivenTask
		public DataDrivenTask()
		{
			ISessionManager objSM = (ISessionManager)HttpContext.Current.Session["SessionManager"];
			ISMContext = (IContext)objSM.GetContextObject();
			// The environment variable overrides the default install root under Program Files.
			progFilesPath = System.Environment.GetEnvironmentVariable("_ITKPATH_");
			if(string.IsNullOrEmpty(progFilesPath))
				progFilesPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\VirtualWorks\IIS\";
			
			string configFile = progFilesPath + @"\_ITK_\itkstatus.config";
			
			try
			{
				
				XPathDocument xmlDoc = new XPathDocument(configFile);
				XPathNavigator docNavigator = xmlDoc.CreateNavigator();
				if(docNavigator != null)
				{				
					XPathNavigator node = docNavigator.SelectSingleNode("/ItkConfiguration");
					if(node != null)
					{
						//ddt configuration
						XPathNavigator taskNode = node.SelectSingleNode("ddt");
						if (taskNode != null)
						{						
							// The match ignores case, so "true" or "TRUE" turns the feature on; a
							// missing attribute reads as empty and leaves it off.
							if(string.Compare(taskNode.GetAttribute("enabled",string.Empty),"True",true) == 0)							
								enabled = true;	
							if(string.Compare(taskNode.GetAttribute("log",string.Empty),"True",true) == 0)							
								logEnabled = true;	
							logLevel =  taskNode.GetAttribute("loglevel",string.Empty);	
						}
						//COMPONENTLEVEL
						XPathNavigator compLevelNode = docNavigator.SelectSingleNode("/ItkConfiguration/componentlevel");
						if(compLevelNode != null)
						{
							if(string.Compare(compLevelNode.GetAttribute("enabled",string.Empty),"True",true) == 0)							
								bCompLevelEnabled = true;	
						}
					}
				}
			}
			catch(Exception)
			{	
				
			}
			
		}
		#endregion

		#region PopulateItkDataDrivenTask
		public void PopulateItkDataDrivenTask(ref Hashtable	oDataDrivenTask,ref Hashtable oTaskControl,string componentName, string activityName, string ilboName)
		{	
			string sFileName = string.Empty;
			string sTaskName = string.Empty;
			string sControlID = string.Empty;
			string sVarobjname = string.Empty;
			string sKeyEventName = string.Empty;
			XmlDocument dataDriventask = new XmlDocument();
			try
			{ 
				if(enabled)
				{
					// With ddt enabled the file is read from _ITK_\<component>\datadriven,
					// otherwise from <component> directly; e.g. component "cmp", activity "act",
					// ilbo "scr" gives "...\_ITK_\cmp\datadriven\act_scr_datadriventask.xml".
					sFileName = string.Format("{0}\\_ITK_\\{1}\\datadriven\\{2}_{3}_datadriventask.xml",progFilesPath,componentName,activityName,ilboName);
				}			
				else
				{
					sFileName = string.Format("{0}\\{1}\\{2}_{3}_datadriventask.xml",progFilesPath,componentName,activityName,ilboName);
				}

				try
				{
					// A missing or malformed file is caught by the inner handler, logged at
					// severity 0, and leaves both tables as they were.
					dataDriventask.Load(sFileName);
					WriteToLog("DataDrivenTask",0,"Succeeded","PopulateItkDataDrivenTask::DataDrivenTask xml loaded",0);
					if(dataDriventask.DocumentElement != null)
					{
						// Each t element maps its task name n to "cid~~vn"; a repeated n
						// overwrites the earlier entry.
						XmlNodeList taskNodes = dataDriventask.SelectNodes("/ddt/ts/t");
						foreach(XmlElement taskNode in taskNodes)
						{
							sTaskName = taskNode.GetAttribute("n");//Task for page level events
							sControlID = taskNode.GetAttribute("cid");
							sVarobjname = taskNode.GetAttribute("vn");
							oTaskControl[sTaskName] = string.Format("{0}{1}{2}",sControlID,"~~",sVarobjname);
						}							

						// Usage keys are compared with control values that GetUsageID lowercases,
						// and Hashtable keys are case-sensitive, so n must be lowercase in the
						// file to ever match.
						XmlNodeList usageNodes = dataDriventask.SelectNodes("/ddt/us/u");
						foreach(XmlElement usageNode in usageNodes)
						{
							sKeyEventName = usageNode.GetAttribute("n");// Control aware events
							sTaskName = usageNode.GetAttribute("tn");
							oDataDrivenTask[sKeyEventName] = sTaskName;
						}
					}
				}
				catch(Exception ex)
				{
					WriteToLog("DataDrivenTask",0,"Failed","PopulateItkDataDrivenTask::" + ex.Message,0);
				}
			}
			catch(Exception ex)
			{	
				WriteToLog("DataDrivenTask",0,"Failed","PopulateItkDataDrivenTask::" + ex.Message,0);
			}		
		}				
		#endregion
		
		#region get_DataDrivenTask
		/// <summary>
		/// This function is to check the event and flag the dataDrivenTask
		/// </summary>
		public string get_DataDrivenTask(IILBO oILBO,Hashtable	oDataDrivenTask,Hashtable oTaskControlView,string sControlID,string sEventName)
		{
			string sKeyEventName = string.Empty;
			string sViewValue    = string.Empty;
			string sControl   = string.Empty;
			string sViewname = string.Empty;
			string[] result = new string[] {};
			
			try
			{  
				// An event that is not listed comes back unchanged, but it is still written to the
				// context below.
				if(oTaskControlView.ContainsKey(sEventName))
				{
					sViewValue = (string)oTaskControlView[sEventName];
					// A value without "~~" has no second part, so result[1] throws; the catch logs
					// it and the original event name is kept.
					result = Regex.Split(sViewValue, "~~");
					sControl = result[0];
					sViewname = result[1];
					sKeyEventName = GetUsageID(oILBO,sControl,sViewname);
					if(oDataDrivenTask.ContainsKey(sKeyEventName))
					{
						sEventName = (string)oDataDrivenTask[sKeyEventName];
					}	
				}			
			}
			catch(Exception ex)
			{	
				WriteToLog("DataDrivenTask",0,"Failed","get_DataDrivenTask::"+ex.Message,0);
			}
			// Runs after any failure too, so the context always holds exactly the name this method
			// returns.
			ISMContext.SetContextValue("SCT_DATADRIVEN_TASK",sEventName);
			return sEventName;
		}

		#endregion

		#region GetTaskData
		/// <summary>
		/// This function is to get dynamically setted task fromm the method get_DataDrivenTask
		/// </summary>
		/// <param name="sTaskName"></param>
		public void GetTaskData(ref string sTaskName)
		{
			try
			{ 
				// Null when get_DataDrivenTask has not run against this session context.
				if(ISMContext.GetContextValue("SCT_DATADRIVEN_TASK") != null)
				{
					string eventName = (string)ISMContext.GetContextValue("SCT_DATADRIVEN_TASK");					
					
					// The three standard tasks are never replaced and never used as replacements;
					// e.g. an incoming "tskstdrefresh" stays as it is, and a stored
					// "tskstdrefresh" is ignored.
					if(sTaskName != "tskstdrefresh" && sTaskName != "tskstdtabupdate" && sTaskName != "tskstdgettaskdata" && 
						eventName != "tskstdrefresh" && eventName != "tskstdtabupdate" && eventName != "tskstdgettaskdata")
							sTaskName = eventName;					
				}							
			}
			catch(Exception ex)
			{	
				WriteToLog("DataDrivenTask",0,"Failed","GetTaskData::"+ex.Message,0);
			}
		}		
		#endregion

		#region GetUsageID
		/// <summary>
		/// This function is to get the usage id from the value of the control's view
		/// </summary>
		private string GetUsageID(IILBO oILBO,string sControlID,string sViewname)
		{
			string sControlType = string.Empty;
			string sUsageID = string.Empty;
            try
			{
				long lCurrentRow;
				IControl control = oILBO.GetControl(sControlID);
				
				// Grids ("rsgrid") need a row index, so they read the value at the control's
				// current row.
				sControlType = (string) ((IContext)control).GetContextValue("CCT_CTROLTYPE");
				if(sControlType == "rsgrid")
				{
					// If the row text does not parse, TryParse sets lCurrentRow to 0.
					long.TryParse((string)((IContext)control).GetContextValue("CCT_CURRENTROW"),out lCurrentRow);
					IGridControl gridControl = (IGridControl)oILBO.GetControl(sControlID);
					
					sUsageID = gridControl.GetControlValue(sViewname,lCurrentRow).ToLower();	
				}
				else
				{
					sUsageID = control.GetControlValue(sViewname).ToLower();						
				}
			}
			catch(Exception ex)
			{
				WriteToLog("DataDrivenTask",0,"Failed","GetUsageID::"+ex.Message,0);
			}
			// Empty on any failure, and no usage entry can then match.
			return sUsageID;
		}
		#endregion
		
		//write log
		#region WriteToLog
		public void WriteToLog(string source, long timeTaken, string status, string message, int severity)
		{
			if(logEnabled)
			{
				if(logLevel.Contains(severity.ToString()))
				{
					try
					{
						// A fresh listener is created and disposed for each message.
						using(DefaultTraceListener output = new DefaultTraceListener())
						{
							output.WriteLine("DataDrivenTask::" + message);
						}
					}
					catch(Exception ex)
					{
						using(DefaultTraceListener output = new DefaultTraceListener())
						{
							output.WriteLine("DataDrivenTask::WriteToLog:Exception - " + ex.Message);
						}
					}
				}
			}
		}
		#endregion
	}
}
