/*
 * Builds the XML screen-state payload for this screen by appending child elements to
 * nodeScreenInfo. When bActEx is set, objActEx hooks run at the start, at the end on success, and
 * in the error handler. Only a default load (empty sTabName) is accepted. It writes an "ii"
 * header, works out help mode and dynamic links, lists unauthorized link tables under "dti", and
 * renders every control's complete state under "ci". Callout, flow-state, glossary and
 * control-extension nodes follow. State is shared through two contexts: ICT_ keys go through this
 * object's Get/SetContextValue, and SCT_ keys go through the session's context object.
 */
using Ramco.VW.RT.Web.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using Jallanix.Itk.Norvano.Callout;
using Jallanix.Ramco.WebCallout.Interface;
using System.Xml;
using Jallanix.Ui.Norvano.Utility;
using System.Web;


namespace amplanmntacplan
{
    partial class amplanmntacplanmn : IILBO, IContext
    {
		public void GetScreenData(string sTabName, System.Xml.XmlNode nodeScreenInfo)
        {
            try
            {
               	if(bActEx)
                {
                    objActEx.GetScreenData_Start(ref sTabName, ref nodeScreenInfo, ref htContextItems);
                }
				// Every new element is created from the node's owner document, because
				// XmlNode.AppendChild throws when a node belongs to a different document.
				XmlDocument docScreenInfo = nodeScreenInfo.OwnerDocument;
				

				
				IContext ctxContext;
				IAuthorizedActivitiesAndOULists  auth;
				// Reads the session manager from the ASP.NET session, so this only works inside a
				// request that has a session holding a "SessionManager" entry; the session context
				// and the authorization object both come from it.
				ISessionManager callerSessionInfo = (ISessionManager)HttpContext.Current.Session["SessionManager"];
				ctxContext = callerSessionInfo.GetContextObject();
				auth = callerSessionInfo.GetAuthorizedInfoObject();				
				XmlElement nodeScreenNode = docScreenInfo.CreateElement("ii");
			    nodeScreenInfo.AppendChild(nodeScreenNode);
				nodeScreenNode.SetAttribute("dst","0");                	
				// The session-wide page status is reset to "0" on every call, before any
				// branching.
				ctxContext.SetContextValue("SCT_SETPAGE_STATUS","0");
				// The active tab attribute is written only on a default load, using the value this
				// screen kept in its own context.
				if(sTabName == string.Empty )
					nodeScreenNode.SetAttribute("at",((string)(GetContextValue("ICT_ACTIVE_TAB"))));
				//DEFAULT LOAD ONLY - STARTS
                if(sTabName == string.Empty)
				{
					// Help mode is copied in only when the session's last task was HELP, this
					// screen has a parent, and the help flag is not yet set. The check reads
					// ICT_HELPTASK_TYPE from the session context, but the write goes to this
					// screen's own context, where the flag then persists across later loads.
					if((string)ctxContext.GetContextValue("SCT_LASTTASK_TYPE") =="HELP")
					{
						if((GetContextValue("ICT_PARENTILBO"))!=null)
						{
							if((ctxContext.GetContextValue("ICT_HELPTASK_TYPE"))==null)
							{
								SetContextValue("ICT_HELPTASK_TYPE", ctxContext.GetContextValue("SCT_LASTTASK_TYPE"));
							}
						}
					}
				
					// In help mode the session's last-task type is cleared, so a screen opened
					// afterwards does not inherit HELP from the session. Otherwise this screen is
					// pinned to "NOTHELP".
					if((string)GetContextValue("ICT_HELPTASK_TYPE") =="HELP")
					{
						nodeScreenNode.SetAttribute("ttype","HELP");
						ctxContext.SetContextValue("SCT_LASTTASK_TYPE", "");
					}
				else
				{
					SetContextValue("ICT_HELPTASK_TYPE", "NOTHELP");
					nodeScreenNode.SetAttribute("ttype","NOTHELP");
				}
				//DLINK PROCESSING
				if(oDlink!=null)
				{
					// The dynamic-link service returns a table of tasks for this screen in the
					// login language. Each key becomes a hidden value and each value becomes
					// display text of the link list.
					Hashtable tasks=oDlink.GetIlboTasks("BasAMPlan","amplanmntacplan","amplanmntacplanmn",((ctxContext.GetContextValue("SCT_LOGINLANGID")).ToString()),string.Empty);
					if(tasks!=null && tasks.Count>0)
					{
					    // The array is one slot longer and the keys are copied from index 1, so
					    // slot 0 stays null and list indices start at 1. For example, with 3 tasks
					    // the array length is 4 and the loop adds items 1 to 3.
					    string[] keys=new string[tasks.Count+1];
						tasks.Keys.CopyTo(keys,1);
						int iLength=keys.Length;
						for(int i=1;i<iLength;i++)
						{
							m_conitk_select_link.AddListItem("itk_select_link_hv",i,keys[i]); 
							m_conitk_select_link.AddListItem("itk_select_link",i,tasks[keys[i]].ToString()); 
						}
					}
					// The task data's outer markup is reparsed as the inner XML of a new "dlink"
					// element. This puts the content into this document without importing the
					// node.
					XmlNode taskNode=oDlink.GetIlboTaskData("BasAMPlan","amplanmntacplan","amplanmntacplanmn",((ctxContext.GetContextValue("SCT_LOGINLANGID")).ToString()),string.Empty);
					if(taskNode!=null)
					{
					    XmlElement dlink=nodeScreenInfo.OwnerDocument.CreateElement("dlink");
						dlink.InnerXml=taskNode.OuterXml;						
						nodeScreenInfo.AppendChild(dlink);
					}
				}
				}
				//AUTHORIZATION CHECKING FOR TAB TASK AND SECTION
				XmlElement node1 =docScreenInfo.CreateElement("dti");
			    nodeScreenInfo.AppendChild(node1);
				if(!auth.IsNavigationAuthorized("amplanmntacplan","AcVwAcInfo"))
				{
					XmlElement tableNode =docScreenInfo.CreateElement("t");
					tableNode.SetAttribute("n","AMPlanMntAcPlanLnk9");
					node1.AppendChild(tableNode);
				}
				
				if(!auth.IsNavigationAuthorized("amplanmntacplan","AMPlansysWCLoad"))
				{
					XmlElement tableNode =docScreenInfo.CreateElement("t");
					tableNode.SetAttribute("n","AMPlanMntAcPlanLnk10");
					node1.AppendChild(tableNode);
				}
				
				if(!auth.IsNavigationAuthorized("amplanmntacplan","CMPVwWP"))
				{
					XmlElement tableNode =docScreenInfo.CreateElement("t");
					tableNode.SetAttribute("n","AMPlanMntAcPlanLnk13");
					node1.AppendChild(tableNode);
				}
				
				if(!auth.IsNavigationAuthorized("amplanmntacplan","DpVwDI"))
				{
					XmlElement tableNode =docScreenInfo.CreateElement("t");
					tableNode.SetAttribute("n","AMPlanMntAcPlanLnk5");
					node1.AppendChild(tableNode);
				}
				
				if(!auth.IsNavigationAuthorized("amplanmntacplan","DpVwMR"))
				{
					XmlElement tableNode =docScreenInfo.CreateElement("t");
					tableNode.SetAttribute("n","BANmainsrAMPlanLk");
					node1.AppendChild(tableNode);
				}
				
				if(!auth.IsNavigationAuthorized("amplanmntacplan","MpVwSWP"))
				{
					XmlElement tableNode =docScreenInfo.CreateElement("t");
					tableNode.SetAttribute("n","AMPlanMntAcPlanLnk8");
					node1.AppendChild(tableNode);
				}
				
				if(!auth.IsNavigationAuthorized("amplanmntacplan","SmnVwStkRvw"))
				{
					XmlElement tableNode =docScreenInfo.CreateElement("t");
					tableNode.SetAttribute("n","AMPlanMntAcPlanLnk12");
					node1.AppendChild(tableNode);
				}
				
				// This check and the next one test the same activity "TdiVwDoc", so those two link
				// tables are always listed or omitted together.
				if(!auth.IsNavigationAuthorized("amplanmntacplan","TdiVwDoc"))
				{
					XmlElement tableNode =docScreenInfo.CreateElement("t");
					tableNode.SetAttribute("n","BANmainsrAMPlaMLk");
					node1.AppendChild(tableNode);
				}
				
				if(!auth.IsNavigationAuthorized("amplanmntacplan","TdiVwDoc"))
				{
					XmlElement tableNode =docScreenInfo.CreateElement("t");
					tableNode.SetAttribute("n","BANmainsrAMPlatLk");
					node1.AppendChild(tableNode);
				}
				
				if(!auth.IsNavigationAuthorized("amplanmntacplan","TskVwSP"))
				{
					XmlElement tableNode =docScreenInfo.CreateElement("t");
					tableNode.SetAttribute("n","AMPlanMntAcPlanLnk7");
					node1.AppendChild(tableNode);
				}
				
				if(!auth.IsNavigationAuthorized("amplanmntacplan","TskVwTask"))
				{
					XmlElement tableNode =docScreenInfo.CreateElement("t");
					tableNode.SetAttribute("n","AMPlanMntAcPlanLnk6");
					node1.AppendChild(tableNode);
				}
				

				
                // "ci" collects the rendered control states. It is appended even when the tab name
                // is rejected further down.
                XmlElement node =docScreenInfo.CreateElement("ci");
			    nodeScreenInfo.AppendChild(node);
                // Task-data state is updated before the tab-name check, so it runs even for a
                // non-empty tab name that is then rejected. The node is passed by ref, as the
                // signature requires.
                ctrlState.UpdateTaskDataState("amplanmntacplanmn", sTabName,"", "USER", ref nodeScreenInfo);
			    // Lower-casing does not change emptiness, so this matches the earlier default-load
			    // test. A null tab name fails here with an exception and goes to the outer
			    // handler.
			    if(sTabName.ToLower() == string.Empty)
			    {
					// Focus and scroll positions saved in context are sent once. The scroll values
					// are then reset to "0", so a later load starts at the origin unless something
					// stores new positions.
					nodeScreenNode.SetAttribute("fc",((string)(GetContextValue("ICT_FOCUSCONTROL"))));
			        nodeScreenNode.SetAttribute("ihsp",((string)(GetContextValue("ICT_ILBOHSP")))); //Variable to restore horizontal scrolling point.... .
					SetContextValue("ICT_ILBOHSP","0");
					nodeScreenNode.SetAttribute("ivsp",((string)(GetContextValue("ICT_ILBOVSP")))); // Variable to restore vertical scrolling point..... .
					SetContextValue("ICT_ILBOVSP","0");
		
									 
						// Each control writes its complete state into "ci" in the order of these
						// calls, which fixes the order of the child nodes.
						m_concball.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concbcomprem.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concbdefmaintitems.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concbjl.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concbmel.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concbmodification.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concbroutine.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concmbaction.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concmbcategory.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concmbdtbasis.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concmbmaintitem.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concmbplnstatus.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						priorityWorkCenterCombo.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concmbprt.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concmbremday.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_concmbvisitgrp.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						workCenterCombo.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhdndiscrepancynofilter.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhdningtype.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhiddatebasis.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhidfromdate.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhidhbchngdet.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhidmaintitem.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhidmaintitemvalue.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhidpart.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhidpartvalue.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhidplanningstatus.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhidremuom.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhidremvalue.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conhidtodate.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_date_01.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_date_02.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_datetime_01.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_datetime_02.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_longtext_01.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_numeric_01.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_numeric_02.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_numeric_03.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_numeric_04.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_text_01.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_text_02.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_text_03.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_text_04.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_conitk_text_05.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						workUnitDetailsMultiline.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtacmodel.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtacregno.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtacregno3.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtcsou.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtctxt_component.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtcustorder.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtdtformat.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtdtformatint.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtexecdt.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtexectime.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtfrmdate.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtguidhide.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtguidhidelnk.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxthideacseqno.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxthidecaptionplansummarydtls.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxthidecaptionplngdtls.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxthidecaptionsrchcriteria.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxthidecaptionwudtls.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxthidemodeflag.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxthidemodeflag1.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxthidesumguid.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxthidworkunitno.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtmaintitem.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtoucodehide.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtprt.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtreftimezone.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtremday.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxttimeformat.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxttimeformatint.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxttimestamp.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxttlno.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxttodate.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtvpno.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						m_contxtworktitle.RenderAsXML(RenderType.RenderCompleteState,node); 
				
						// The link list renders after the items added from the dynamic-link tasks
						// earlier in this call, so those items are included.
						m_conitk_select_link.RenderAsXML(RenderType.RenderCompleteState,node); 
				
                        // Everything in this block is best-effort. Any exception is swallowed by
                        // the empty catch, so nodes already appended stay in the payload and the
                        // remaining steps are skipped.
                        try
                        {
	                        XmlElement nodeCallout;
	                        //adding attibutes for callout button type at IBFW
	                        //for check indicator attribute `enabled` will be set as `true`. if not property are excluded in <st/>
	                        if (bClientEx)
	                        {
		                        // The callout node is added only when bClientEx is true. Its
		                        // "enabled" attribute is Boolean.ToString(), which is "True".
		                        nodeCallout=nodeScreenInfo.OwnerDocument.CreateElement("callout");
		                        nodeCallout.SetAttribute("enabled",bClientEx.ToString());
		                        nodeScreenInfo.AppendChild(nodeCallout);
	                        }
	                        // Getting Flow state declared in multi-line to Webclient
	                        String sLaunchContent = string.Empty;
	                        // The launch helper is cleared right after its content is read, so it
	                        // holds no state past this call.
	                        MLLaunchState oLaunchState = new MLLaunchState();
	                        //To show ML Tables are flow disabled on dataload  in IBFW.
	                        sLaunchContent = oLaunchState.GetLaunchContent("BasAMPlan", "amplanmntacplan", "amplanmntacplanmn", sTabName,null);
	                        oLaunchState.Clear();
	                        if(string.IsNullOrEmpty(sLaunchContent))
	                        {
	                        	// When no launch content is found, this fixed markup is used,
	                        	// which sets each listed view of "mltwudtls" to visible='n'.
	                        	sLaunchContent="<mltwudtls><views><vw n='59' visible='n'/><vw n='60' visible='n'/><vw n='61' visible='n'/><vw n='62' visible='n'/><vw n='63' visible='n'/><vw n='64' visible='n'/></views></mltwudtls>";
	                        }
	                        
	                        XmlElement nodeFlowStateInfo =nodeScreenInfo.OwnerDocument.CreateElement("st");
	                        // Assigning InnerXml parses the string. Malformed content throws here
	                        // and is swallowed by the surrounding catch, so the "st" node is then
	                        // not appended.
	                        nodeFlowStateInfo.InnerXml = sLaunchContent;
	                        nodeScreenInfo.AppendChild(nodeFlowStateInfo);
	                        
	                        
	                        
                        	// Getting glossary content to Webclient
	                        String sGlossaryContent = string.Empty;
	                        Glossary oGlossary = new Glossary();
	                        // Glossary text is looked up for this screen and tab in the session's
	                        // login language. A glossary node is added only when text comes back.
	                        sGlossaryContent = oGlossary.GetGlossaryContent("BasAMPlan", "amplanmntacplan", "amplanmntacplanmn", sTabName, (string)ctxContext.GetContextValue("SCT_LOGINLANGID"), null);
	                        oGlossary.Clear();
	                        if(!string.IsNullOrEmpty(sGlossaryContent))
	                        {
		                        XmlElement nodeGlossaryNode =nodeScreenInfo.OwnerDocument.CreateElement("glossary");
		                        nodeGlossaryNode.InnerXml = sGlossaryContent;
		                        nodeScreenInfo.AppendChild(nodeGlossaryNode);
    	                    }
                        	//To obtain CE properties for FDL Editor.
	                        string sCEIconDetails=string.Empty;
	                        // Control-extension icon details are fetched with a fixed first
	                        // argument of "1" and an empty last argument. They are appended only
	                        // when the result is non-empty.
	                        sCEIconDetails= controlExtensions.GetCEIconDetails("1","BasAMPlan", "amplanmntacplan", "amplanmntacplanmn", string.Empty);
	                        if(!string.IsNullOrEmpty(sCEIconDetails))
	                        {
		                        XmlElement nodeControlEx =nodeScreenInfo.OwnerDocument.CreateElement("controlextensions");
		                        nodeControlEx.InnerXml = sCEIconDetails;
		                        nodeScreenInfo.AppendChild(nodeControlEx);
	                        }
                        }
                        catch(Exception )
                        {}                    						  
				}
				else
				{
			        // Any non-empty tab name is rejected. The outer catch then records this
			        // message and rethrows it.
			        throw new Exception("Invalid TabName");				   
				}
               	// The end hook runs only when every earlier step succeeded, because any exception
               	// jumps straight to the catch.
               	if(bActEx)
                {
                    objActEx.GetScreenData_End(ref sTabName, ref nodeScreenInfo, ref htContextItems);
                }
            }
            catch (Exception e)
            {
                // The error hook gets the exception by ref before the message object is filled.
                if (bActEx) {
                    objActEx.GetScreenData_ErrHdlr(ref sTabName, ref nodeScreenInfo, ref htContextItems, ref e);
                }
					// Records error code "ILBO0016" with the tab name and the full screen XML
					// built so far, which includes any partial output.
					FillMessageObject("amplanmntacplanmn : GetScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\")", "ILBO0016", e.Message);

                // Rethrows a new exception with the same message, keeping the original as the
                // inner exception for callers.
                throw new Exception(e.Message, e);
            }
        }
    }
}
