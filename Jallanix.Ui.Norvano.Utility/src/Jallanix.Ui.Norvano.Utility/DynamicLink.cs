/*
 * Runs dynamic links between screens and supplies task lists for a screen, all driven by XML files
 * under the _ITK_ install tree. The constructor reads the link flags and the component-level flag
 * from itkstatus.config. InitializeLinkData must run first: it decides whether links apply to the
 * component, caches the screen's link fragment, and sets the shared key field.
 * ExecuteDynamicLinkTask, the three data-item methods and GetTaskData all read the fragment under
 * that key, whatever activity and ilbo they are passed. GetIlboTasks separately loads and caches a
 * task-name-to-description table and the _links node, and Clear releases everything held.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using Ramco.VW.RT.Web.Core;
using Ramco.VW.RT.Web.Controls;
using Jallanix.Itk.Norvano.ComponentLevel;
using System.Web;

namespace Jallanix.Ui.Norvano.Utility
{
	public class DynamicLink
	{
		#region Link Declarations
		/// <summary>
		/// Trace listener for exception messages; Clear disposes it.
		/// </summary>
		DefaultTraceListener output = null;
		/// <summary>
		/// Cache of ilbo link fragments (outer XML text) keyed "activity_ilbo" in lowercase;
		/// entries are removed only by Clear.
		/// </summary>
		Hashtable linkHashTable	= null;
		/// <summary>
		/// Gate checked by every link method; when component-level control is on, each
		/// InitializeLinkData call recomputes it.
		/// </summary>
		bool   linkIsRequired  = false;
		bool   linkEnabled = false;
		bool   bCompLevelEnabled = false;
		/// <summary>
		/// Key of the screen that the last InitializeLinkData call used; all later link lookups
		/// read this one entry.
		/// </summary>
		string key = string.Empty;

		/// <summary>
		/// Task name to description table; callers get this same instance back, which is cleared
		/// and refilled when the screen changes.
		/// </summary>
		Hashtable linkTaskHash = new Hashtable();
		/// <summary>
		/// Identifies which component, activity, ilbo and language linkTaskHash currently holds.
		/// </summary>
		string taskKey = string.Empty;
		bool   tasksIsRequired = false;		
		
		bool   linkLogEnabled = false; 
		string linkLogLevel = string.Empty;		
		string programFilesPath = string.Empty;
		/// <summary>
		/// The /_links root of the last offline task file loaded, returned by GetIlboTaskData.
		/// </summary>
		XmlNode TaskNode = null;
		#endregion

		public DynamicLink()
		{
			programFilesPath = System.Environment.GetEnvironmentVariable("_ITKPATH_");
			if(string.IsNullOrEmpty(programFilesPath))
				programFilesPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\VirtualWorks\IIS\";

			output = new DefaultTraceListener();
			linkHashTable = new Hashtable();

			string configFile = string.Format("{0}\\_ITK_\\itkstatus.config", programFilesPath);

			try
			{				
				XPathDocument xmlDoc = new XPathDocument(configFile);
				XPathNavigator docNavigator = xmlDoc.CreateNavigator();
				if(docNavigator != null)
				{
					XPathNavigator taskNode = docNavigator.SelectSingleNode("/ItkConfiguration/link");
					if (taskNode != null)
					{						
						// An enabled link node turns on both the link and task features; without a
						// link node both stay off.
						if(string.Compare(taskNode.GetAttribute("enabled",string.Empty),"True",true) == 0)							
						{
							linkIsRequired = true;	
							tasksIsRequired = true;
							linkEnabled = true;
						}						
						if(string.Compare(taskNode.GetAttribute("log",string.Empty),"True",true) == 0)							
							linkLogEnabled = true;	
						linkLogLevel =  taskNode.GetAttribute("loglevel",string.Empty);	
					}
					//COMPONENTLEVEL
					XPathNavigator  compLevelNode = docNavigator.SelectSingleNode("/ItkConfiguration/componentlevel");
					if(compLevelNode != null)
					{
						if(string.Compare(compLevelNode.GetAttribute("enabled",string.Empty),"True",true) == 0)							
							bCompLevelEnabled = true;	
					}
				}
			}
			catch(Exception)
			{				
			}
		}
		
		//Loads the link for activityName + ilboName, if not already loaded
		public bool InitializeLinkData(string componentName, string activityName, string ilboName)
		{
			string configFile = string.Empty;
			// The per-component check runs only when both component-level and link are globally
			// on; otherwise the constructor's setting stands.
			if(bCompLevelEnabled && linkEnabled)
			{
				ComponentLevel objCompLevel = new ComponentLevel(componentName);
				string configstatus = objCompLevel.GetComponentStatus(Convert.ToString(linkEnabled), componentName, "/ItkConfiguration/link", "enabled", linkLogEnabled, linkLogLevel);

				// Only a status of "True" (any case) from ComponentLevel keeps links and tasks on
				// for this component.
				if(string.Compare(configstatus,"True",true) == 0)
				{
					linkIsRequired = true;
					tasksIsRequired = true;
				}
				else
				{
					linkIsRequired = false;
					tasksIsRequired = false;
				}
				objCompLevel = null;
			}

			// Returns before key is touched, so key still names the previous screen.
			if (!linkIsRequired) return false;

			string psLinkData	= string.Empty;
			try
			{
				// E.g. activity "Act" and ilbo "Scr" give "act_scr". The key is set before the
				// file is read, so a failed load still points later lookups at an entry that is
				// absent.
				key = (activityName + "_" + ilboName).ToLower();
				if(!linkHashTable.ContainsKey(key))
				{         
					XmlDocument xDoc = null;
					XmlNode  xNode = null;
					string xPath = string.Empty;

					xDoc = new XmlDocument();   
					// One file per activity holds every ilbo; each ilbo of the same activity loads
					// it again on its first call.
					configFile = string.Format("{0}\\_ITK_\\{1}\\DLink\\{2}_linkdata.xml",programFilesPath,componentName,activityName); 
					xDoc.Load(configFile);
				
					if(xDoc.DocumentElement != null)
					{
						// The ilbo name is matched exactly as passed, without lowercasing.
						xPath = "/activity/ilbos/ilbo[@name='" + ilboName + "']";
						xNode = xDoc.SelectSingleNode(xPath);
						WriteToLog("Web:DynamicLink",0,"Information","GetLinkContent:: Reading link date for the ilbo - "+ ilboName,0);
						if(xNode != null) 
						{
							WriteToLog("Web:DynamicLink",0,"Succeeded","GetLinkContent:: Reading link date for the ilbo - "+ ilboName,0);
							psLinkData = xNode.OuterXml;
						}
					}      
					
					// Nothing is cached when the ilbo is absent, so the next call for it reads the
					// file again.
					if(string.IsNullOrEmpty(psLinkData)) return false;

					linkHashTable.Add(key,psLinkData);
				}

				return linkHashTable.ContainsKey(key);			
			}
			catch(Exception ex)
			{
				output.WriteLine("InitializeLinkData:: Exception while initializing link data - " + ex.Message);
				return false;
			}
		}


		//Called from EventManager to execute a dynamic link
		public bool ExecuteDynamicLinkTask(string activityName, string ilboName, string sControlID, string sEventName, string sEventDetails, ref string sTargetURL)
		{
            try
            {
                // When disabled it returns false and leaves sTargetURL untouched.
                if (!linkIsRequired) return false;
                // Reads the fragment of the last initialized screen; activityName and ilboName
                // only go to the broker and launcher.
                object linkData = linkHashTable[key];

                if (linkData != null)
                {
                    XmlDocument xmlDoc          = new XmlDocument();
                    XmlElement xmlElement       = null;
                    XmlNodeList xDiMaps       = null;

                    string psSubLinkID = string.Empty;
                    string psSubComponent = string.Empty;
                    string psSubActivity = string.Empty;
                    string psSubIlboName = string.Empty;
                    string psSubGlobalLinkID = string.Empty;
                    string psTaskType = "LINK";

                    string psDataItemName = string.Empty;
                    string psIsRTRMultiple = string.Empty;
                    string psDIMapIlboName = string.Empty;
                    string psDIMapControlId = string.Empty;
                    string psDIMapViewName = string.Empty;
                    string psDIMapFlow = string.Empty;
                    
                    int dimapcount = 0;
                    FlowAttribute lFlowType = FlowAttribute.FlowInput;
                    bool lIsRTRMultiple = false;
                    long subLinkInstance = 0;

                    ISessionManager sessionManager = (ISessionManager)HttpContext.Current.Session["SessionManager"];
                    IDataBroker dataBroker = sessionManager.GetDataBroker();
                    IScreenObjectLauncher screenObjectLauncher = sessionManager.GetScreenObjectLauncher();
                    IContext contextObject = (IContext)sessionManager.GetContextObject();
                    
                    xmlDoc.LoadXml(linkData.ToString());
                    // Lowercased before the lookup, so subscriber task names in the XML must be
                    // lowercase.
                    sEventName = sEventName.ToLower();

                    string xPath = "/ilbo/subscribers/task[@name='" + sEventName + "']";
                    xmlElement = (XmlElement)xmlDoc.SelectSingleNode(xPath);
                    if (xmlElement != null)
                    {
                        // These four attributes are required; a missing one throws a
                        // NullReferenceException, which the catch below wraps.
                        psSubComponent = xmlElement.Attributes["tgtcomponent"].Value;
                        psSubActivity = xmlElement.Attributes["tgtactivity"].Value;
                        psSubIlboName = xmlElement.Attributes["tgtilbo"].Value;
                        psSubGlobalLinkID = xmlElement.Attributes["tgtlinkid"].Value;
                        // tsktype is optional, defaults to "LINK", is upper-cased, and is stored
                        // in the context even if the link then fails.
                        if(xmlElement.Attributes["tsktype"] != null)
                            psTaskType = xmlElement.Attributes["tsktype"].Value.ToUpper();
                        contextObject.SetContextValue("SCT_LASTTASK_TYPE",psTaskType); //needed for dynamic link from buttons

                        if (!string.IsNullOrEmpty(psSubActivity) && !string.IsNullOrEmpty(psSubIlboName) && !string.IsNullOrEmpty(psSubGlobalLinkID))
                        {
                            // The returned instance ties each dimap subscription below to this
                            // link.
                            subLinkInstance = dataBroker.SubscribeLink(activityName, ilboName, psSubActivity, psSubIlboName, psSubGlobalLinkID);
                            xDiMaps = xmlElement.SelectNodes("dimap");
                            if (xDiMaps != null)
                            {
                                dimapcount = xDiMaps.Count;
                                if (dimapcount > 0)
                                {
                                    for (int i = 0; i < dimapcount; i++)
                                    {
                                        psDataItemName = xDiMaps.Item(i).Attributes["tgtdataitem"].Value.Trim();
                                        psIsRTRMultiple = xDiMaps.Item(i).Attributes["rtrmultiple"].Value.Trim();
                                        psDIMapIlboName = xDiMaps.Item(i).Attributes["ilbo"].Value.Trim();
                                        psDIMapControlId = xDiMaps.Item(i).Attributes["control"].Value.Trim();
                                        psDIMapViewName = xDiMaps.Item(i).Attributes["view"].Value.Trim();
                                        psDIMapFlow = xDiMaps.Item(i).Attributes["flow"].Value.Trim();

                                        // Flow "o" maps to output, "io" to input/output, and any
                                        // other value, empty included, to input.
                                        if (string.Compare(psDIMapFlow, "o", true) == 0)
                                            lFlowType = FlowAttribute.FlowOutput;
                                        else if(string.Compare(psDIMapFlow,"io",true) == 0)
                                            lFlowType = FlowAttribute.FlowInputOutput;
                                        else
                                            lFlowType = FlowAttribute.FlowInput;

                                        if (string.Compare(psIsRTRMultiple, "true", true) == 0)
                                            lIsRTRMultiple = true;
                                        else
                                            lIsRTRMultiple = false;

                                        dataBroker.SubscribeData(subLinkInstance, psDataItemName, lFlowType, lIsRTRMultiple, psDIMapIlboName, psDIMapControlId, psDIMapViewName);
                                    }
                                }
                            }

                            // The launcher's result is handed back through sTargetURL.
                            sTargetURL = screenObjectLauncher.LaunchScreenObject(psSubActivity, psSubIlboName, activityName, ilboName, sControlID);
                            return true;
                        }
                    }

                    // Reached when no subscriber task matches or a target attribute is empty; the
                    // catch rewraps it with the method prefix.
                    throw new Exception("Subscriber link data should not be null for the task -" + sEventName);
                }

                throw new Exception("Subscriber link data should not be null for the task -" + sEventName);
            }
            catch (Exception ex)
            {
                output.WriteLine("ExecuteDynamicLinkTask Exception: " + ex.Message);
                // Only the message is carried over; the original exception type and stack are not.
                throw new Exception("ExecuteDynamicLinkTask:: Exception - " + ex.Message);
            }
		}

		//Called by event manager, on event Prepare, to set the DataItem value
		public void SetDynamicLinkDataItem(IILBO objectIlbo, string activityName, string ilboName, string sLinkID, string sDataItemName, long nInstance, string sValue)
		{         
			// Traced even when links are disabled.
			output.WriteLine("SetDynamicLinkDataItem:: Link: " + sLinkID + " Dataitem: "  + sDataItemName);
			try
			{
				if (!linkIsRequired) return;
				object linkData = linkHashTable[key];
				if(linkData != null)
				{
					XmlDocument xmlDoc      = new XmlDocument();
					XmlElement xmlLinkElement    = null;
					XmlElement xmlDataItemElement    = null;
				
					string xPath = string.Empty;
					string psControlID = string.Empty;
					string psViewName = string.Empty;
					string psIsRTRMultiple = string.Empty;
				 
					xmlDoc.LoadXml(linkData.ToString());
					// The link id is matched as passed and the data-item name in lowercase.
					xPath = "/ilbo/publishers/link[@id='" + sLinkID + "']";
					xmlLinkElement = (XmlElement)xmlDoc.SelectSingleNode(xPath);
					if (xmlLinkElement != null)
					{
						sDataItemName = sDataItemName.ToLower();
						
						// Input items under i are tried first, then a di placed directly under the
						// link.
						xmlDataItemElement = (XmlElement)xmlLinkElement.SelectSingleNode("i/di[@name='" + sDataItemName + "']");
						if(xmlDataItemElement == null)
							xmlDataItemElement = (XmlElement)xmlLinkElement.SelectSingleNode("di[@name='" + sDataItemName + "']");

						if (xmlDataItemElement != null)
						{
							psControlID = xmlDataItemElement.Attributes["control"].Value.Trim();
							psViewName = xmlDataItemElement.Attributes["view"].Value.Trim();
							psIsRTRMultiple = xmlDataItemElement.Attributes["rtrmultiple"].Value.Trim();

							IControl control = objectIlbo.GetControl(psControlID);

							// Rows are used only for multi-row items or grids; any other control
							// is written at instance 0.
							if (string.Compare(psIsRTRMultiple, "true", true) == 0 || (control is IGridControl))
							{						
                                control.SetControlValue(psViewName, sValue, nInstance);
								return;
							}
							else
							{
								control.SetControlValue(psViewName, sValue, 0);
								return;
							}
						}                  
					}
					else
						return;
				}
				// Reached when nothing is cached under key or the data item is absent; an absent
				// link id has already returned quietly.
				throw new Exception("Publisher link data should not be null for executing dynamic link.");
			}
			catch(Exception ex)
			{
				throw new Exception("SetDynamicLinkDataItem:: Exception - " + ex.Message);
			}
		}

		//Called by event manager, on the event Prepare, to get the DataItem value
		public string GetDynamicLinkDataItem(IILBO objectIlbo, string activityName, string ilboName, string sLinkID, string sDataItemName, long nInstance)
		{
			output.WriteLine("GetDynamicLinkDataItem:: Link: " + sLinkID + " Dataitem: "  + sDataItemName);
			try
			{
				if (!linkIsRequired)
				{	
					output.WriteLine("GetDynamicLinkDataItem:: Link disabled");
					return string.Empty;
				}

				object linkData = linkHashTable[key];
				if(linkData != null)
				{
					XmlDocument xmlDoc      = new XmlDocument();
					XmlElement xmlLinkElement    = null;
					XmlElement xmlDataItemElement    = null;
				
					string xPath = string.Empty;
					string psControlID = string.Empty;
					string psViewName = string.Empty;
					string psIsRTRMultiple = string.Empty;
				 
					xmlDoc.LoadXml(linkData.ToString());
					xPath = "/ilbo/publishers/link[@id='" + sLinkID + "']";
					xmlLinkElement = (XmlElement)xmlDoc.SelectSingleNode(xPath);
					if (xmlLinkElement != null)
					{
						sDataItemName = sDataItemName.ToLower();
					
						// Output items under o are tried first, then a direct di child.
						xmlDataItemElement = (XmlElement)xmlLinkElement.SelectSingleNode("o/di[@name='" + sDataItemName + "']");
						if(xmlDataItemElement == null)
							xmlDataItemElement = (XmlElement)xmlLinkElement.SelectSingleNode("di[@name='" + sDataItemName + "']");

						if (xmlDataItemElement != null)
						{
							psControlID = xmlDataItemElement.Attributes["control"].Value.Trim();
							psViewName = xmlDataItemElement.Attributes["view"].Value.Trim();
							psIsRTRMultiple = xmlDataItemElement.Attributes["rtrmultiple"].Value.Trim();

							IControl control = objectIlbo.GetControl(psControlID);

							if (control is IGridControl)
							{						
								IGridControl gridControl = (IGridControl) control;
								// For grids nInstance selects the nth selected row; other controls
								// ignore nInstance.
								long line = gridControl.GetNthSelectedRow(nInstance);
								return control.GetControlValue(psViewName, line);
							}
							else
							{
								return control.GetControlValue(psViewName);
							}
						}                  
					}
					else
						return string.Empty;
				}
				throw new Exception("Publisher link data should not be null for executing dynamic link.");
			}
			catch(Exception ex)
			{
				throw new Exception("GetDynamicLinkDataItem:: Exception - " + ex.Message);
			}
		}


		//Called by event manager, on the event Prepare, to get the DataItem instances
		public long GetDynamicLinkDataItemIntstances(IILBO objectIlbo, string activityName, string ilboName,  string sLinkID, string sDataItemName ) 
		{        
			output.WriteLine("GetDynamicLinkDataItemIntstances:: Link: " + sLinkID + " Dataitem: "  + sDataItemName);
			try
			{
				if (!linkIsRequired) return 0;

				object linkData = linkHashTable[key];
				if(linkData != null)
				{
					XmlDocument xmlDoc      = new XmlDocument();
					XmlElement xmlLinkElement    = null;
					XmlElement xmlDataItemElement    = null;
				
					string xPath = string.Empty;
					string psControlID = string.Empty;
					string psViewName = string.Empty;
					string psIsRTRMultiple = string.Empty;
				 
					xmlDoc.LoadXml(linkData.ToString());
					xPath = "/ilbo/publishers/link[@id='" + sLinkID + "']";
					xmlLinkElement = (XmlElement)xmlDoc.SelectSingleNode(xPath);
					if (xmlLinkElement != null)
					{
						sDataItemName = sDataItemName.ToLower();
						
						xmlDataItemElement = (XmlElement)xmlLinkElement.SelectSingleNode("o/di[@name='" + sDataItemName + "']");
						if(xmlDataItemElement == null)
							xmlDataItemElement = (XmlElement)xmlLinkElement.SelectSingleNode("di[@name='" + sDataItemName + "']");

						if (xmlDataItemElement != null)
						{
							psControlID = xmlDataItemElement.Attributes["control"].Value.Trim();
							psViewName = xmlDataItemElement.Attributes["view"].Value.Trim();
							psIsRTRMultiple = xmlDataItemElement.Attributes["rtrmultiple"].Value.Trim();

							IControl control = objectIlbo.GetControl(psControlID);

							if (control is IGridControl)
							{						
								IGridControl gridControl = (IGridControl) control;
								// A grid reports its count of selected rows and any other control
								// counts as a single instance, e.g. a grid with 3 selected rows
								// returns 3.
								return gridControl.GetNumSelectedRows();
							}
							else
							{
								return 1;
							}
						}                  
					}
					else
						return 0;
				}
				throw new Exception("Publisher link data should not be null for executing dynamic link.");
			}
			catch(Exception ex)
			{
				throw new Exception("GetDynamicLinkDataItemIntstances:: Exception - " + ex.Message);
			}
		}

		//Loads ILBO Tasks for activityName + ilboName, if not already loaded, and returns the list of tasks
		public Hashtable GetIlboTasks(string componentName, string activityName, string ilboName, string langId, string reserved)
		{
			try
			{
				// When disabled the shared table is emptied and returned, and the cache key is
				// reset.
				if (!tasksIsRequired) 
				{
					linkTaskHash.Clear();
					taskKey = string.Empty;
					return linkTaskHash;
				}
				// This local key hides the field of the same name, so the link cache key is not
				// changed.
				string key = string.Format("{0}_{1}_{2}_{3}",componentName,activityName,ilboName,langId);
				// A repeat call for the same screen and language returns the cached table without
				// reading files.
				if(taskKey != key)
				{
					linkTaskHash.Clear();
					TaskNode = null;
					taskKey = key;
					string sInitFileTask = string.Empty;
					string sFileTask	= string.Empty;
					XmlDocument xDoc = null; 
					XmlNodeList xNodeList = null;

					// A null, empty or "1" langId gives unsuffixed names; e.g. component "c",
					// activity "a", ilbo "s", lang "2" gives "...\c\DLink\a_s_link_offline_2.xml"
					// and "...\c\DLink\a_s_link_2.xml".
					if (string.IsNullOrEmpty(langId) || (string.Compare(langId,"1") == 0))
					{
						langId	 = "1";
						sInitFileTask = string.Format("{0}\\_ITK_\\{1}\\DLink\\{2}_{3}_link_offline.xml",programFilesPath,componentName,activityName,ilboName);
						sFileTask = sInitFileTask.Replace("_offline","");
					}
					else	
					{
						sInitFileTask = string.Format("{0}\\_ITK_\\{1}\\DLink\\{2}_{3}_link_offline_{4}.xml",programFilesPath,componentName,activityName,ilboName,langId);
						sFileTask = sInitFileTask.Replace("_offline","");
					}
						
					xDoc = new XmlDocument();
					
					// A missing offline file is logged at severity 2 and the online file is still
					// tried.
					try
					{
						xDoc.Load(sInitFileTask);	
					}
					catch(Exception)
					{
						WriteToLog("Web:DynamicTask",0,"Failed","GetIlboTasks:: Loding task from offline configuration file- " + sInitFileTask,2);
					}
					if(xDoc != null && xDoc.DocumentElement != null)
					{
						WriteToLog("Web:DynamicTask",0,"Information","GetIlboTasks:: Configuring  list of tasks from offline xml",0);
						xNodeList = xDoc.SelectNodes("/_links/li");
						if(xNodeList != null)
						{
							// TaskNode comes only from the offline file.
							TaskNode = xDoc.SelectSingleNode("/_links");
							int count = xNodeList.Count;
							for(int i = 0; i < count; i++)
							{
								try
								{
									// Hashtable.Add rejects duplicate names, so the first entry
									// wins and offline entries take precedence over online entries
									// of the same name.
									linkTaskHash.Add(xNodeList.Item(i).Attributes["n"].Value.Trim(),xNodeList.Item(i).Attributes["dsc"].Value.Trim());
								}
								catch(ArgumentException)
								{
								}
							}
							WriteToLog("Web:DynamicTask",0,"Succeeded","GetIlboTasks:: Configuring  list of tasks from offline xml",0);
						}
						else
						{
							WriteToLog("Web:DynamicTask",0,"Failed","GetIlboTasks:: Configuring  list of tasks from offline xml",2);
						}
					}

					try
					{
						WriteToLog("Web:DynamicTask",0,"Information","GetIlboTasks:: Loding task from online configuration file- " + sFileTask,0);
						// Both files are optional; a failed load is logged and the method goes on.
						xDoc.Load(sFileTask);
						WriteToLog("Web:DynamicTask",0,"Succeeded","GetIlboTasks:: Loding task from online configuration file- " + sFileTask,0);
					}
					catch(Exception)
					{
						WriteToLog("Web:DynamicTask",0,"Failed","GetIlboTasks:: Loding task from online configuration file- " + sFileTask,2);
					}
					if(xDoc != null && xDoc.DocumentElement != null)
					{
						WriteToLog("Web:DynamicTask",0,"Information","GetIlboTasks:: Configuring  list of tasks from online xml",0);
						xNodeList = xDoc.SelectNodes("/_links/li");
						if(xNodeList != null)
						{
							int count = xNodeList.Count;	
							for(int i = 0; i < count; i++)
							{
								try
								{
									linkTaskHash.Add(xNodeList.Item(i).Attributes["n"].Value.Trim(),xNodeList.Item(i).Attributes["dsc"].Value.Trim());
								}
								catch(ArgumentException)
								{
								}
							}						
							WriteToLog("Web:DynamicTask",0,"Succeeded","GetIlboTasks:: Configuring  list of tasks from online xml",0);
						}
						else
						{
							WriteToLog("Web:DynamicTask",0,"Failed","GetIlboTasks:: Configuring  list of tasks from online xml",2);
						}
					}
				}  				
				
				return linkTaskHash;
			}
			catch(Exception ex)
			{
				output.WriteLine("DynamicLink::GetIlboTasks: Exception - " + ex.Message);
				// taskKey is already updated at this point, so a repeat call with the same
				// arguments returns whatever entries were added before the failure.
				return null;
			}
		}

		/// <summary>
		/// The arguments are ignored; it returns whatever node the last GetIlboTasks load left, or
		/// null.
		/// </summary>
		public XmlNode GetIlboTaskData(string componentName, string activityName, string ilboName, string langId, string reserved)
		{
			return TaskNode;
		}

		public void WriteToLog(string source, long timeTaken, string status, string message,int severity)
		{
			if(linkLogEnabled)
			{
				if(linkLogLevel.Contains(severity.ToString()))
				{
					try
					{
						using(DefaultTraceListener output = new DefaultTraceListener())
						{
							output.WriteLine("DynamicLink:: " + message);    
						}
					}
					catch(Exception ex)
					{
						using(DefaultTraceListener output = new DefaultTraceListener())
						{
							output.WriteLine("DynamicLink::WriteToLog:Exception - " + ex.Message);    
						}
					}
				}
			}
		}


		//Release memeory
		public void Clear()
		{
			// After Clear the tables and the listener are null, so this instance cannot serve
			// further link or task calls.
			TaskNode = null;
			if(output != null) 
			{
				output.Dispose();
				output = null;
			}

			if(linkHashTable != null)
			{
				linkHashTable.Clear();
				linkHashTable = null;
			}

			if(linkTaskHash != null)
			{
				linkTaskHash.Clear();
				linkTaskHash = null;
			}

			key = null;
			linkLogLevel = null;
			programFilesPath = null;
		}

		public void GetTaskData(IILBO objectIlbo, string sTabName, string sTaskName,XmlElement controlInfo)
		{
			try
			{
				// The event name comes from the ilbo's context and is not lowercased, unlike in
				// ExecuteDynamicLinkTask.
				string sKeyEventName = (string)((IContext)objectIlbo).GetContextValue("ICT_DYNAMIC_EVENTNAME");				
				if (string.IsNullOrEmpty(sKeyEventName)) return;				
				object linkData = linkHashTable[key];				
				if(linkData != null)
				{
					XmlDocument xmlDoc = new XmlDocument();
					XmlElement xmlElement = null;
					XmlNodeList xDiMaps = null;
					string xPath = string.Empty;
					string psControlID = string.Empty;
					xmlDoc.LoadXml(linkData.ToString());
					xPath = "/ilbo/subscribers/task[@name='" + sKeyEventName + "']";
					xmlElement = (XmlElement)xmlDoc.SelectSingleNode(xPath);
					if (xmlElement != null)
					{
						// Only dimaps whose flow is exactly "o" or "io" name controls that the
						// target screen may have changed.
						xDiMaps = xmlElement.SelectNodes("dimap[@flow='o' or @flow='io']");
						Hashtable oHashTab = new Hashtable();
						if (xDiMaps != null)
						{
							for(int i = 0; i < xDiMaps.Count; i++)
							{
								psControlID = xDiMaps.Item(i).Attributes["control"].Value.Trim();
								// A control is skipped if it was already rendered in this call or
								// controlInfo already has a c element for it.
								if (oHashTab.ContainsKey(psControlID) || controlInfo.SelectSingleNode("c[@n='" + psControlID + "']") != null)
								{
									//do nothing
								}
								else
								{
									oHashTab.Add(psControlID,null);//for the sake of not rendering deplicate controls
									IControl control = objectIlbo.GetControl(psControlID);
									// The changed state of each remaining control is appended to
									// controlInfo.
									if (control != null) control.RenderAsXML(RenderType.RenderChanged,controlInfo);
								}
							}
							oHashTab.Clear();						
						}
					}
				}
			}
			catch(Exception ex)
			{
				// Failures are traced and not rethrown, so the caller gets whatever controlInfo
				// had gained before the error.
				output.WriteLine("GetTaskData:: Exception - " + ex.Message);
			}
		}
	}
}
