/*
 * Builds the screen-information XML that this partial class hands back when the page is loaded,
 * appending child elements under the supplied node for initial-load state, denied navigation
 * links, control values, and language, glossary and control-extension content. The session manager
 * supplies a shared context object and an authorization object. This class's own context items,
 * read and written through GetContextValue and SetContextValue, carry tab, help, focus and scroll
 * state between calls. Only an empty tab name is handled; any other name ends in an exception.
 * When bActEx is set, an extension object is called at start, at end and on error, and receives
 * the same arguments by reference.
 */
namespace amplanmntacplan
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;
    using Ramco.VW.RT.Web.Core;
    using Jallanix.Ui.Norvano.Utility;
    #region UIS File Specific Namespaces

    #endregion
	internal partial class amplanmntacplanent : IILBO, IContext
	{
        /// <summary>
        /// Appends data for sTabName under nodeScreenInfo, which must belong to an XmlDocument
        /// because every new element is created from its OwnerDocument. On the empty-tab path,
        /// elements are appended in this order: ii, optional dlink, dti, ci, whatever
        /// UpdateTaskDataState adds, optional callout, st, optional glossary and optional
        /// controlextensions.
        /// </summary>
        public void GetScreenData(string sTabName, XmlNode nodeScreenInfo)
        {
            try
            {	
				// The start hook gets sTabName, nodeScreenInfo and htContextItems by reference, so
				// it can replace any of them before the code below reads them.
				if(bActEx) { objActEx.GetScreenData_Start(ref sTabName, ref nodeScreenInfo, ref htContextItems); }
                
				XmlDocument docScreenInfo = nodeScreenInfo.OwnerDocument;
                XmlElement ii;

                IContext context;
                IAuthorizedActivitiesAndOULists authActivities;

                // The session manager is read from the current HTTP session under the key
                // "SessionManager", so this needs a live HttpContext with session state.
                ISessionManager SessionManager = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                context = SessionManager.GetContextObject();
                authActivities = SessionManager.GetAuthorizedInfoObject();

                // The ii element carries initial-load attributes. Its dst attribute and the
                // session flag SCT_SETPAGE_STATUS are both reset to "0" on every call, before the
                // tab name is checked.
                ii = docScreenInfo.CreateElement("ii");
                nodeScreenInfo.AppendChild(ii);
                ii.SetAttribute("dst", "0");
                context.SetContextValue("SCT_SETPAGE_STATUS", "0");

                if (sTabName == string.Empty)
                {
                    // The active tab comes from this screen's own context items, which are kept
                    // apart from the session-wide context object.
                    ii.SetAttribute("at", (string)GetContextValue("ICT_ACTIVE_TAB"));
                    // If the session's last task was HELP and this screen has a parent ILBO, HELP
                    // is copied into this screen's ICT_HELPTASK_TYPE. The copy happens only while
                    // that item is still null, so the first value set is kept.
                    if (((string)context.GetContextValue("SCT_LASTTASK_TYPE") == "HELP") && (GetContextValue("ICT_PARENTILBO") != null))
                    {
                        if (context.GetContextValue("ICT_HELPTASK_TYPE") == null)
                        {
                            SetContextValue("ICT_HELPTASK_TYPE", context.GetContextValue("SCT_LASTTASK_TYPE"));
                        }
                    }
                    // For example, after the copy ICT_HELPTASK_TYPE is "HELP", so ttype becomes
                    // "HELP" and the session's SCT_LASTTASK_TYPE is cleared to "". The next screen
                    // opened therefore does not see HELP. In every other case the item is set to
                    // "NOTHELP". That value is non-null, so the copy above is skipped on later
                    // loads of this screen.
                    if ((string)GetContextValue("ICT_HELPTASK_TYPE") == "HELP")
                    {
                        ii.SetAttribute("ttype", "HELP");
                        context.SetContextValue("SCT_LASTTASK_TYPE", "");
                    }
                    else
                    {
						SetContextValue("ICT_HELPTASK_TYPE","NOTHELP");
						ii.SetAttribute("ttype", "NOTHELP");
                    }
					if(oDlink != null)
					{
                        // The link tasks for this screen and the login language come back as a
                        // Hashtable whose keys are task IDs and whose values are display texts.
                        Hashtable htIlboTasks = oDlink.GetIlboTasks("BasAMPlan","amplanmntacplan","amplanmntacplanent",context.GetContextValue("SCT_LOGINLANGID").ToString(),String.Empty);
                        if (htIlboTasks != null && htIlboTasks.Count > 0)
                        {
                            String[] ilboTaskIDs;
                            // The array is one slot longer than the table, and the keys are copied
                            // from index 1 on, so slot 0 stays empty and list item indexes start
                            // at 1. Example: with 3 tasks the array length is 4, the keys sit at 1
                            // to 3, and the loop adds items 1, 2 and 3 to both the ID list and the
                            // text list. Hashtable key order is not defined, so the items follow
                            // the table's enumeration order.
                            ilboTaskIDs = new String[htIlboTasks.Count + 1];
                            htIlboTasks.Keys.CopyTo(ilboTaskIDs, 1);
                            int len = ilboTaskIDs.Length;
                            for (int i = 1; i < len; i++)
                            {
								m_conitk_select_link.AddListItem("itk_select_link_hv", i, ilboTaskIDs[i]);
                                m_conitk_select_link.AddListItem("itk_select_link", i, htIlboTasks[ilboTaskIDs[i]].ToString());
                            }
                        }
						// The task data node's outer XML is re-parsed as the inner XML of a new
						// dlink element. This copies it as markup into this document, whichever
						// document the node came from.
						XmlNode oDlinkNode = oDlink.GetIlboTaskData("BasAMPlan","amplanmntacplan","amplanmntacplanent",context.GetContextValue("SCT_LOGINLANGID").ToString(),String.Empty);
						if(oDlinkNode != null)
						{
							XmlElement dLinkEle = nodeScreenInfo.OwnerDocument.CreateElement("dlink");	
							dLinkEle.InnerXml = oDlinkNode.OuterXml;
							nodeScreenInfo.AppendChild(dLinkEle);
						}
                    }
                }

                // The dti element lists navigation activities the user is not authorized for. Each
                // denied activity adds one t element whose n attribute holds the link name paired
                // with that activity. The ten checks are independent, so zero to ten entries
                // appear. This block runs on every call, whatever the tab name.
                XmlElement eleAuthorization = docScreenInfo.CreateElement("dti");
                nodeScreenInfo.AppendChild(eleAuthorization);
                if(!authActivities.IsNavigationAuthorized("amplanmntacplan","AcVwAcInfo"))
                {
                    XmlElement eleAuthorizedTask223 = docScreenInfo.CreateElement("t");
                    eleAuthorizedTask223.SetAttribute("n","AMPlanMntAcPlanLnk2");
                    eleAuthorization.AppendChild(eleAuthorizedTask223);
                }
                if(!authActivities.IsNavigationAuthorized("amplanmntacplan","AMPlansysWCLoad"))
                {
                    XmlElement eleAuthorizedTask242 = docScreenInfo.CreateElement("t");
                    eleAuthorizedTask242.SetAttribute("n","AMPlanMntActPlanLnk14");
                    eleAuthorization.AppendChild(eleAuthorizedTask242);
                }
                if(!authActivities.IsNavigationAuthorized("amplanmntacplan","ChkPrtAvl"))
                {
                    XmlElement eleAuthorizedTask110 = docScreenInfo.CreateElement("t");
                    eleAuthorizedTask110.SetAttribute("n","BANmainscAMPla2Lk");
                    eleAuthorization.AppendChild(eleAuthorizedTask110);
                }
                if(!authActivities.IsNavigationAuthorized("amplanmntacplan","CplMntDiscInfo"))
                {
                    XmlElement eleAuthorizedTask111 = docScreenInfo.CreateElement("t");
                    eleAuthorizedTask111.SetAttribute("n","BANmainscAMPla4Lk");
                    eleAuthorization.AppendChild(eleAuthorizedTask111);
                }
                if(!authActivities.IsNavigationAuthorized("amplanmntacplan","TskMntTskRel"))
                {
                    XmlElement eleAuthorizedTask112 = docScreenInfo.CreateElement("t");
                    eleAuthorizedTask112.SetAttribute("n","BANmainscAMPla5Lk");
                    eleAuthorization.AppendChild(eleAuthorizedTask112);
                }
                if(!authActivities.IsNavigationAuthorized("amplanmntacplan","MpVwMpComDetInq"))
                {
                    XmlElement eleAuthorizedTask113 = docScreenInfo.CreateElement("t");
                    eleAuthorizedTask113.SetAttribute("n","BANmainscAMPla6Lk");
                    eleAuthorization.AppendChild(eleAuthorizedTask113);
                }
                if(!authActivities.IsNavigationAuthorized("amplanmntacplan","CplVwAsn"))
                {
                    XmlElement eleAuthorizedTask114 = docScreenInfo.CreateElement("t");
                    eleAuthorizedTask114.SetAttribute("n","BANmainscAMPla8Lk");
                    eleAuthorization.AppendChild(eleAuthorizedTask114);
                }
                if(!authActivities.IsNavigationAuthorized("amplanmntacplan","WcVwWcAtt"))
                {
                    XmlElement eleAuthorizedTask115 = docScreenInfo.CreateElement("t");
                    eleAuthorizedTask115.SetAttribute("n","BANmainscAMPla9Lk");
                    eleAuthorization.AppendChild(eleAuthorizedTask115);
                }
                if(!authActivities.IsNavigationAuthorized("amplanmntacplan","CplMntRcmpl"))
                {
                    XmlElement eleAuthorizedTask116 = docScreenInfo.CreateElement("t");
                    eleAuthorizedTask116.SetAttribute("n","BANmainscAMPlnMLk");
                    eleAuthorization.AppendChild(eleAuthorizedTask116);
                }
                if(!authActivities.IsNavigationAuthorized("amplanmntacplan","CplVwDefReq"))
                {
                    XmlElement eleAuthorizedTask117 = docScreenInfo.CreateElement("t");
                    eleAuthorizedTask117.SetAttribute("n","BANmainscInqSTELk");
                    eleAuthorization.AppendChild(eleAuthorizedTask117);
                }

                // The ci element is appended empty here and is filled only in the empty-tab branch
                // below.
                XmlElement ci = docScreenInfo.CreateElement("ci");
                nodeScreenInfo.AppendChild(ci);

                // Task-data state is added for any tab name, before the tab check, and receives
                // nodeScreenInfo by reference.
                ctrlState.UpdateTaskDataState("amplanmntacplanent",sTabName,String.Empty,"USER",ref nodeScreenInfo);

                if (sTabName == string.Empty)
                {
                    // Focus and scroll positions are sent to the client once. The horizontal and
                    // vertical scroll items are reset to "0" right after they are read, so a later
                    // load that sets no new value starts at zero.
                    ii.SetAttribute("fc", (string)GetContextValue("ICT_FOCUSCONTROL"));
                    ii.SetAttribute("ihsp", (string)GetContextValue("ICT_ILBOHSP"));
                    SetContextValue("ICT_ILBOHSP", "0");
                    ii.SetAttribute("ivsp", (string)GetContextValue("ICT_ILBOVSP"));
                    SetContextValue("ICT_ILBOVSP", "0");

                    // Each control writes itself under ci for both input and output, and this
                    // order is the element order inside ci. The select-link list renders last,
                    // after its items were filled earlier in this same call.
                    m_conchkallall.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conchkdefmaintitem.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conchkflgtschedule.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conchkmel.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_concmbaddsrchon2.RenderAsXML(RenderType.ForInputOutput, ci);
                    hiddenWorkCenterCombo.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_concmbcmbhidepackagetype.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_concmbdispopt1.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_concmbmaintitem.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_concmbplnele.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_concmbplnstatus.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_concmbprt.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_concmbremday.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_concmbwccode1.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_concmbwccode3.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_condspaddsrchon2vl.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdncsouinstance.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdndtformathide.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdngantt1acregno.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdngantt1taskno.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdngantt1tsfromdt.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdngantt1tstodt.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdngantt2tsfromdt.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdngantt2tstodt.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdngplineno1.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdngplineno2.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdngplineno3.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdngplineno4.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdngpnumber.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnguid2.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnhdnexecdoctype.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnhdngantt4wcno.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.ForInputOutput, ci);
                    hiddenTextFlagEdit.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnlaunrelpckg.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnlinenumber.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnmaintobject.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnpackagenumber.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnpackgno.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnpackgtype.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnpartnohide.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnpassword.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnpkgsltganttrefon.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnprojectid.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnserialnohide.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnslotnumber.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnsrccompcode.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdntaskno1.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdntransact.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdntxtguidhide.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdntxthideallpackagetype.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdntxthidepackageno.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdntxthidepackagetype.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnusername.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnwc_slot_sp_flag.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhdnworkcenterno.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conhidhbacno.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_date_01.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_date_02.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_datetime_01.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_datetime_02.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_longtext_01.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_numeric_01.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_numeric_02.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_numeric_03.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_numeric_04.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_text_01.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_text_02.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_text_03.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_text_04.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_text_05.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conmlmltacdet.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conmlslotmlt.RenderAsXML(RenderType.ForInputOutput, ci);
                    workUnitMultiline.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtaddsrchval.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtctxt_component.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtdeftype1.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtdtformat.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtdtformatint.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtdtvalue.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtfrmdate.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtfromtodt.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtguidhide.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxthidenrcrds.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtmaintitem.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtoucodehide.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtplandetails.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtprt.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxtremday.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxttimeformat.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxttimeformatint.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_contxttodate.RenderAsXML(RenderType.ForInputOutput, ci);
                    m_conitk_select_link.RenderAsXML(RenderType.ForInputOutput, ci);

					//code for computing call-out		
					try
					{
						// The callout element is added only when client extensions are enabled, so
						// its enabled attribute is then always "True".
						if(bClientEx)
						{
							XmlElement eleCallOuts = nodeScreenInfo.OwnerDocument.CreateElement("callout");
							eleCallOuts.SetAttribute("enabled",bClientEx.ToString());
							nodeScreenInfo.AppendChild(eleCallOuts);
						}

					//to get Multilanguage support content.
						String sMLXml=String.Empty;
						// The launch-state helper fetches multilanguage launch content for this
						// screen and tab. It is cleared and released after this single use.
						Jallanix.Ui.Norvano.Utility.MLLaunchState oLaunchState = new Jallanix.Ui.Norvano.Utility.MLLaunchState();
						sMLXml=oLaunchState.GetLaunchContent("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", sTabName, null);
						oLaunchState.Clear();
						oLaunchState=null;
						// When no launch content comes back, a fixed default is used that marks
						// listed views of four multiline entries as not visible.
						if(string.IsNullOrEmpty(sMLXml))
						{
							//Default LaunchContent
							sMLXml="<mlmltacdet><views><vw n='19' visible='n'/><vw n='20' visible='n'/><vw n='21' visible='n'/><vw n='22' visible='n'/><vw n='23' visible='n'/><vw n='24' visible='n'/></views></mlmltacdet><mlslotmlt><views><vw n='52' visible='n'/><vw n='53' visible='n'/><vw n='54' visible='n'/><vw n='55' visible='n'/><vw n='56' visible='n'/><vw n='57' visible='n'/></views></mlslotmlt><mltwudtls><views><vw n='89' visible='n'/><vw n='90' visible='n'/><vw n='91' visible='n'/><vw n='92' visible='n'/><vw n='93' visible='n'/><vw n='94' visible='n'/></views></mltwudtls><mlwumlt><views><vw n='10' visible='n'/><vw n='11' visible='n'/><vw n='12' visible='n'/><vw n='13' visible='n'/><vw n='14' visible='n'/><vw n='9' visible='n'/></views></mlwumlt>";
						}
                        
						// The chosen content is parsed as the inner XML of st, so it must be
						// well-formed markup or the assignment throws.
						XmlElement eleVwProp = nodeScreenInfo.OwnerDocument.CreateElement("st");
						eleVwProp.InnerXml = sMLXml;
						nodeScreenInfo.AppendChild(eleVwProp);

						//glossary content
						String sGlossaryContent=String.Empty;
						Jallanix.Ui.Norvano.Utility.Glossary oGlossary = new Jallanix.Ui.Norvano.Utility.Glossary();
						// Glossary content is fetched for the login language. A glossary element
						// is added only when that content is non-empty.
						sGlossaryContent=oGlossary.GetGlossaryContent("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", sTabName, (string)context.GetContextValue("SCT_LOGINLANGID"), null); ;
						oGlossary.Clear();
						
						oGlossary=null;
						XmlElement eleMLGlossaryContent;
						if(!string.IsNullOrEmpty(sGlossaryContent))
						{
							eleMLGlossaryContent = nodeScreenInfo.OwnerDocument.CreateElement("glossary");
							eleMLGlossaryContent.InnerXml = sGlossaryContent;
							nodeScreenInfo.AppendChild(eleMLGlossaryContent);
						}
                        string sCEIconDetails = string.Empty;
                        // Control-extension icon details are fetched, and the same local element
                        // variable is reused to append a controlextensions element when the result
                        // is non-empty.
                        sCEIconDetails = this.controlExtensions.GetCEIconDetails("1", "BasAMPlan", "amplanmntacplan", "amplanmntacplanent", string.Empty);
                        if (!string.IsNullOrEmpty(sCEIconDetails))
                        {
                            eleMLGlossaryContent = nodeScreenInfo.OwnerDocument.CreateElement("controlextensions");
                            eleMLGlossaryContent.InnerXml = sCEIconDetails;
                            nodeScreenInfo.AppendChild(eleMLGlossaryContent);
                        }
					}
					catch(Exception)
					{
						
					}
				}
				else 
				{
					// A non-empty tab name reaches this point after ii, dti, ci and task-data
					// state have already been appended. The node still holds those elements when
					// the exception reaches the handler below.
					throw new Exception("Invalid TabName");
				}	
				// The end hook runs only when no exception reached the outer handler.
				if(bActEx) { objActEx.GetScreenData_End(ref sTabName, ref nodeScreenInfo, ref htContextItems); }
			}
			catch(Exception e)
			{
				// The error hook can see and replace the exception by reference. The failure is
				// then recorded under code ILBO0016 along with the tab name and the node's current
				// XML. It is rethrown as a new exception with the same message and the caught one
				// as its inner exception.
				if(bActEx) { objActEx.GetScreenData_ErrHdlr(ref sTabName, ref nodeScreenInfo, ref htContextItems, ref e); }
				FillMessageObject("amplanmntacplanent : GetScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\")","ILBO0016",e.Message);
				throw new Exception(e.Message,e);
			}
        }
	}
}
