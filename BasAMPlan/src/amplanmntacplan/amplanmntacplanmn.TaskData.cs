/*
 * Builds per-task screen data for the amplanmntacplanmn screen and resolves the page it displays,
 * as part of a partial class that implements IILBO and IContext. GetTaskData appends a "ci"
 * element to the caller's screen-info node and, for an empty tab name, has each control linked to
 * the requested task render itself in full into that element. GetDisplayURL maps the same empty
 * tab name to a fixed page name. When bActEx is set, objActEx receives start and error callbacks
 * around both methods, plus an end callback in GetTaskData. Failures are logged through
 * FillMessageObject under an ILBO code and rethrown wrapped in a new Exception.
 */
namespace amplanmntacplan
{
	using System;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using System.Xml;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	using System.Web;
	using Ramco.VW.RT.Web.Core;
	internal partial class amplanmntacplanmn :IILBO, IContext
	{
		/// <summary>
		/// Fills nodeScreenInfo with the full rendered state of every control used by sTaskName,
		/// then lets control extensions and oDlink add to the same element. Only an empty sTabName
		/// is accepted; anything else ends in an exception.
		/// </summary>
		public void GetTaskData(String sTabName, String sTaskName, XmlNode nodeScreenInfo)
		{
			ISessionManager iSession;
			IContext objContext;
			
			XmlDocument xdData;
			XmlElement xeStateControl;
			try
			{
				// The start hook takes all three arguments by reference, so it may replace them.
				// Everything below reads the values as they are after the hook.
				if (bActEx)
				{
					objActEx.GetTaskData_Start(ref sTabName, ref sTaskName, ref nodeScreenInfo);
				}
				// Assumes the session holds an ISessionManager under "SessionManager"; a missing
				// entry or another type fails here and goes to the catch block.
				iSession = (ISessionManager)HttpContext.Current.Session["SessionManager"];
				objContext = iSession.GetContextObject();
				// The new element must come from the node's own document, because
				// XmlNode.AppendChild rejects a node created by a different XmlDocument.
				xdData= nodeScreenInfo.OwnerDocument;
				xeStateControl = xdData.CreateElement("ci");
				nodeScreenInfo.AppendChild(xeStateControl);
				// Runs after the "ci" element is attached, so the node passed by reference already
				// contains it.
				ctrlState.UpdateTaskDataState("amplanmntacplanmn", sTabName, sTaskName, "USER", ref nodeScreenInfo);
				sTabName.ToLower();
            // Only an exactly empty tab name is valid; a space or any other text falls through to
            // the else branch.
            if (sTabName == string.Empty)
            { 
					// Task names are compared in lower case, so "AmPlanMntAcPlanTrn4" takes the
					// amplanmntacplantrn4 branch. A name matching no case renders nothing and
					// raises no error, so the "ci" element stays empty.
					switch(sTaskName.ToLower())
					{
					
						// Renders 19 controls: the hidden state control, the itk date, datetime,
						// long text, numeric and text controls, workUnitDetailsMultiline, both
						// date-range text boxes and the hidden guid.
						case "amplanmntacplantrn1": 
							m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_date_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_date_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_datetime_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_datetime_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_longtext_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_03.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_04.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_03.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_04.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_05.RenderAsXML(RenderType.FULL, xeStateControl);
							workUnitDetailsMultiline.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtfrmdate.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtguidhide.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxttodate.RenderAsXML(RenderType.FULL, xeStateControl);
							break;
						
						// Adds the four combos and the aircraft, customer-order, tl, vp and
						// work-title text controls to the itk set; the date-range boxes are not
						// rendered for this task.
						case "amplanmntacplantrn2": 
							m_concmbaction.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concmbcategory.RenderAsXML(RenderType.FULL, xeStateControl);
							priorityWorkCenterCombo.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concmbvisitgrp.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_date_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_date_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_datetime_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_datetime_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_longtext_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_03.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_04.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_03.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_04.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_05.RenderAsXML(RenderType.FULL, xeStateControl);
							workUnitDetailsMultiline.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtacmodel.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtacregno.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtacregno3.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtcustorder.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtguidhide.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxthideacseqno.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxttlno.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtvpno.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtworktitle.RenderAsXML(RenderType.FULL, xeStateControl);
							break;
						
						// Renders exactly the same controls in the same order as
						// amplanmntacplantrn2, so a control added to one task needs adding here
						// separately if both should show it.
						case "amplanmntacplantrn3": 
							m_concmbaction.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concmbcategory.RenderAsXML(RenderType.FULL, xeStateControl);
							priorityWorkCenterCombo.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concmbvisitgrp.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_date_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_date_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_datetime_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_datetime_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_longtext_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_03.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_04.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_03.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_04.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_05.RenderAsXML(RenderType.FULL, xeStateControl);
							workUnitDetailsMultiline.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtacmodel.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtacregno.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtacregno3.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtcustorder.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtguidhide.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxthideacseqno.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxttlno.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtvpno.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtworktitle.RenderAsXML(RenderType.FULL, xeStateControl);
							break;
						
						// The widest set, 36 controls: the seven m_concb controls and
						// workCenterCombo, plus the combos, the itk set, the multiline, both
						// date-range boxes and most of the identifying text fields.
						case "amplanmntacplantrn4": 
							m_concball.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concbcomprem.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concbdefmaintitems.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concbjl.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concbmel.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concbmodification.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concbroutine.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concmbaction.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concmbcategory.RenderAsXML(RenderType.FULL, xeStateControl);
							priorityWorkCenterCombo.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concmbvisitgrp.RenderAsXML(RenderType.FULL, xeStateControl);
							workCenterCombo.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_date_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_date_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_datetime_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_datetime_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_longtext_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_03.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_04.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_03.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_04.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_05.RenderAsXML(RenderType.FULL, xeStateControl);
							workUnitDetailsMultiline.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtacregno.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtcustorder.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtfrmdate.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtguidhide.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxttlno.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxttodate.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtvpno.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtworktitle.RenderAsXML(RenderType.FULL, xeStateControl);
							break;
						
						// Renders the category, priority and visit-group combos, the itk set and
						// the work title only. It omits m_concmbaction and
						// workUnitDetailsMultiline, which the trn tasks render.
						case "amplanmntacplanui1": 
							m_concmbcategory.RenderAsXML(RenderType.FULL, xeStateControl);
							priorityWorkCenterCombo.RenderAsXML(RenderType.FULL, xeStateControl);
							m_concmbvisitgrp.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_date_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_date_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_datetime_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_datetime_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_longtext_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_03.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_04.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_03.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_04.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_05.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtworktitle.RenderAsXML(RenderType.FULL, xeStateControl);
							break;
						
						// Renders the hidden state control, the itk set and the reference time
						// zone field.
						case "amplanmntacplanui2": 
							m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_date_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_date_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_datetime_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_datetime_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_longtext_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_03.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_numeric_04.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_01.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_02.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_03.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_04.RenderAsXML(RenderType.FULL, xeStateControl);
							m_conitk_text_05.RenderAsXML(RenderType.FULL, xeStateControl);
							m_contxtreftimezone.RenderAsXML(RenderType.FULL, xeStateControl);
							break;
						
						// This task renders a single control, the customer order text box.
						case "cusord_amplanmntacplanhlp1": 
							m_contxtcustorder.RenderAsXML(RenderType.FULL, xeStateControl);
							break;
					}
				}
				else
				{
					// Thrown inside the try, so the catch below also handles it: it logs ILBO0017
					// and rethrows a new Exception carrying the "Invalid TabName" message.
					throw(new Exception("Invalid TabName"));
				}
				// Reached only when rendering succeeded; on failure the error hook runs instead.
				if (bActEx)
				{
					objActEx.GetTaskData_End(ref sTabName, ref sTaskName, ref nodeScreenInfo);
				}
				// Extensions and oDlink receive the same "ci" element after the end hook, so
				// anything they render follows the task's own controls.
				if (hasControlExtensions) controlExtensions.GetTaskData(this, sTabName, sTaskName, xeStateControl);
				if (bLink) oDlink.GetTaskData(this, sTabName, sTaskName, xeStateControl);
			
			}
			catch (Exception excp)
			{
				// The error hook gets the exception by reference, so it may replace it. The
				// message logged and rethrown below then comes from whatever excp holds after the
				// hook.
				if (bActEx)
				{
					objActEx.GetTaskData_ErrHdlr(ref sTabName, ref sTaskName, ref nodeScreenInfo, ref excp);
				}
				// The log entry records both names and the full screen-info XML, which by now
				// includes the "ci" element and any controls already rendered before the failure.
				FillMessageObject("amplanmntacplanmn : GetTaskData(sTabName = \"" + sTabName + "\", sTaskName = \"" + sTaskName + "\",  nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\" )", "ILBO0017", excp.Message);		
				throw(new Exception(excp.Message, excp));
			}
		}
		
		
		/// <summary>
		/// Returns the page name for a tab; only the empty tab name is recognised. Unlike
		/// GetTaskData, no end hook is called here.
		/// </summary>
		public string GetDisplayURL(String sTabName)
		{
			try
			{
			// The start hook may change sTabName by reference before it is checked.
			if (bActEx)
			   {
			      objActEx.GetDisplayURL_Start(ref sTabName);
			    }
				sTabName.ToLower();
				// Uses the same exact-empty test as GetTaskData, so both methods accept and reject
				// the same tab names.
				if (sTabName == string.Empty)
				{
					// A fixed file name built from the component and screen names; no session or
					// context data is involved.
					return "amplanmntacplan_amplanmntacplanmn.htm";
					
				}
				else
				{
					// Caught by the catch below, logged under ILBO0018 and rethrown as a new
					// Exception with the same message.
					throw(new Exception("Invalid TabName"));
				}
				
			}
			catch (Exception exceptionObject)
			{
			   // Runs for any failure in this method, including the invalid tab name thrown above,
			   // and may replace the exception by reference.
			   if (bActEx)
			      {
			        	objActEx.GetDisplayURL_ErrHdlr(ref sTabName,ref exceptionObject);
			      }
				// The log entry records the tab name as it stands after both hooks, followed by
				// the message of the exception being rethrown.
				FillMessageObject("amplanmntacplanmn : GetDisplayURL(sTabName = \"" + sTabName + "\")", "ILBO0018", exceptionObject.Message);
				throw(new Exception(exceptionObject.Message, exceptionObject));
			}
		}		
		
	}
	
}
