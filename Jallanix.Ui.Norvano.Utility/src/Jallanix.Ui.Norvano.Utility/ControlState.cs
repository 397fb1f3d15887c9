/*
 * Builds per-screen offline UI state as XML text and keeps it in an in-memory Hashtable, then
 * copies it into the outgoing screen XML. The constructor reads on/off switches from
 * itkstatus.config. ProcessState picks a state from a task-level offline file, whose text is
 * cached in stateXml, or else from a service-level state file. ConfigStateFromXml stores the
 * chosen state node under ICT_ILBO_State_<ilbo>, merging in the sections, pages, controls and
 * views already held for that key. UpdateScreenData moves page focus in the stored state, and
 * UpdateTaskDataState writes the stored sections, pages and controls under the caller's screen
 * node; until ProcessState has stored an entry for a screen, UpdateTaskDataState returns false and
 * UpdateScreenData marks no page.
 */
#region UsingClauses
using System;
using System.Web;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using Ramco.VW.RT.Web.Core;

#endregion

namespace Jallanix.Ui.Norvano.Utility
{
    public class ControlState
    {
	    /// <summary>
	    /// Root folder for every state file: the _ITKPATH_ environment variable, or Program
	    /// Files\VirtualWorks\IIS\ when that is unset or empty; Clear sets it to null and
	    /// ProcessState reads it again before building paths.
	    /// </summary>
	    string _ProgFiles;
    	#region Class Declarations
	    /// <summary>
	    /// Maps ICT_ILBO_State_&lt;ilbo&gt; keys to stored state XML text, plus
	    /// &lt;service&gt;_&lt;stateid&gt; marker keys mapped to null that PopulateStateContext
	    /// checks to skip repeated work.
	    /// </summary>
	    Hashtable stateHashTable = new Hashtable();
	    /// <summary>
	    /// Shared trace listener for every method except WriteToLog; Clear disposes it and sets it
	    /// to null, and only ProcessState creates it again.
	    /// </summary>
	    System.Diagnostics.DefaultTraceListener output = new System.Diagnostics.DefaultTraceListener();
	    /// <summary>
	    /// Text of the task-level offline document, loaded once per instance and reused by every
	    /// later call whatever file name is passed; the value NOT_AVAILABLE marks a failed load so
	    /// later calls go straight to the service file. Clear does not reset it.
	    /// </summary>
	    string stateXml = string.Empty;
	    /// <summary>
	    /// enabled starts as the config switch but ProcessState overwrites it with the
	    /// component-level answer, while stateEnabled keeps the file value; UpdateTaskDataState
	    /// reads enabled, so it follows the last ProcessState result.
	    /// </summary>
	    bool enabled = false;
	    bool stateEnabled = false;
	    bool bCompLevelEnabled = false;
	    bool stateLogEnabled = false;
	    /// <summary>
	    /// Raw loglevel attribute text; WriteToLog tests it with a substring match, not a parsed
	    /// list.
	    /// </summary>
	    string stateLogLevel = string.Empty;
        #endregion

        /// <summary>
        /// Any failure reading the config, such as a missing file or bad XML, is swallowed and
        /// leaves every switch false, so ProcessState and UpdateTaskDataState then return false.
        /// </summary>
        public ControlState()
        {

            _ProgFiles = Environment.GetEnvironmentVariable("_ITKPATH_");

            if (string.IsNullOrEmpty(_ProgFiles))
                _ProgFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\VirtualWorks\\IIS\\";

            string iFile = _ProgFiles + "\\_ITK_\\itkstatus.config";

            try
            {
                XPathDocument iDocument = new XPathDocument(iFile);
                XPathNavigator Navigator = iDocument.CreateNavigator();

                if (Navigator != null)
                {
                    XPathNavigator stateStatus = Navigator.SelectSingleNode("/ItkConfiguration/state");

                    if (stateStatus != null)
                    {
                        // The comparison ignores case, so "true" and "TRUE" both turn state on;
                        // any other value, or a missing attribute read as an empty string, leaves
                        // it off.
                        if (string.Compare(stateStatus.GetAttribute("enabled", String.Empty), "True", true) == 0)
                            enabled = stateEnabled = true;

                        if (string.Compare(stateStatus.GetAttribute("log", String.Empty), "True", true) == 0)
                            stateLogEnabled = true;

                        stateLogLevel = stateStatus.GetAttribute("loglevel", String.Empty);
                    }

                    // componentlevel only has an effect when state is also enabled; ProcessState
                    // then asks per component instead of using the global switch alone.
                    XPathNavigator componentLevelStatus = Navigator.SelectSingleNode("/ItkConfiguration/componentlevel");

                    if (componentLevelStatus != null)
                    {
                        if (string.Compare(componentLevelStatus.GetAttribute("enabled", String.Empty), "True", true) == 0)
                            bCompLevelEnabled = true;
                    }
                }

            }
            catch (Exception)
            {
                // Do Nothing
            }
        }

        #region Memebers
        /// <summary>
        /// This method parses the config file and populates the state context.
        /// </summary>
        /// <returns></returns>
        public bool ProcessState(string componentName, string activityName, string ilboName, string outMTD, string serviceName, string taskName, string taskState)
          
    	{
            // Clear disposes the listener and sets it to null, so it is created again here before
            // any trace write.
            if (output == null)
                output = new System.Diagnostics.DefaultTraceListener();

            // With component-level switching on, this component's answer replaces enabled on every
            // call, so a component switched off makes this call and UpdateTaskDataState return
            // false until a later call switches it back on.
            if (bCompLevelEnabled && stateEnabled)
            {
                Jallanix.Itk.Norvano.ComponentLevel.ComponentLevel objcomplevel = new Jallanix.Itk.Norvano.ComponentLevel.ComponentLevel(componentName);

                string configStatus = objcomplevel.GetComponentStatus(Convert.ToString(stateEnabled), componentName, "/ItkConfiguration/state", "enabled", stateLogEnabled, stateLogLevel);
                if (string.Compare(configStatus, "True", true) == 0)
                    enabled = true;
                else
                    enabled = false;
                objcomplevel = null;
            }

            if (!enabled)
            {
                output.WriteLine("ProcessState::Warning - Offline state disabled");
                return false;
            }

    		// outMTD and taskState are not checked; an empty taskState makes PopulateStateContext
    		// look up the task's own state id.
    		if (String.IsNullOrEmpty(componentName)||String.IsNullOrEmpty(activityName)||String.IsNullOrEmpty(ilboName)||String.IsNullOrEmpty(serviceName)||String.IsNullOrEmpty(taskName))
    		{
    			output.WriteLine("ProcessState::Warning - State key values are mandatory");
    			return false;
    		}
    		// Keys and XPath filters use these lowercased values, so names in the XML files must
    		// be lowercase to match; componentName and activityName keep their case in the file
    		// paths.
    		serviceName = serviceName.ToLower();
    		taskName = taskName.ToLower();
    		ilboName = ilboName.ToLower();

            string tskFile = string.Empty;
            string srvFile = string.Empty;

            try
            {

                _ProgFiles = Environment.GetEnvironmentVariable("_ITKPATH_");

                if (string.IsNullOrEmpty(_ProgFiles))
                    _ProgFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\VirtualWorks\\IIS\\";

                // Example: component "comp", activity "act", screen "scr" give the service file
                // <root>\comp\act_scr_state.xml and the task file
                // <root>\_ITK_\comp\State\act_scr_state_offline.xml.
                srvFile = string.Format("{0}\\{1}\\{2}_{3}_state.xml", _ProgFiles, componentName, activityName, ilboName);
                tskFile = string.Format("{0}\\_ITK_\\{1}\\State\\{2}_{3}_state_offline.xml", _ProgFiles, componentName, activityName, ilboName);

                return PopulateStateContext(componentName, activityName, ilboName, serviceName, outMTD, taskName, taskState, srvFile, tskFile);
            }
            catch (Exception exp)
            {
                output.WriteLine("ProcessState::Error - " + exp.Message);
                return false;
            }
    	}

	    bool PopulateStateContext(string componentName, string activityName, string ilboName, string serviceName, string outMTD, string taskName, string stateId, string serviceConfigFileName, string taskConfigFileName)
    	{
    		XmlDocument xmlDocument = new System.Xml.XmlDocument();
    		XmlNode xmlNode  = null;
    		XmlDocument serviceDocument  = null;
    
    		string key = string.Format("ICT_ILBO_State_{0}", ilboName);
    		string filter = string.Empty;
    		string xmlKey = string.Empty;
    		bool taskLevelAvailable = true;

    		try
    		{
				// The first call parses the file and keeps its text, and later calls parse the
				// cached text again, so ConfigStateFromXml's edits to xmlDocument never reach
				// stateXml.
				if(string.IsNullOrEmpty(stateXml))
				{	
					// To cache the xml file
					if(string.IsNullOrEmpty(taskConfigFileName))
					{
						taskConfigFileName = string.Format("{0}\\_ITK_\\{1}\\State\\{2}_{3}_state_offline.xml", _ProgFiles, componentName, activityName, ilboName);
					}
					xmlDocument.Load(taskConfigFileName);
					stateXml = xmlDocument.InnerXml;
				}
				else
				{
					// Sentinel written by the catch below after a failed load.
					if(string.Compare(stateXml, "NOT_AVAILABLE", true) == 0)
					{
						output.WriteLine("PopulateStateContext::Error - Tasklevel state management: NOT_AVAILABLE");
						taskLevelAvailable = false;
					}
					else
						xmlDocument.LoadXml(stateXml);
				}

				if(taskLevelAvailable && xmlDocument.DocumentElement != null)
				{
					// Use the task's state id when no state id is given
					if(string.IsNullOrEmpty(stateId) || string.Compare(stateId, "~#~") == 0)
					{
						filter = "/offline_state/tasks/task[@name='" + taskName + "']";
						xmlNode = xmlDocument.SelectSingleNode(filter);
						if(xmlNode == null)
						{
							taskLevelAvailable = false;
						}
						else
						{
							// A matching task without a state_id attribute throws here, and the
							// catch then marks the task file NOT_AVAILABLE for all later calls.
							stateId = xmlNode.Attributes["state_id"].Value.Trim();
							stateId = stateId.ToLower();
						}
					}
					else
					{
    					stateId = stateId.ToLower();
    					xmlKey = string.Format("{0}_{1}",serviceName, stateId);
    					// The marker plus the screen key mean this exact state is already stored,
    					// so nothing is redone. Example: service "getdata" and state "s1" give the
    					// marker getdata_s1.
    					if (stateHashTable.ContainsKey(xmlKey) && stateHashTable.ContainsKey(key))
    					{
							return true;
						}
						else
						{
							// Any other state clears the whole table, dropping every stored screen
							// and marker, so the following ConfigStateFromXml call finds no entry
							// to merge and stores the new state alone.
							stateHashTable.Clear();
							stateHashTable.Add(xmlKey, null);
						}
					}
					if(taskLevelAvailable)
					{
						filter = "/offline_state/states/state[@id='" + stateId + "']";
						if(ConfigStateFromXml(xmlDocument, key, stateId, filter))
						{
							return true;
						}
					}
				}
				// Reached when the task file has no matching state or no root element; control
				// then falls through to the service file.
				if(taskLevelAvailable)
					output.WriteLine("PopulateStateContext::Warning - Tasklevel state management fails for the state '" + stateId + "' and trying for service level state management");
			}
			catch(Exception exp)
			{
				// Any task-level failure, including a missing file, turns off task-level lookup
				// for the rest of this instance's life, since stateXml is only set here and at the
				// first load.
				stateXml = "NOT_AVAILABLE";
				output.WriteLine("PopulateStateContext::Error - Tasklevel state management : " + exp.Message);
			}

			// To load the component's service state data
			try
			{
				serviceDocument = new System.Xml.XmlDocument();
				// The service file is read from disk on every call; it is not cached like the task
				// file.
				serviceDocument.Load(serviceConfigFileName);
				if(serviceDocument.DocumentElement != null)
				{
					// The check for ~#~ ignores case here, while the task-level check is exact.
					if(!string.IsNullOrEmpty(stateId) && string.Compare(stateId, "~#~", true) != 0)
					{
						stateId = stateId.ToLower();
						filter = "/states/services/service[@name='" + serviceName + "']/state[@id='" + stateId + "']";
						return ConfigStateFromXml(serviceDocument, key, stateId, filter);
					}
				    // Without a usable state id, the service's state marked default='y' is taken.
				    filter = "/states/services/service[@name='" + serviceName + "']/state[@default='y']";
		    		return ConfigStateFromXml(serviceDocument, key, stateId, filter);
				}
			}
			catch(Exception exp)
			{
				output.WriteLine("PopulateStateContext::Error - " + exp.Message);
				return false;
			}
    		// Reached when the service document has no root element.
    		output.WriteLine("PopulateStateContext::Error - Unable to configure state data for the following key - " + key);
    		return false;
    	}

    	/// <summary>
    	/// ConfigStateFromXml(XmlDocument xmlDocument, string key, string stateId, string filter)
    	/// Configures the state xml content.
    	/// </summary>
    	/// <param name="xmlDocument">Service/Task level offline state XML file</param>
    	/// <param name="key">State Key to be configured in state context</param>
    	/// <param name="stateId">State Id of task or applicable screen if exists</param>
    	/// <param name="filter">Xpath filter to pick up applicable node in state context</param>
    	bool ConfigStateFromXml(XmlDocument xmlDocument, string key, string stateId, string filter)
    	{
    		XmlNode xNode = null;
    		XmlDocument xDocument = null;
    		XmlNodeList xNodeList = null;
    		XmlNodeList xChildNodeList = null;
    
    		XmlNodeList sectionNodeList = null;
    		XmlNodeList pageNodeList = null;
    		XmlNodeList controlNodeList = null;
    		XmlNodeList viewNodeList = null;
    
    		XmlNode sectNode = null;
    		XmlNode ctrlNode = null;
    		XmlNode viewNode = null;
    		XmlNode pageNode = null;
    
    		int nodeLength = 0;
    		int cnodeLength = 0;
    
    		string sectionName = string.Empty;
    		string viewName = string.Empty;
    		string xmlData = string.Empty;
    		string stateViewId = string.Empty;
    
    		try
    		{
    			// To load the state for specified screen
    			if(xmlDocument != null)
    			{
    				// The node found is edited in place, and its XML becomes the stored value for
    				// key.
    				xNode = xmlDocument.SelectSingleNode(filter);
    				if(xNode != null)
    				{
    					// To list out the in-memory sections
    					if(stateHashTable.ContainsKey(key))
    					{
    						// A state already stored for this screen is merged into the new node:
    						// items the new node lacks are carried over, and items both have keep
    						// the new node's version.
    						xmlData = stateHashTable[key].ToString();
    						xDocument = new System.Xml.XmlDocument();
    						try 
    						{
    							xDocument.LoadXml(xmlData);
                                if (xDocument.DocumentElement != null)
                                {
    							    // Process Sections from state
    							    xNodeList = xDocument.SelectNodes("/state/sections/section");
    							    if(xNodeList != null)
    							    {
    								    nodeLength = xNodeList.Count;
    								    // A missing sections container is created so imported
    								    // sections have a parent.
    								    sectNode = xNode.SelectSingleNode("sections");
    								    if(sectNode == null)
    								    {
    									    sectNode = xNode.OwnerDocument.CreateElement("sections");
    									    xNode.AppendChild(sectNode);
    								    }				
    								    
    								    for(int ictr = 0; ictr < nodeLength ; ictr++)
    								    {
    									    // Sections are matched by trimmed name, and only names
    									    // absent from the new node are copied, as deep imports
    									    // into its owner document.
    									    sectionName = xNodeList.Item(ictr).Attributes["name"].Value.Trim();
    									    ctrlNode = sectNode.SelectSingleNode("section[@name='" + sectionName  + "']");
                                            if (ctrlNode == null)
    										    sectNode.AppendChild(sectNode.OwnerDocument.ImportNode(xNodeList.Item(ictr), true));
                                        }
    							    }
    
    							    // To list out the in-memory pages
    							    pageNodeList = xDocument.SelectNodes("/state/pages/page");
    							    if(pageNodeList != null)
    							    {
    								    nodeLength = pageNodeList.Count;
    								    pageNode = xNode.SelectSingleNode("pages");
    								    if(pageNode == null)
    								    {
    									    pageNode = xNode.OwnerDocument.CreateElement("pages");
    									    xNode.AppendChild(pageNode);
    								    }				
    								    
    								    for(int ictr = 0; ictr < nodeLength ; ictr++)
    								    {
    									    // Pages follow the same rule as sections, matched by
    									    // trimmed name.
    									    sectionName = pageNodeList.Item(ictr).Attributes["name"].Value.Trim();
    									    ctrlNode = pageNode.SelectSingleNode("page[@name='" + sectionName  + "']");
                                            if (ctrlNode == null)
                                                pageNode.AppendChild(pageNode.OwnerDocument.ImportNode(pageNodeList.Item(ictr), true));
    								    }
    							    }

    							    // To list out the in-memory controls
    							    controlNodeList = xDocument.SelectNodes("/state/controls/control");
    							    if(controlNodeList != null)
    							    {
    								    nodeLength =  controlNodeList.Count;
    								    ctrlNode = xNode.SelectSingleNode("controls");
    								    if(ctrlNode == null)
    								    {
    									    ctrlNode = xNode.OwnerDocument.CreateElement("controls");
    									    xNode.AppendChild(ctrlNode);
    								    }				
    								
    								    for(int ictr = 0; ictr < nodeLength ; ictr++)
    								    {
    									    // Controls are matched by id. A control missing from
    									    // the new node is copied whole; for one present with
    									    // children, each view (named by n) under the stored
    									    // control's first child that the new control lacks is
    									    // added under the new control's first child.
    									    sectionName = controlNodeList.Item(ictr).Attributes["id"].Value.Trim();
    									    sectNode = ctrlNode.SelectSingleNode("control[@id='" + sectionName  + "']");
    									    if(sectNode != null)
    									    {
    										    if(sectNode.HasChildNodes)
    										    {
    											    xChildNodeList = controlNodeList.Item(ictr).ChildNodes[0].ChildNodes;
    											    cnodeLength = xChildNodeList.Count;
    											    for(int jctr = 0; jctr < cnodeLength ; jctr++)
    											    {
    												    viewName = xChildNodeList.Item(jctr).Attributes["n"].Value.Trim();
    
                                                        // A view already present is kept as the new node has
                                                        // it; its XML is only traced.
                                                        viewNode = sectNode.SelectSingleNode("views/vw[@n='" + viewName + "']");
                                                        if (viewNode == null)
                                                            sectNode.ChildNodes[0].AppendChild(sectNode.OwnerDocument.ImportNode(xChildNodeList.Item(jctr), true));
                                                        else
                                                        {
                                                            output.WriteLine(viewNode.OuterXml);
                                                        }
    											    }
    										    }
    									    }
    									    else
    										    ctrlNode.AppendChild(ctrlNode.OwnerDocument.ImportNode(controlNodeList.Item(ictr), true));
    								    }
                                    }
    							}
    						}
    						catch(Exception  exp)
    						{
    							// A merge failure, such as stored text that is not XML, is logged,
    							// and the stored entry is still replaced below.
    							output.WriteLine("ConfigStateFromXml::Error - " + exp.Message);
    						}
    						// Removed first because Hashtable.Add throws on an existing key.
    						stateHashTable.Remove(key);
    					}
    					stateHashTable.Add(key, xNode.OuterXml);
    					return true;
    				}
    			}
    
    		}
    		catch(Exception exp)
    		{
    			output.WriteLine("ConfigStateFromXml::Error - " + exp.Message);
    			return false;
    		}
    		// Reached when the filter matches nothing or xmlDocument is null.
    		output.WriteLine("ConfigStateFromXml::Error - Unable to configure state data for the following key - " + key);
    		return false;
    	}

    	/// <summary>
    	/// To update the state with specified tab info
    	/// </summary>
    	public bool UpdateScreenData(string sTabName,  XmlNode nodeScreenInfo)
    	{
    		string eventName = string.Empty;
    		string tabName = string.Empty;
    		string xmlData = string.Empty;
			string ilboName = string.Empty;
			
			bool existingTab = false;

    		XmlDocument xmlDocument = new System.Xml.XmlDocument();
    		XmlElement pageElement;

			ISessionManager objSessionMgr = (ISessionManager)HttpContext.Current.Session["SessionManager"];

			// Only the tskstdtabupdate event, in any case, changes anything; any other event
			// returns false.
			if(HttpContext.Current.Request.QueryString["RVWRTQS_EVENTNAME"] != null)
				eventName = HttpContext.Current.Request.QueryString["RVWRTQS_EVENTNAME"];

			if(String.Compare(eventName, "tskstdtabupdate", true) != 0)
			return false;

			// The tab name comes from the event details, lowercased; without it the method returns
			// false.
			if(!string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["RVWRTQS_EVENTDETAILS"]))
				tabName = HttpContext.Current.Request.QueryString["RVWRTQS_EVENTDETAILS"].ToLower();
			else
				return false;

			// Without RVWRTQS_ILBO the key is ICT_ILBO_State_ with no screen suffix.
			if(HttpContext.Current.Request.QueryString["RVWRTQS_ILBO"] != null)
				ilboName = HttpContext.Current.Request.QueryString["RVWRTQS_ILBO"].ToLower();

    		string key = string.Format("ICT_ILBO_State_{0}", ilboName);

			try
			{
				// When the key is absent, the write-back after the try stores the empty document's
				// text, an empty string, under the key, and UpdateTaskDataState treats that as no
				// data.
				if (stateHashTable.ContainsKey(key))
				{
					xmlData = stateHashTable[key].ToString();
					if(!string.IsNullOrEmpty(xmlData))
						xmlDocument.LoadXml(xmlData);
					
					XmlNodeList pageNodeList = xmlDocument.SelectNodes("/state/pages/page");
					// TO Make focus when exists and make as first when not exists
					if(pageNodeList != null)
					{
						for(int ictr = 0, jctr = pageNodeList.Count; ictr < jctr ; ictr++)
						{
                            pageElement = (XmlElement)pageNodeList.Item(ictr);
							string tabId = pageElement.Attributes["name"].Value.Trim();
							
							// Page names are trimmed but compared case-sensitively with the
							// lowercased tab name.
							if(tabId == tabName)
							{
								pageElement.SetAttribute("focus", "y");
								existingTab = true;
							}
							else
							{
								pageElement.SetAttribute("focus", "n");
							}
						}

						// To make as first tab and focusible even it does not exists in the offline_state.xml
						if(existingTab == false)
						{
							// An unknown tab is appended after the existing pages with focus y,
							// and /state/pages is created if missing. Example: pages a and b with
							// tab c give a(n), b(n), c(y).
							XmlElement  pagesNode =(XmlElement)xmlDocument.SelectSingleNode("/state/pages");
							if (pagesNode == null) pagesNode = (XmlElement)xmlDocument.DocumentElement.AppendChild(xmlDocument.CreateElement("pages"));
							pageElement = xmlDocument.CreateElement("page");
							pageElement.SetAttribute("name", tabName);
							pageElement.SetAttribute("focus", "y");
							pagesNode.AppendChild(pageElement);
						}
					}
				}
			}
			catch(Exception)
			{
				// On failure the stored entry is left unchanged.
				return false;
			}
    		// To write into hashtable
    		stateHashTable[key] = xmlDocument.OuterXml;
			return true;
    	}

		/// <summary>
		/// Copies the stored state for ilboName into nodeScreenInfo as nci/_statecontent_/state
		/// with pages, sections and controls children; returns true only when a non-empty entry
		/// exists and has been copied.
		/// </summary>
		public bool UpdateTaskDataState(string ilboName, string tabName, string taskName, string taskType, ref XmlNode nodeScreenInfo)
		{
			if(!enabled) return false;
    
    		if(string.IsNullOrEmpty(ilboName) || nodeScreenInfo == null)
    		{
    			output.WriteLine("UpdateTaskDataState::Warning - State key values are mandatory");
    			return false;
    		}
    		ilboName = ilboName.ToLower();
    
    		string key  = string.Format("ICT_ILBO_State_{0}", ilboName);
    
    		string xmlData = string.Empty;
    		XmlDocument xmlDocument = new System.Xml.XmlDocument();
    		XmlElement stateNode = null;
    		// New elements are created in the caller's document so they can be appended to
    		// nodeScreenInfo.
    		XmlDocument screenDocument = nodeScreenInfo.OwnerDocument;
    		XmlElement newNode = null;
    		XmlElement contentNode = null;
    		XmlElement contextNode = null;
    		XmlElement sectionNode = null;
    		XmlElement controlNode = null;
    		XmlElement pageNode = null;
    
    		XmlNodeList xmlNodeList = null;
    		int nodeLength = 0;
    
    		try
    		{
    			// To list out the in-memory pages
    			if(stateHashTable.ContainsKey(key))
    			{
    				xmlData = stateHashTable[key].ToString();
    				if(!string.IsNullOrEmpty(xmlData))
    				{
    					// To read network information from state manager
    					newNode = screenDocument.CreateElement("nci");
    					// nci is attached before the stored text is parsed, so a parse failure
    					// leaves nci on nodeScreenInfo with an empty _statecontent_.
    					nodeScreenInfo.AppendChild(newNode);
    
    					// To read state events
    					contentNode  = screenDocument.CreateElement("_statecontent_");
    					newNode.AppendChild(contentNode);
    
    					
    					xmlDocument.LoadXml(xmlData);
    
    					stateNode = (XmlElement)xmlDocument.SelectSingleNode("/state");
    
    					contextNode = screenDocument.CreateElement("state");
    
    					contentNode.AppendChild(contextNode);
    
    					pageNode  = screenDocument.CreateElement("pages");
    					contextNode.AppendChild(pageNode);
    
    					sectionNode  = screenDocument.CreateElement("sections");
    					contextNode.AppendChild(sectionNode);
    
    					controlNode  = screenDocument.CreateElement("controls");
    					contextNode.AppendChild(controlNode);
    
    
    					// id is copied only when present; systemstate, rtstate, focuscontrol and
    					// default are always written, as empty strings when absent.
    					if(stateNode.Attributes["id"] != null)
    						contextNode.SetAttribute("id", stateNode.Attributes["id"].Value);
    					if(stateNode.Attributes["systemstate"] != null)
    						contextNode.SetAttribute("systemstate", stateNode.Attributes["systemstate"].Value);
    					else
    						contextNode.SetAttribute("systemstate", string.Empty);
    					if(stateNode.Attributes["rtstate"] != null)
    						contextNode.SetAttribute("rtstate", stateNode.Attributes["rtstate"].Value);
    					else
    						contextNode.SetAttribute("rtstate", string.Empty);
    					if(stateNode.Attributes["focuscontrol"] != null)
    						contextNode.SetAttribute("focuscontrol", stateNode.Attributes["focuscontrol"].Value);
    					else
    						contextNode.SetAttribute("focuscontrol", string.Empty);
    					if(stateNode.Attributes["default"] != null)
    						contextNode.SetAttribute("default", stateNode.Attributes["default"].Value);
    					else
    						contextNode.SetAttribute("default", string.Empty);
    
    					// For user tasks, in any case, sections and controls whose pagename is
    					// empty or [mainscreen] are copied, and all pages are copied, before the
    					// tab-specific items below.
    					if(String.Compare(taskType, "user", true) == 0)
    					{
    						
    						xmlNodeList = stateNode.SelectNodes("/state/sections/section[@pagename='']");
    						nodeLength = xmlNodeList.Count;
    						if(xmlNodeList != null && nodeLength > 0)
    						{
    							for(int ictr = 0; ictr < nodeLength; ictr++)
    							{
    								// ImportNode with deep set to true copies each node into the
    								// screen document; the stored text is not changed.
    								sectionNode.AppendChild( sectionNode.OwnerDocument.ImportNode(xmlNodeList.Item(ictr), true) );
    							}
    							xmlNodeList = null;
    						}
    
    						xmlNodeList = stateNode.SelectNodes("/state/sections/section[@pagename='[mainscreen]']");
    						nodeLength = xmlNodeList.Count;
    						if(xmlNodeList != null && nodeLength > 0)
    						{
    							for(int ictr = 0; ictr < nodeLength; ictr++)
    							{
    								sectionNode.AppendChild( sectionNode.OwnerDocument.ImportNode(xmlNodeList.Item(ictr), true) );
    							}
    							xmlNodeList = null;
    						}
    
    						xmlNodeList = stateNode.SelectNodes("/state/pages/page");
    						nodeLength = xmlNodeList.Count;
    						if(xmlNodeList != null && nodeLength > 0)
    						{
    							for(int ictr = 0; ictr < nodeLength; ictr++)
    							{
    								pageNode.AppendChild( pageNode.OwnerDocument.ImportNode(xmlNodeList.Item(ictr), true) );
    							}
    							xmlNodeList = null;
    						}
    
    
    						xmlNodeList = stateNode.SelectNodes("/state/controls/control[@pagename='']");
    						nodeLength = xmlNodeList.Count;
    						if(xmlNodeList != null && nodeLength > 0)
    						{
    							for(int ictr = 0; ictr < nodeLength; ictr++)
    							{
    								controlNode.AppendChild( controlNode.OwnerDocument.ImportNode(xmlNodeList.Item(ictr), true) );
    							}
    							xmlNodeList = null;
    						}
    
    						xmlNodeList = stateNode.SelectNodes("/state/controls/control[@pagename='[mainscreen]']");
    						nodeLength = xmlNodeList.Count;
    						if(xmlNodeList != null && nodeLength > 0)
    						{
    							for(int ictr = 0; ictr < nodeLength; ictr++)
    							{
    								controlNode.AppendChild( controlNode.OwnerDocument.ImportNode(xmlNodeList.Item(ictr), true) );
    							}
    							xmlNodeList = null;
    						}					
    					}
    
    					// Example: tab "Tab1" selects pagename 'tab1'. For a non-user task with no
    					// tab, the state element goes out with empty pages, sections and controls,
    					// and the method still returns true.
    					if (!string.IsNullOrEmpty(tabName))
    					{
    						tabName = tabName.ToLower();
    						xmlNodeList = stateNode.SelectNodes("/state/sections/section[@pagename='" + tabName + "']");
    						nodeLength = xmlNodeList.Count;
    						if(xmlNodeList != null && nodeLength > 0)
    						{
    							for(int ictr = 0; ictr < nodeLength; ictr++)
    							{
    								sectionNode.AppendChild( sectionNode.OwnerDocument.ImportNode(xmlNodeList.Item(ictr), true) );
    							}
    							xmlNodeList = null;
    						}
    						
    						xmlNodeList = stateNode.SelectNodes("/state/controls/control[@pagename='" + tabName + "']");
    						nodeLength = xmlNodeList.Count;
    						if(xmlNodeList != null && nodeLength > 0)
    						{
    							for(int ictr = 0; ictr < nodeLength; ictr++)
    							{
    								controlNode.AppendChild( controlNode.OwnerDocument.ImportNode(xmlNodeList.Item(ictr), true) );
    							}
    							xmlNodeList = null;
    						}					
    					}

    					return true;
    				}
    			}
    		}
    		catch(Exception  exp)
    		{
    			output.WriteLine("UpdateTaskDataState::Error - " + exp.Message);
    			return false;
    		}

    		// Reached when no entry, or an empty one, is stored for the screen.
    		return false;
    	}

	    /// <summary>
	    /// Writes only message and ignores source, timeTaken and status. Severity is matched as a
	    /// substring of loglevel: with "1,3", severity 3 passes and 13 fails; with "13", both 1 and
	    /// 3 pass. An empty loglevel passes nothing.
	    /// </summary>
	    public void WriteToLog(string source, Int64 timeTaken, string status, string message, int severity)
		{
			if(stateLogEnabled)
				if(stateLogLevel.Contains(severity.ToString()))
					try
					{
						// A new listener is made for each write and disposed at once, so this
						// works after Clear has released the shared one.
						using(System.Diagnostics.DefaultTraceListener output = new System.Diagnostics.DefaultTraceListener( ))
						output.WriteLine("DynamicState:: " + message);
					}
					catch(Exception exp)
					{
						using(System.Diagnostics.DefaultTraceListener output = new System.Diagnostics.DefaultTraceListener( ))
						output.WriteLine("DynamicState::WriteToLog:Exception - " + exp.Message);
					}
		}

        /// <summary>
        /// stateXml, the switches and enabled are kept, so a later ProcessState reuses the cached
        /// task document and creates the listener again.
        /// </summary>
        public void Clear()
        {
            if (stateHashTable != null)
            {
                stateHashTable.Clear();
            }
            if (output != null)
            {
                output.Dispose();
                output = null;
            }

            stateLogLevel = string.Empty;
            _ProgFiles = null;

        }
        #endregion
    }
}
