/*
 * Runs one screen at runtime: it takes in data items and context values, loads control state from
 * an XML screen description, and runs pre-processing steps that call the session's data broker and
 * two named services. Every public method has the same shape: when bActEx is set, it calls
 * matching hooks on objActEx at the start, at fixed points and in its error path, passing its
 * arguments by ref so a hook can change them before the method uses them. UpdateScreenData routes
 * each XML child to one control field by its n attribute, and sends its focus and scroll
 * attributes through SetContextValue into the shared htContextItems. The context names
 * ICT_PARENTCOMPONENT, ICT_PARENTOU and ICT_LAUNCHINGOU are backed by three controls instead of
 * htContextItems, so GetContextValue and SetContextValue must keep that list identical. A failure
 * is recorded through FillMessageObject with a per-method code and rethrown as a plain Exception
 * that keeps the original as InnerException.
 */
using System;
using System.Web;
using System.Xml;
using Ramco.VW.RT.Web.Core;
using Ramco.VW.RT.Web.Controls;
using Jallanix.Ui.Norvano.Utility;
using Jallanix.Itk.Norvano.Callout;
namespace amplanmntacplan
{
	internal partial class amplanmntacplanent  : IILBO, IContext  
	{

		#region  Meta Data

		/// <summary>
		/// Hands one value to up to three consumers in a fixed order: the objActEx start hook, then
		/// control extensions when controlExtensionsReady is set, then the dynamic link when bLink
		/// is set. All four arguments go to the hook by ref, so the later two calls receive
		/// whatever the hook left in them. The method stores nothing itself.
		/// </summary>
		public  void SetDataItem(string sLinkID , string sDataItemName , long nInstance , string sValue ) 
		{ 
			try
			{
				if(bActEx)
				{
					objActEx.SetDataItem_Start(ref sLinkID , ref sDataItemName , ref nInstance , ref sValue , ref htContextItems );
				} 
				if(controlExtensionsReady)
				{
					controlExtensions.SetCEDataItem(this,"amplanmntacplan","amplanmntacplanent", sLinkID,  sDataItemName,  nInstance,  sValue ); 
				} 
				if(bLink)
				{
					oDlink.SetDynamicLinkDataItem(this,"amplanmntacplan","amplanmntacplanent", sLinkID,  sDataItemName,  nInstance,  sValue ); 
				} 
			}
			catch(Exception e)
			{
				// The message records every argument verbatim under code ILBO0007, so the failing
				// call can be identified from it. The rethrow keeps e as InnerException, but
				// callers no longer see its original exception type.
				FillMessageObject("amplanmntacplanent : SetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\", nInstance = " + nInstance + ", sValue = \"" + sValue + "\")", "ILBO0007", e.Message);
				throw new Exception(e.Message, e);
			}
		}

		/// <summary>
		/// Returns null on every path that does not throw. The hook sees sVariable and the context
		/// items, but nothing it produces becomes the return value.
		/// </summary>
		public  IGlobalVariable GetVariable(string sVariable ) 
		{ 
			try
			{
				if(bActEx)
				{
					objActEx.GetVariable(ref sVariable , ref htContextItems );
				} 

				return null ; 

			}
			catch(Exception e)
			{
				FillMessageObject("amplanmntacplanent : GetVariable(sVariable = \"" + sVariable + "\")", "ILBO0008", e.Message);
				throw new Exception(e.Message, e);
			}
		}

		public  void UpdateScreenData(string sTabName , System.Xml.XmlNode nodeScreenInfo ) 
		{ 
			try
			{
				// The four grids are reset here, before the start hook and before the loop. The
				// hook therefore already sees them with the IDs mlmltacdet, mlslotmlt, mlwumlt and
				// mltwudtls, the same strings the switch below uses to route grid XML to them.
				m_conmlmltacdet.Clear();
				m_conmlslotmlt.Clear();
				workUnitMultiline.Clear();
				workUnitDetailsMultiline.Clear();
				m_conmlmltacdet.SetIdentity("mlmltacdet", ControlType.Grid);
				m_conmlslotmlt.SetIdentity("mlslotmlt", ControlType.Grid);
				workUnitMultiline.SetIdentity("mlwumlt", ControlType.Grid);
				workUnitDetailsMultiline.SetIdentity("mltwudtls", ControlType.Grid);
				if(bActEx)
				{
					// sTabName and nodeScreenInfo pass by ref, so the hook can replace either one
					// before the tab check and the XML walk below use them.
					objActEx.UpdateScreenData_Start(ref sTabName , ref nodeScreenInfo , ref htContextItems );
				} 

				XmlNode childnode;
				XmlNode contnode;
				// Only the empty tab name is accepted. Any other value, including one set by the
				// start hook, throws Invalid TabName; that exception goes through the catch below,
				// so it also reaches the error hook and the ILBO0010 message.
				if(sTabName==string.Empty)
				{
					if(bActEx)
					{
						objActEx.UpdateScreenData_Inside_SelectCase_TabName(ref sTabName , ref nodeScreenInfo , ref htContextItems );
					} 
					// nodeScreenInfo must carry fc, ihsp and ivsp attributes; if one is missing,
					// the indexer yields null and the .Value access throws before any control is
					// updated. None of these names is a control-backed key, so SetContextValue
					// stores them in htContextItems and fires its own hooks.
					SetContextValue("ICT_FOCUSCONTROL", nodeScreenInfo.Attributes["fc"].Value) ; 
					SetContextValue("ICT_ILBOHSP", nodeScreenInfo.Attributes["ihsp"].Value) ; 
					SetContextValue("ICT_ILBOVSP", nodeScreenInfo.Attributes["ivsp"].Value) ; 
				}
				else
				{
					throw new Exception("Invalid TabName");
				}

				// Controls are read only from the first child of nodeScreenInfo, so that child
				// must be the container element. For example, <s fc="a" ihsp="0" ivsp="0"><c><x
				// n="chkmel"/><x n="mlslotmlt"/></c></s> updates m_conchkmel and then
				// m_conmlslotmlt, in document order; any later children of s are ignored.
				contnode = nodeScreenInfo.ChildNodes[0];
				for(int i=0; i<contnode.ChildNodes.Count; i++)
				{
					childnode = contnode.ChildNodes[i];
					// Each child needs an n attribute, or the .Value access throws. A name that
					// appears twice is applied twice, each time with its own node, in document
					// order.
					switch(childnode.Attributes["n"].Value)
					{
						case "chkallall":
							m_conchkallall.UpdateControlData(childnode);
							break;
						case "chkdefmaintitem":
							m_conchkdefmaintitem.UpdateControlData(childnode);
							break;
						case "chkflgtschedule":
							m_conchkflgtschedule.UpdateControlData(childnode);
							break;
						case "chkmel":
							m_conchkmel.UpdateControlData(childnode);
							break;
						case "cmbaddsrchon2":
							m_concmbaddsrchon2.UpdateControlData(childnode);
							break;
						case "cmbcmbhdnwccode":
							// Several IDs map to fields whose names look unrelated:
							// cmbcmbhdnwccode to hiddenWorkCenterCombo, hdnhdntxtflag to
							// hiddenTextFlagEdit, hidhbwc to hiddenWorkCenterEdit, mlwumlt to
							// workUnitMultiline and mltwudtls to workUnitDetailsMultiline. Search
							// by the ID string when changing one of them.
							hiddenWorkCenterCombo.UpdateControlData(childnode);
							break;
						case "cmbcmbhidepackagetype":
							m_concmbcmbhidepackagetype.UpdateControlData(childnode);
							break;
						case "cmbdispopt1":
							m_concmbdispopt1.UpdateControlData(childnode);
							break;
						case "cmbmaintitem":
							m_concmbmaintitem.UpdateControlData(childnode);
							break;
						case "cmbplnele":
							m_concmbplnele.UpdateControlData(childnode);
							break;
						case "cmbplnstatus":
							m_concmbplnstatus.UpdateControlData(childnode);
							break;
						case "cmbprt":
							m_concmbprt.UpdateControlData(childnode);
							break;
						case "cmbremday":
							m_concmbremday.UpdateControlData(childnode);
							break;
						case "cmbwccode1":
							m_concmbwccode1.UpdateControlData(childnode);
							break;
						case "cmbwccode3":
							m_concmbwccode3.UpdateControlData(childnode);
							break;
						case "dspaddsrchon2vl":
							m_condspaddsrchon2vl.UpdateControlData(childnode);
							break;
						case "hdncsouinstance":
							m_conhdncsouinstance.UpdateControlData(childnode);
							break;
						case "hdndtformathide":
							m_conhdndtformathide.UpdateControlData(childnode);
							break;
						case "hdngantt1acregno":
							m_conhdngantt1acregno.UpdateControlData(childnode);
							break;
						case "hdngantt1taskno":
							m_conhdngantt1taskno.UpdateControlData(childnode);
							break;
						case "hdngantt1tsfromdt":
							m_conhdngantt1tsfromdt.UpdateControlData(childnode);
							break;
						case "hdngantt1tstodt":
							m_conhdngantt1tstodt.UpdateControlData(childnode);
							break;
						case "hdngantt2tsfromdt":
							m_conhdngantt2tsfromdt.UpdateControlData(childnode);
							break;
						case "hdngantt2tstodt":
							m_conhdngantt2tstodt.UpdateControlData(childnode);
							break;
						case "hdngplineno1":
							m_conhdngplineno1.UpdateControlData(childnode);
							break;
						case "hdngplineno2":
							m_conhdngplineno2.UpdateControlData(childnode);
							break;
						case "hdngplineno3":
							m_conhdngplineno3.UpdateControlData(childnode);
							break;
						case "hdngplineno4":
							m_conhdngplineno4.UpdateControlData(childnode);
							break;
						case "hdngpnumber":
							m_conhdngpnumber.UpdateControlData(childnode);
							break;
						case "hdnguid2":
							m_conhdnguid2.UpdateControlData(childnode);
							break;
						case "hdnhdnexecdoctype":
							m_conhdnhdnexecdoctype.UpdateControlData(childnode);
							break;
						case "hdnhdngantt4wcno":
							m_conhdnhdngantt4wcno.UpdateControlData(childnode);
							break;
						case "hdnhdnrt_stcontrol":
							m_conhdnhdnrt_stcontrol.UpdateControlData(childnode);
							break;
						case "hdnhdntxtflag":
							hiddenTextFlagEdit.UpdateControlData(childnode);
							break;
						case "hdnlaunrelpckg":
							m_conhdnlaunrelpckg.UpdateControlData(childnode);
							break;
						case "hdnlinenumber":
							m_conhdnlinenumber.UpdateControlData(childnode);
							break;
						case "hdnmaintobject":
							m_conhdnmaintobject.UpdateControlData(childnode);
							break;
						case "hdnpackagenumber":
							m_conhdnpackagenumber.UpdateControlData(childnode);
							break;
						case "hdnpackgno":
							m_conhdnpackgno.UpdateControlData(childnode);
							break;
						case "hdnpackgtype":
							m_conhdnpackgtype.UpdateControlData(childnode);
							break;
						case "hdnpartnohide":
							m_conhdnpartnohide.UpdateControlData(childnode);
							break;
						case "hdnpassword":
							m_conhdnpassword.UpdateControlData(childnode);
							break;
						case "hdnpkgsltganttrefon":
							m_conhdnpkgsltganttrefon.UpdateControlData(childnode);
							break;
						case "hdnprojectid":
							m_conhdnprojectid.UpdateControlData(childnode);
							break;
						case "hdnserialnohide":
							m_conhdnserialnohide.UpdateControlData(childnode);
							break;
						case "hdnslotnumber":
							m_conhdnslotnumber.UpdateControlData(childnode);
							break;
						case "hdnsrccompcode":
							m_conhdnsrccompcode.UpdateControlData(childnode);
							break;
						case "hdntaskno1":
							m_conhdntaskno1.UpdateControlData(childnode);
							break;
						case "hdntransact":
							m_conhdntransact.UpdateControlData(childnode);
							break;
						case "hdntxtguidhide":
							m_conhdntxtguidhide.UpdateControlData(childnode);
							break;
						case "hdntxthideallpackagetype":
							m_conhdntxthideallpackagetype.UpdateControlData(childnode);
							break;
						case "hdntxthidepackageno":
							m_conhdntxthidepackageno.UpdateControlData(childnode);
							break;
						case "hdntxthidepackagetype":
							m_conhdntxthidepackagetype.UpdateControlData(childnode);
							break;
						case "hdnusername":
							m_conhdnusername.UpdateControlData(childnode);
							break;
						case "hdnwc_slot_flag":
							m_conhdnwc_slot_flag.UpdateControlData(childnode);
							break;
						case "hdnwc_slot_sp_flag":
							m_conhdnwc_slot_sp_flag.UpdateControlData(childnode);
							break;
						case "hdnworkcenterno":
							m_conhdnworkcenterno.UpdateControlData(childnode);
							break;
						case "hidhbacno":
							m_conhidhbacno.UpdateControlData(childnode);
							break;
						case "hidhbchngdet":
							m_conhidhbchngdet.UpdateControlData(childnode);
							break;
						case "hidhbwc":
							hiddenWorkCenterEdit.UpdateControlData(childnode);
							break;
						case "itk_date_01":
							m_conitk_date_01.UpdateControlData(childnode);
							break;
						case "itk_date_02":
							m_conitk_date_02.UpdateControlData(childnode);
							break;
						case "itk_datetime_01":
							m_conitk_datetime_01.UpdateControlData(childnode);
							break;
						case "itk_datetime_02":
							m_conitk_datetime_02.UpdateControlData(childnode);
							break;
						case "itk_longtext_01":
							m_conitk_longtext_01.UpdateControlData(childnode);
							break;
						case "itk_numeric_01":
							m_conitk_numeric_01.UpdateControlData(childnode);
							break;
						case "itk_numeric_02":
							m_conitk_numeric_02.UpdateControlData(childnode);
							break;
						case "itk_numeric_03":
							m_conitk_numeric_03.UpdateControlData(childnode);
							break;
						case "itk_numeric_04":
							m_conitk_numeric_04.UpdateControlData(childnode);
							break;
						case "itk_select_link":
							m_conitk_select_link.UpdateControlData(childnode);
							break;
						case "itk_text_01":
							m_conitk_text_01.UpdateControlData(childnode);
							break;
						case "itk_text_02":
							m_conitk_text_02.UpdateControlData(childnode);
							break;
						case "itk_text_03":
							m_conitk_text_03.UpdateControlData(childnode);
							break;
						case "itk_text_04":
							m_conitk_text_04.UpdateControlData(childnode);
							break;
						case "itk_text_05":
							m_conitk_text_05.UpdateControlData(childnode);
							break;
						case "mlmltacdet":
							m_conmlmltacdet.UpdateControlData(childnode);
							break;
						case "mlslotmlt":
							m_conmlslotmlt.UpdateControlData(childnode);
							break;
						case "mltwudtls":
							workUnitDetailsMultiline.UpdateControlData(childnode);
							break;
						case "mlwumlt":
							workUnitMultiline.UpdateControlData(childnode);
							break;
						case "txtaddsrchval":
							m_contxtaddsrchval.UpdateControlData(childnode);
							break;
						case "txtctxt_component":
							m_contxtctxt_component.UpdateControlData(childnode);
							break;
						case "txtdeftype1":
							m_contxtdeftype1.UpdateControlData(childnode);
							break;
						case "txtdtformat":
							m_contxtdtformat.UpdateControlData(childnode);
							break;
						case "txtdtformatint":
							m_contxtdtformatint.UpdateControlData(childnode);
							break;
						case "txtdtvalue":
							m_contxtdtvalue.UpdateControlData(childnode);
							break;
						case "txtfrmdate":
							m_contxtfrmdate.UpdateControlData(childnode);
							break;
						case "txtfromtodt":
							m_contxtfromtodt.UpdateControlData(childnode);
							break;
						case "txtguidhide":
							m_contxtguidhide.UpdateControlData(childnode);
							break;
						case "txthideacseqno":
							m_contxthideacseqno.UpdateControlData(childnode);
							break;
						case "txthidecaptionplannindtls":
							m_contxthidecaptionplannindtls.UpdateControlData(childnode);
							break;
						case "txthidecaptionplansummarydtls":
							m_contxthidecaptionplansummarydtls.UpdateControlData(childnode);
							break;
						case "txthidecaptionwudtls":
							m_contxthidecaptionwudtls.UpdateControlData(childnode);
							break;
						case "txthidenrcrds":
							m_contxthidenrcrds.UpdateControlData(childnode);
							break;
						case "txtmaintitem":
							m_contxtmaintitem.UpdateControlData(childnode);
							break;
						case "txtoucodehide":
							m_contxtoucodehide.UpdateControlData(childnode);
							break;
						case "txtplandetails":
							m_contxtplandetails.UpdateControlData(childnode);
							break;
						case "txtprt":
							m_contxtprt.UpdateControlData(childnode);
							break;
						case "txtremday":
							m_contxtremday.UpdateControlData(childnode);
							break;
						case "txttimeformat":
							m_contxttimeformat.UpdateControlData(childnode);
							break;
						case "txttimeformatint":
							m_contxttimeformatint.UpdateControlData(childnode);
							break;
						case "txttodate":
							m_contxttodate.UpdateControlData(childnode);
							break;
						case  "plfrt_glv_ctrlpublish":
							plfrt_glv_ctrlpublish.UpdateControlData(childnode);
							break;
						// An unknown n stops the walk at that child. Controls earlier in the list
						// keep their new data, later ones are skipped, and UpdateScreenData_End is
						// not called. Any control added to the screen XML therefore needs its own
						// case here.
						default:
							throw new Exception("Invalid ControlID");

					}
				}
				// Reached only when every child matched a case.
				if(bActEx)
				{
					objActEx.UpdateScreenData_End(ref sTabName , ref nodeScreenInfo , ref htContextItems );
				} 
			}
			catch(Exception e)
			{
				if(bActEx)
				{
					objActEx.UpdateScreenData_ErrHdlr(ref sTabName , ref nodeScreenInfo , ref htContextItems , ref e );
				}
				// Reports under ILBO0010 after the error hook has received the exception by ref.
				// The message includes the full OuterXml of the screen node, so it grows with the
				// screen data.
				FillMessageObject("amplanmntacplanent : UpdateScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo =\"" + nodeScreenInfo.OuterXml + "\")", "ILBO0010", e.Message);
				throw new Exception(e.Message, e);
			}
		}

		/// <summary>
		/// Clears ctrlState when it exists, then asks the session's data broker to transfer data In
		/// for this screen. It returns true on every path that does not throw, and only the hooks
		/// can make it throw, because failures in the broker step are absorbed.
		/// </summary>
		public  bool PreProcess1() 
		{ 
			try
			{
				if(ctrlState!=null)
				{
					ctrlState.Clear();
				}
				if(bActEx)
				{
					objActEx.PreProcess1_Start(ref htContextItems );
				} 
				// Any failure in the broker step is ignored and processing continues to the end
				// hook. This covers a missing HttpContext.Current, a missing or wrongly typed
				// SessionManager entry in the session, or an exception from Transfer.
				try
				{
					IDataBroker db;
					ISessionManager objSessionManager = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
					 db = objSessionManager.GetDataBroker();
					db.Transfer(TransferDirection.In,"amplanmntacplan","amplanmntacplanent");

				} 
				catch(Exception)
				{
				} 

				if(bActEx)
				{
					objActEx.PreProcess1_End(ref htContextItems );
				} 
				return true;
			}
			catch(Exception e)
			{
				if(bActEx)
				{
					objActEx.PreProcess1_ErrHdlr(ref htContextItems , ref e );
				}
				FillMessageObject("amplanmntacplanent : PreProcess1()", "ILBO0011", e.Message);
				throw new Exception(e.Message, e);
			}
		}

		/// <summary>
		/// Runs the ampl_sumplan_ser_ini service and returns its result. The after-service and end
		/// hooks run whether the service returned true or false, and neither can change the
		/// returned value because bRetVal is not passed to them.
		/// </summary>
		public  bool PreProcess2() 
		{ 
			bool bRetVal = false;
			try
			{
				if(bActEx)
				{
					objActEx.PreProcess2_Start(ref htContextItems );
				} 
				

				bRetVal=ExecuteService("ampl_sumplan_ser_ini"); 
				if(bActEx)
				{
					objActEx.PreProcess2_After_ExecuteService(ref htContextItems );
				} 

				if(bActEx)
				{
					objActEx.PreProcess2_End(ref htContextItems );
				} 
				return bRetVal;
			}
			catch(Exception e)
			{
				if(bActEx)
				{
					objActEx.PreProcess2_ErrHdlr(ref htContextItems , ref e );
				}
				FillMessageObject("amplanmntacplanent : PreProcess2()", "ILBO0012", e.Message);
				throw new Exception(e.Message, e);
			}
		}

		/// <summary>
		/// Runs ampl_sumplan_ser_fet and returns its result. Unlike PreProcess2, it calls only the
		/// start and after-service hooks.
		/// </summary>
		public  bool PreProcess3() 
		{ 
			bool bRetVal = false;
			try
			{
				if(bActEx)
				{
					objActEx.PreProcess3_Start(ref htContextItems );
				} 

				bRetVal=ExecuteService("ampl_sumplan_ser_fet"); 
				if(bActEx)
				{
					objActEx.PreProcess3_After_ExecuteService(ref htContextItems );
				} 

				return bRetVal;
			}
			catch(Exception e)
			{
				if(bActEx)
				{
					objActEx.PreProcess3_ErrHdlr(ref htContextItems , ref e );
				}
				FillMessageObject("amplanmntacplanent : PreProcess3()", "ILBO0013", e.Message);
				throw new Exception(e.Message, e);
			}
		}

		/// <summary>
		/// The three control-backed names read the current value of their control. Any other name
		/// is looked up in htContextItems, where SetContextValue and UpdateScreenData store
		/// everything else. For example, after UpdateScreenData,
		/// GetContextValue("ICT_FOCUSCONTROL") returns the fc attribute it stored.
		/// </summary>
		public  object GetContextValue(string sContextName ) 
		{ 
			try
			{
				if(bActEx)
				{
					objActEx.GetContextValue_Start(ref sContextName , ref htContextItems );
				} 
				switch(sContextName)
				{
					case "ICT_PARENTCOMPONENT":
						return m_conrvwrt_cctxt_component.GetControlValue("rvwrt_cctxt_component") ; 
					case "ICT_PARENTOU":
						return m_conrvwrt_cctxt_ou.GetControlValue("rvwrt_cctxt_ou") ; 
					case "ICT_LAUNCHINGOU":
						return m_conrvwrt_lctxt_ou.GetControlValue("rvwrt_lctxt_ou") ; 
					default:
						return htContextItems[sContextName] ; 
				}
			} 
			catch(Exception e )
			{
				if(bActEx)
				{
					objActEx.GetContextValue_ErrHdlr(ref sContextName , ref htContextItems , ref e );
				}
				FillMessageObject("amplanmntacplanent : GetContextValue(sContextName = \"" + sContextName + "\")", "ILBO0014", e.Message);
				throw new Exception(e.Message, e);
			} 
		} 

		/// <summary>
		/// Mirrors GetContextValue: the three control-backed names write to their controls, and any
		/// other name goes into htContextItems, replacing an earlier value under that name. For the
		/// three control names the value is cast to string, so a non-string object throws
		/// InvalidCastException and is reported under ILBO0015, while null passes the cast.
		/// </summary>
		public  void SetContextValue(string sContextName , object sContextValue ) 
		{ 
			try
			{
				if(bActEx)
				{
					objActEx.SetContextValue_Start(ref sContextName , ref sContextValue , ref htContextItems );
				} 
				switch(sContextName)
				{
					case "ICT_PARENTCOMPONENT":
						m_conrvwrt_cctxt_component.SetControlValue ("rvwrt_cctxt_component",(string)sContextValue) ; 
						break;
					case "ICT_PARENTOU":
						m_conrvwrt_cctxt_ou.SetControlValue ("rvwrt_cctxt_ou",(string)sContextValue) ; 
						break;
					case "ICT_LAUNCHINGOU":
						m_conrvwrt_lctxt_ou.SetControlValue ("rvwrt_lctxt_ou",(string)sContextValue) ; 
						break;
					default:
						htContextItems[sContextName] = sContextValue  ; 
						break;
				}
				// The end hook runs only after the value has been stored, so it sees the new entry
				// or control value.
				if(bActEx)
				{
					objActEx.SetContextValue_End(ref sContextName , ref sContextValue , ref htContextItems );
				} 
			} 
			catch(Exception e)
			{
				if(bActEx)
				{
					objActEx.SetContextValue_ErrHdlr(ref sContextName , ref sContextValue , ref htContextItems , ref e );
				}
				FillMessageObject("amplanmntacplanent : SetContextValue(sContextName = \"" + sContextName + "\", sContextValue = " + sContextValue + ")", "ILBO0015", e.Message);
				throw new Exception(e.Message, e);
			} 
		} 
		#endregion  

	} 

} 
