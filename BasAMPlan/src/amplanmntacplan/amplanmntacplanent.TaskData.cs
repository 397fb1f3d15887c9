/*
 * Builds the per-task screen data for the amplanmntacplanent screen and resolves its display page,
 * as the two IILBO members of this partial class. GetTaskData appends a new "ci" element under the
 * caller's screen-info node and has the controls listed for the requested task render into it. It
 * then hands that same element to the optional extension hooks (objActEx, controlExtensions,
 * oDlink), each gated by its own flag set elsewhere in the class. GetDisplayURL maps a tab name to
 * a page file. Both methods share one error path: an optional error hook, a FillMessageObject call
 * with a message code, then a rethrow that wraps the exception.
 */
using System;
using Ramco.VW.RT.Web.Core;
using System.Xml;
using System.Web;


namespace amplanmntacplan
{
	internal partial class amplanmntacplanent : IILBO,IContext
	{
		#region IILBO Members
   
		/// <summary>
		/// Fills nodeScreenInfo with the control data one task needs: the tab name picks the branch
		/// and the lower-cased task name picks which controls render. Only the empty tab name is
		/// handled. Any other tab name throws "Invalid TabName", which then goes through the catch
		/// block like any other failure.
		/// </summary>
		public void GetTaskData(string sTabName, string sTaskName, XmlNode nodeScreenInfo) 
		{
			
			// Every step below, including the Start hook, runs inside this try, so an exception
			// from any of them reaches the error hook and FillMessageObject before it is rethrown.
			try
			{
				// The Start hook gets all three arguments by ref, so it can swap the tab name, the
				// task name or the target node before any XML is built.
				if(bActEx == true)
				{
					objActEx.GetTaskData_Start(ref sTabName, ref sTaskName, ref nodeScreenInfo) ;
				}
				// New elements must be created by the document that owns nodeScreenInfo, or
				// AppendChild would reject them. The node is therefore expected to belong to an
				// XmlDocument.
				XmlDocument xmlExtDoc = nodeScreenInfo.OwnerDocument;
				XmlElement eleNdScrInfo = xmlExtDoc.CreateElement("ci");
				// The "ci" element is attached before any control renders. It stays attached even
				// when the task name matches no case, so the caller can receive an empty "ci"
				// element.
				nodeScreenInfo.AppendChild(eleNdScrInfo);
				// Control state is updated for this screen, tab and task, with the "USER" value
				// passed through, before any control renders. The node goes by ref, so the call
				// may replace the reference used by the later hooks and by the catch block.
				ctrlState.UpdateTaskDataState("amplanmntacplanent", sTabName,  sTaskName,  "USER", ref nodeScreenInfo);
				sTabName.ToLower();
				// The tab name is compared as passed, so the empty tab name is the only one this
				// switch accepts.
				switch(sTabName)
				{
					case "":
						// Task names are lower-cased before matching, so "BanMainScampla1tr" and
						// "banmainscampla1tr" pick the same case. A name with no case renders
						// nothing and does not throw.
						switch(sTaskName.ToLower())
						{
							// This task renders the largest set with no gantt fields: the itk_*
							// date, datetime, longtext, numeric and text controls, m_conmlslotmlt,
							// workUnitMultiline, and m_contxthidenrcrds. Apart from this task,
							// m_contxthidenrcrds renders only for banmainscamplcptr.
							case "amplanmntacplansub": 
								// Each RenderAsXML call gets the same "ci" element and the
								// root-node render type. The calls run in the listed order, so
								// adding a control to a task means adding its call to that task's
								// case.
								m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnpkgsltganttrefon.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_date_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_date_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_datetime_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_datetime_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_longtext_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_03.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_04.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_03.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_04.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_05.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conmlslotmlt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								workUnitMultiline.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtfrmdate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtguidhide.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxthidenrcrds.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxttodate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								break;
							// This task refreshes only the workUnitMultiline control. It is also
							// the only case that does not render m_contxtguidhide.
							case "banmainscampla1tr": 
								workUnitMultiline.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								break;
							// The four gantt from/to hidden controls and m_conhdnguid2 render
							// along with the itk_* set. The list here is identical to the one for
							// banmainscamplaltr below, so a change to one list usually needs the
							// same change in the other.
							case "banmainscampla3tr": 
								m_conhdngantt1tsfromdt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdngantt1tstodt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdngantt2tsfromdt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdngantt2tstodt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnguid2.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnpkgsltganttrefon.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_date_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_date_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_datetime_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_datetime_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_longtext_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_03.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_04.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_03.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_04.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_05.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtfrmdate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtguidhide.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxttodate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								break;
							case "banmainscamplaltr": 
								m_conhdngantt1tsfromdt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdngantt1tstodt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdngantt2tsfromdt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdngantt2tstodt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnguid2.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnpkgsltganttrefon.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_date_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_date_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_datetime_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_datetime_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_longtext_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_03.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_04.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_03.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_04.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_05.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtfrmdate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtguidhide.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxttodate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								break;
							// The control list matches banmainscamplattr plus m_conhdnguid2 and
							// m_conhdnlaunrelpckg. This is the only case that renders
							// m_conhdnlaunrelpckg.
							case "banmainscamplamtr": 
								m_conhdnguid2.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnlaunrelpckg.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_date_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_date_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_datetime_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_datetime_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_longtext_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_03.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_04.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_03.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_04.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_05.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conmlslotmlt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtctxt_component.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtfrmdate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtguidhide.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxttodate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								break;
							// This task renders the gantt from/to controls together with
							// m_contxtdtvalue and m_contxtfromtodt, which no other case renders.
							// It renders none of the itk_* controls.
							case "banmainscamplaptr": 
								m_conhdngantt1tsfromdt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdngantt1tstodt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdngantt2tsfromdt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdngantt2tstodt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnguid2.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnpkgsltganttrefon.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtdtvalue.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtfrmdate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtfromtodt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtguidhide.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxttodate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								break;
							case "banmainscamplattr": 
								m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_date_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_date_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_datetime_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_datetime_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_longtext_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_03.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_04.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_03.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_04.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_05.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conmlslotmlt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtctxt_component.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtfrmdate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtguidhide.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxttodate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								break;
							// This task's list shares m_contxthidenrcrds and workUnitMultiline
							// with amplanmntacplansub but leaves out all itk_* controls.
							case "banmainscamplcptr": 
								m_conhdnpkgsltganttrefon.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conmlslotmlt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								workUnitMultiline.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtfrmdate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtguidhide.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxthidenrcrds.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxttodate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								break;
							// Only this case renders the hidden csouinstance, password, projectid,
							// transact and username controls and m_contxtoucodehide.
							case "banmainscamplmntr": 
								m_conhdncsouinstance.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnpassword.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnprojectid.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdntransact.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnusername.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conmlslotmlt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtctxt_component.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtguidhide.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtoucodehide.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								break;
							// This task renders just m_conhdnguid2, the multiline m_conmlslotmlt
							// and m_contxtguidhide.
							case "banmainscamplnttr": 
								m_conhdnguid2.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conmlslotmlt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtguidhide.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								break;
							// This task renders only m_conhdnguid2 and m_contxtguidhide.
							case "banmainscampltatr": 
								m_conhdnguid2.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtguidhide.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								break;
							// This is the only case that combines the gantt from/to controls with
							// workUnitMultiline, m_conmlslotmlt and the full itk_* set.
							case "banmainsccrtpcktr": 
								m_conhdngantt1tsfromdt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdngantt1tstodt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdngantt2tsfromdt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdngantt2tstodt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_date_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_date_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_datetime_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_datetime_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_longtext_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_03.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_numeric_04.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_01.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_02.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_03.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_04.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conitk_text_05.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_conmlslotmlt.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								workUnitMultiline.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtctxt_component.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtfrmdate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxtguidhide.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								m_contxttodate.RenderAsXML(RenderType.Cntrl_RootNode, eleNdScrInfo);
								break;
						}
						break;
					// Any non-empty tab name lands here. The thrown exception is caught below,
					// reported under ILBO0017 and rethrown wrapped.
					default:
						throw new Exception("Invalid TabName");
				}
				// The End hook runs only after every control for the task has rendered, so it sees
				// and can change the finished node.
				if(bActEx == true)
				{
					objActEx.GetTaskData_End(ref sTabName, ref sTaskName, ref nodeScreenInfo);
				}
				// Control extensions receive this instance and the "ci" element, not the outer
				// node, so they add to or read the same element the controls rendered into.
				if(controlExtensionsReady == true)
				{
					controlExtensions.GetTaskData(this, sTabName, sTaskName, eleNdScrInfo);
				}
				// The link handler runs last and also receives the "ci" element, after both the
				// End hook and the control extensions have run.
				if(bLink == true)
				{
					oDlink.GetTaskData(this, sTabName, sTaskName, eleNdScrInfo);
				}
			}
			catch(Exception e)
			{
				// The error hook gets the exception by ref. The message and inner exception used
				// below come from whatever e holds after the hook returns.
				if(bActEx == true)
				{
					objActEx.GetTaskData_ErrHdlr(ref sTabName, ref sTaskName, ref nodeScreenInfo, ref e);
				}
				// The report records both names and the full outer XML of the node at the time of
				// failure, including any partly rendered "ci" element, under message code
				// ILBO0017.
				FillMessageObject("amplanmntacplanent : GetTaskData(sTabName = \"" + sTabName + "\", sTaskName = \"" + sTaskName + "\"" + ",  nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\" )" , "ILBO0017", e.Message);
				// A new Exception with the same message is thrown and the caught one is kept as
				// its inner exception, so callers must check InnerException for the original type.
				throw new Exception(e.Message, e);
			}
   
		}
   
		/// <summary>
		/// Returns the page file for a tab, with the same hook and error pattern as GetTaskData but
		/// no End hook. For example, an empty tab name returns
		/// "amplanmntacplan_amplanmntacplanent.htm", while "main" throws "Invalid TabName".
		/// </summary>
		public string GetDisplayURL(string sTabName)
		{
			
			try
			{
				// The Start hook takes the tab name by ref, so it can change the name the switch
				// below sees.
				if(bActEx == true)
				{
					objActEx.GetDisplayURL_Start(ref sTabName);
				}
				sTabName.ToLower();
				switch(sTabName)
				{
					// The empty tab name is the only one that resolves to a page.
					case "":
						return "amplanmntacplan_amplanmntacplanent.htm";
					default:
						throw new Exception("Invalid TabName");
				}
			}
			catch(Exception e)
			{
				// The error hook may replace e, and the message reported and rethrown below comes
				// from the replacement.
				if(bActEx == true)
				{
					objActEx.GetDisplayURL_ErrHdlr(ref sTabName, ref e);
				}
				// Failures here are reported under message code ILBO0018, which separates them
				// from GetTaskData's ILBO0017. The rethrow below wraps the exception in the same
				// way.
				FillMessageObject("amplanmntacplanent : GetDisplayURL(sTabName = \"" +sTabName + "\")" , "ILBO0018", e.Message);
				throw new Exception(e.Message, e);
			}
		}
		#endregion IILBO Members
	}
}
