/*
 * Backs one screen of a web activity: it owns a fixed set of edit, combo and multiline controls,
 * loads posted screen XML into them, runs one of three named services that bind control values to
 * service segments, and renders the controls back as XML. The constructor reads an application
 * callout flag string and may load an extension object whose hooks run at the start, end and error
 * points of most methods. Context values live in a Hashtable, except three parent and launching
 * keys, which are kept in hidden controls. Session objects come from the current HTTP session's
 * SessionManager entry, and errors go to its message object before being rethrown wrapped.
 */
#region assemblies
using System;
using System.Collections;
using System.Web;
using System.Xml;
using Ramco.VW.RT.Web.Core;
using Ramco.VW.RT.Web.Controls;
#endregion

#region namespaces
namespace amplanmntacplan
{
	[Serializable]
	partial class amplanmntacplnaddtsk : IILBO , IContext
	{
		/// <summary>
		/// Set only when the first callout flag character is y and the extension instance was
		/// created. Every objActEx call is guarded by this flag, and a failed creation turns it
		/// back to false so no hook is attempted.
		/// </summary>
		private bool bActEx = false;
		/// <summary>
		/// Set from the second callout flag character and read only by GetScreenData, which then
		/// appends a callout element with enabled set to True.
		/// </summary>
		private bool bClientEx = false;
		/// <summary>
		/// Extension instance created by reflection in the constructor. Most hooks receive
		/// htContextItems by reference, so the extension can read and change this screen's context.
		/// </summary>
		private Jallanix.Ramco.WebCallout.Interface.IIlboCallOut objActEx = null;
		/// <summary>
		/// Screen-level context store used by GetContextValue and SetContextValue for every key
		/// except ICT_PARENTOU, ICT_PARENTCOMPONENT and ICT_LAUNCHINGOU. A missing key reads back
		/// as null.
		/// </summary>
		private Hashtable htContextItems = new Hashtable();
		/// <summary>
		/// Used once in the constructor to read the callout flags, and disposed straight after.
		/// </summary>
		private Jallanix.Itk.Norvano.Callout.ApplicationCallOut oAppCallOut=null;
		/// <summary>
		/// Created inside the constructor's try block. PreProcess1 clears it and Clear sets it to
		/// null. GetScreenData, GetTaskData and ExecuteService call it without a null check, so
		/// those must run before Clear.
		/// </summary>
		private Jallanix.Ui.Norvano.Utility.ControlState ctrlState=null;
		//NAME CONTROLS
		private Edit m_conrvwrt_cctxt_component;
		private Edit m_conrvwrt_cctxt_ou;
		private Edit m_conrvwrt_lctxt_ou;
		private Combo m_concmbdoccategory;
		private Combo m_concmbexeccategory1;
		private Combo m_concmbexecwc;
		private Combo m_concmbprimwccode1;
		private Combo m_concmbpriority1;
		private Combo m_concmbuserstatus;
		private Combo m_concmbusersts;
		private Edit m_condspacregno;
		private Edit m_condsppckgno;
		private Edit m_condsppckgtype;
		private Edit m_condspschenddt;
		private Edit m_condspschstdt;
		private Edit m_condspstatus1;
		private Edit m_conhdnguid;
		private Edit m_conhdnguidhide;
		private Edit m_conhdnhdnexecdoctype;
		private Edit m_conhdnhdnrt_stcontrol;
		private Edit m_conhdnoucodehide;
		private Edit m_conhdnprj_hdn_ctrl;
		private Edit m_conhdnsrccompcode;
		private Edit m_conhdntxtdtformat;
		private Edit m_conhdntxtdtformatinthide;
		private Edit m_conhdntxttimestamp;
		private Edit m_conitk_date_01;
		private Edit m_conitk_date_02;
		private Edit m_conitk_datetime_01;
		private Edit m_conitk_datetime_02;
		private Edit m_conitk_longtext_01;
		private Edit m_conitk_numeric_01;
		private Edit m_conitk_numeric_02;
		private Edit m_conitk_numeric_03;
		private Edit m_conitk_numeric_04;
		/// <summary>
		/// Filled in GetScreenData from the dynamic link task list. Keys go into its hidden view
		/// itk_select_link_hv and the matching values into its visible view itk_select_link.
		/// </summary>
		private Combo m_conitk_select_link;
		private Edit m_conitk_text_01;
		private Edit m_conitk_text_02;
		private Edit m_conitk_text_03;
		private Edit m_conitk_text_04;
		private Edit m_conitk_text_05;
		/// <summary>
		/// Grid whose columns are views named by number, from 1 to 36 without 5 and 23, plus
		/// modeflag. ExecuteService binds service fields to these column names, so renaming a view
		/// here must be matched in those bindings.
		/// </summary>
		private Multiline m_conmlmlttskdet;
		private Edit m_contxtcapexprono;
		private Edit m_contxtcustomerno;
		private Edit m_contxtflightno;
		/// <summary>
		/// Has an identity and takes part in reset, lookup and posted updates, but gets no view and
		/// is not rendered by GetScreenData or GetTaskData.
		/// </summary>
		private Edit plfrt_glv_ctrlpublish;

		#region User-defined classes/variables
		/// <summary>
		/// Control extensions: bCE holds the result of loading the extension table. When it is
		/// true, GetDataItem and GetDataItemInstances answer from it without consulting the dynamic
		/// link.
		/// </summary>
		private Jallanix.Ui.Norvano.Utility.ControlExtensions oCE = null; private bool bCE = false; 
		#endregion
		/// <summary>
		/// Dynamic link support: bLink holds the load result. oDlink also supplies the task list
		/// and task data in GetScreenData and is released by Clear.
		/// </summary>
		private Jallanix.Ui.Norvano.Utility.DynamicLink oDlink = null; private bool bLink = false; 

		#region Constructor
		/// <summary>
		/// Order matters here. The link and extension tables load first, then the callout flags and
		/// extension instance. Constructor_Start runs while every control field is still null. Only
		/// then are controls created, views added, context set and identities assigned, with each
		/// stage followed by its hook.
		/// </summary>
		public amplanmntacplnaddtsk()
		{
			// constructor_start
			oDlink = new Jallanix.Ui.Norvano.Utility.DynamicLink();
			// InitializeLinkData's result alone decides whether the data-item and task-data
			// methods consult the dynamic link.
			bLink = oDlink.InitializeLinkData("BasAMPlan", "amplanmntacplan", "amplanmntacplnaddtsk");
			
			// The extension table is loaded with an empty fourth argument, and its boolean result
			// becomes bCE.
			oCE = new Jallanix.Ui.Norvano.Utility.ControlExtensions(); bCE = oCE.InitializeCETable("BasAMPlan", "amplanmntacplan", "amplanmntacplnaddtsk", string.Empty); 
			
			string sResult = string.Empty;
			oAppCallOut=new Jallanix.Itk.Norvano.Callout.ApplicationCallOut();
			// The returned string is read as two flag characters: position 0 enables the
			// server-side extension and position 1 the client callout.
			sResult = oAppCallOut.GetApplicationCallOut ("BasAMPlan", "amplanmntacplan", string.Empty,"amplanmntacplnaddtsk",0,null);
			// A null or empty result leaves both flags false, so the screen runs with no extension
			// and no client callout.
			if(!string.IsNullOrEmpty(sResult))
			{
				// The comparison ignores case. For a result of Yn, the extension is attempted and,
				// since the second character is n, bClientEx stays false.
				if(string.Compare(sResult.Substring(0,1),"y",true)==0)
				{
					bActEx=true; 
					// Creates the type amplanmntacplan_.amplanmntacplnaddtsk from the assembly
					// named amplanmntacplan_ and casts it to the callout interface. A load or cast
					// failure resets bActEx, so later hooks are skipped rather than called on a
					// missing object.
					try{objActEx = (Jallanix.Ramco.WebCallout.Interface.IIlboCallOut)(Activator.CreateInstance("amplanmntacplan_",  "amplanmntacplan_" + "." + "amplanmntacplnaddtsk")).Unwrap();} 
					catch(Exception){bActEx=false;}
				}
				if(string.Compare(sResult.Substring(1,1),"y",true)==0)
				{bClientEx=true;}
			}
			// The callout reader is no longer needed once the flags are stored.
			oAppCallOut.Dispose();
            
			// This hook sees only the context Hashtable. It is still empty apart from anything the
			// extension itself adds, and no control exists yet.
			if(bActEx){objActEx.Constructor_Start(ref htContextItems);}
			
			// Every control object must exist before AddViewInfo, InitializeControls and the
			// Constructor_After hooks run, since those call into them.
			m_conrvwrt_cctxt_component = new Edit();
			m_conrvwrt_cctxt_ou = new Edit();
			m_conrvwrt_lctxt_ou = new Edit();
			m_concmbdoccategory = new Combo();
			m_concmbexeccategory1 = new Combo();
			m_concmbexecwc = new Combo();
			m_concmbprimwccode1 = new Combo();
			m_concmbpriority1 = new Combo();
			m_concmbuserstatus = new Combo();
			m_concmbusersts = new Combo();
			m_condspacregno = new Edit();
			m_condsppckgno = new Edit();
			m_condsppckgtype = new Edit();
			m_condspschenddt = new Edit();
			m_condspschstdt = new Edit();
			m_condspstatus1 = new Edit();
			m_conhdnguid = new Edit();
			m_conhdnguidhide = new Edit();
			m_conhdnhdnexecdoctype = new Edit();
			m_conhdnhdnrt_stcontrol = new Edit();
			m_conhdnoucodehide = new Edit();
			m_conhdnprj_hdn_ctrl = new Edit();
			m_conhdnsrccompcode = new Edit();
			m_conhdntxtdtformat = new Edit();
			m_conhdntxtdtformatinthide = new Edit();
			m_conhdntxttimestamp = new Edit();
			m_conitk_date_01 = new Edit();
			m_conitk_date_02 = new Edit();
			m_conitk_datetime_01 = new Edit();
			m_conitk_datetime_02 = new Edit();
			m_conitk_longtext_01 = new Edit();
			m_conitk_numeric_01 = new Edit();
			m_conitk_numeric_02 = new Edit();
			m_conitk_numeric_03 = new Edit();
			m_conitk_numeric_04 = new Edit();
			m_conitk_select_link = new Combo();
			m_conitk_text_01 = new Edit();
			m_conitk_text_02 = new Edit();
			m_conitk_text_03 = new Edit();
			m_conitk_text_04 = new Edit();
			m_conitk_text_05 = new Edit();
			m_conmlmlttskdet = new Multiline();
			m_contxtcapexprono = new Edit();
			m_contxtcustomerno = new Edit();
			m_contxtflightno = new Edit();
			plfrt_glv_ctrlpublish = new Edit();

            // Failures from this block are rethrown as a new Exception with the same message and
            // the original as inner exception. AddViewInfo and InitializeControls report their own
            // errors to the message object before that.
            try
            {
				// Control state is created before any service can run, because ExecuteService,
				// GetScreenData and GetTaskData all use it.
				ctrlState = new Jallanix.Ui.Norvano.Utility.ControlState();
				
				// Views are added before identities are set and before the six ICT context values
				// below are stored.
				AddViewInfo();
				
                if(bActEx){objActEx.Constructor_After_AddViewInfo(ref htContextItems);}
			
				// These keys go through SetContextValue, so each write also fires the
				// SetContextValue_Start and SetContextValue_End hooks and lands in htContextItems.
				SetContextValue("ICT_COMPONENTNAME",  "BasAMPlan"); 
				SetContextValue("ICT_COMPONENTDESCRIPTION",  "Aircraft Maintenance Planning"); 
				SetContextValue("ICT_ACTIVITYNAME",  "amplanmntacplan"); 
				SetContextValue("ICT_ACTIVITYDESCRIPTION",  "Plan Aircraft Maintenance"); 
				SetContextValue("ICT_ILBOCODE",  "amplanmntacplnaddtsk"); 
				SetContextValue("ICT_ILBODESCRIPTION",  "Edit Package / Task Information"); 

				// Identities are assigned last. ResetControls repeats this same step after
				// clearing values.
				InitializeControls();
                if(bActEx){objActEx.Constructor_After_InitializeControls(ref htContextItems);}

				// The final hook runs only after identities were assigned and every earlier
				// constructor hook returned.
				if(bActEx){objActEx.Constructor_End(ref htContextItems);}
			}catch (Exception Ex){throw new Exception(Ex.Message,Ex);}
			// constructor_end
		}
		#endregion

		#region ClearAllReferences
		/// <summary>
		/// Releases the control state and dynamic link objects but leaves oCE, the extension and
		/// every control in place. Afterwards oDlink is null, so the task-list block in
		/// GetScreenData is skipped.
		/// </summary>
		public void Clear()
		{
			if (ctrlState != null) { ctrlState.Clear(); ctrlState = null; }
			if(oDlink!=null){oDlink.Clear();oDlink=null;}
		}
		#endregion

		#region Initialize Controls
		/// <summary>
		/// Gives each control its page identifier and control type: display fields get DisplayOnly,
		/// itk_longtext_01 and itk_text_01 get TextArea, and the grid gets Multiline. Runs from the
		/// constructor and again from ResetControls. On error it calls the error hook, reports
		/// ILBO0001 and rethrows.
		/// </summary>
		private void InitializeControls()
		{
			if(bActEx){objActEx.InitializeControls_Start(ref htContextItems);}
			try{
				// The identifier strings must match the names used by GetControl, UpdateScreenData
				// and the service bindings, since the same lowercase names appear in each.
				plfrt_glv_ctrlpublish.SetIdentity("plfrt_glv_ctrlpublish", ControlType.Edit);
				m_concmbdoccategory.SetIdentity("cmbdoccategory", ControlType.Combo);
				m_concmbexeccategory1.SetIdentity("cmbexeccategory1", ControlType.Combo);
				m_concmbexecwc.SetIdentity("cmbexecwc", ControlType.Combo);
				m_concmbprimwccode1.SetIdentity("cmbprimwccode1", ControlType.Combo);
				m_concmbpriority1.SetIdentity("cmbpriority1", ControlType.Combo);
				m_concmbuserstatus.SetIdentity("cmbuserstatus", ControlType.Combo);
				m_concmbusersts.SetIdentity("cmbusersts", ControlType.Combo);
				m_condspacregno.SetIdentity("dspacregno", ControlType.DisplayOnly);
				m_condsppckgno.SetIdentity("dsppckgno", ControlType.DisplayOnly);
				m_condsppckgtype.SetIdentity("dsppckgtype", ControlType.DisplayOnly);
				m_condspschenddt.SetIdentity("dspschenddt", ControlType.DisplayOnly);
				m_condspschstdt.SetIdentity("dspschstdt", ControlType.DisplayOnly);
				m_condspstatus1.SetIdentity("dspstatus1", ControlType.DisplayOnly);
				m_conhdnguid.SetIdentity("hdnguid", ControlType.Edit);
				m_conhdnguidhide.SetIdentity("hdnguidhide", ControlType.Edit);
				m_conhdnhdnexecdoctype.SetIdentity("hdnhdnexecdoctype", ControlType.Edit);
				m_conhdnhdnrt_stcontrol.SetIdentity("hdnhdnrt_stcontrol", ControlType.Edit);
				m_conhdnoucodehide.SetIdentity("hdnoucodehide", ControlType.Edit);
				m_conhdnprj_hdn_ctrl.SetIdentity("hdnprj_hdn_ctrl", ControlType.Edit);
				m_conhdnsrccompcode.SetIdentity("hdnsrccompcode", ControlType.Edit);
				m_conhdntxtdtformat.SetIdentity("hdntxtdtformat", ControlType.Edit);
				m_conhdntxtdtformatinthide.SetIdentity("hdntxtdtformatinthide", ControlType.Edit);
				m_conhdntxttimestamp.SetIdentity("hdntxttimestamp", ControlType.Edit);
				m_conitk_date_01.SetIdentity("itk_date_01", ControlType.Edit);
				m_conitk_date_02.SetIdentity("itk_date_02", ControlType.Edit);
				m_conitk_datetime_01.SetIdentity("itk_datetime_01", ControlType.Edit);
				m_conitk_datetime_02.SetIdentity("itk_datetime_02", ControlType.Edit);
				m_conitk_longtext_01.SetIdentity("itk_longtext_01", ControlType.TextArea);
				m_conitk_numeric_01.SetIdentity("itk_numeric_01", ControlType.Edit);
				m_conitk_numeric_02.SetIdentity("itk_numeric_02", ControlType.Edit);
				m_conitk_numeric_03.SetIdentity("itk_numeric_03", ControlType.Edit);
				m_conitk_numeric_04.SetIdentity("itk_numeric_04", ControlType.Edit);
				m_conitk_select_link.SetIdentity("itk_select_link", ControlType.Combo);
				m_conitk_text_01.SetIdentity("itk_text_01", ControlType.TextArea);
				m_conitk_text_02.SetIdentity("itk_text_02", ControlType.Edit);
				m_conitk_text_03.SetIdentity("itk_text_03", ControlType.Edit);
				m_conitk_text_04.SetIdentity("itk_text_04", ControlType.Edit);
				m_conitk_text_05.SetIdentity("itk_text_05", ControlType.Edit);
				m_conmlmlttskdet.SetIdentity("mlmlttskdet", ControlType.Multiline);
				m_contxtcapexprono.SetIdentity("txtcapexprono", ControlType.Edit);
				m_contxtcustomerno.SetIdentity("txtcustomerno", ControlType.Edit);
				m_contxtflightno.SetIdentity("txtflightno", ControlType.Edit);
				// The end hook runs only when every SetIdentity call succeeded.
				if(bActEx){objActEx.InitializeControls_End(ref htContextItems);}
			}
			catch(Exception Ex){if(bActEx){objActEx.InitializeControls_ErrHdlr(ref htContextItems,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : InitializeControls()","ILBO0001",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region AddViewInfo
		/// <summary>
		/// Registers the views each control exposes, each with a data type of char, date or
		/// numeric; numeric views take a precision read from the session context. The second
		/// argument is false only for hcwopriorityhide, itk_select_link_hv, modeflag and the three
		/// rvwrt views. No extension hook is called here.
		/// </summary>
		private void AddViewInfo()
		{
			try
			{
				// Needs a live HTTP session holding the SessionManager entry. Without it the next
				// call throws, and the error is reported as ILBO0003.
				ISessionManager oSessionManager = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
				IContext oContext = oSessionManager.GetContextObject();

				m_concmbdoccategory.AddView("cmbdoccategory", true, "char", string.Empty, string.Empty);
				m_concmbexeccategory1.AddView("cmbexeccategory1", true, "char", string.Empty, string.Empty);
				m_concmbexecwc.AddView("cmbexecwc", true, "char", string.Empty, string.Empty);
				m_concmbprimwccode1.AddView("cmbprimwccode1", true, "char", string.Empty, string.Empty);
				m_concmbpriority1.AddView("cmbpriority1", true, "char", string.Empty, string.Empty);
				// cmbpriority1 carries a second view, hcwopriorityhide. The ini service fills it
				// with cwoprioritycode, alongside priority in the visible view.
				m_concmbpriority1.AddView("hcwopriorityhide", false, "char", string.Empty, string.Empty);
				m_concmbuserstatus.AddView("cmbuserstatus", true, "char", string.Empty, string.Empty);
				m_concmbusersts.AddView("cmbusersts", true, "char", string.Empty, string.Empty);
				m_condspacregno.AddView("dspacregno", true, "char", string.Empty, string.Empty);
				m_condsppckgno.AddView("dsppckgno", true, "char", string.Empty, string.Empty);
				m_condsppckgtype.AddView("dsppckgtype", true, "char", string.Empty, string.Empty);
				// The scheduled start and end display fields are date-typed views, unlike the
				// other display fields, which are char.
				m_condspschenddt.AddView("dspschenddt", true, "date", string.Empty, string.Empty);
				m_condspschstdt.AddView("dspschstdt", true, "date", string.Empty, string.Empty);
				m_condspstatus1.AddView("dspstatus1", true, "char", string.Empty, string.Empty);
				m_conhdnguid.AddView("hdnguid", true, "char", string.Empty, string.Empty);
				m_conhdnhdnexecdoctype.AddView("hdnhdnexecdoctype", true, "char", string.Empty, string.Empty);
				m_conhdnhdnrt_stcontrol.AddView("hdnhdnrt_stcontrol", true, "char", string.Empty, string.Empty);
				m_conitk_date_01.AddView("itk_date_01", true, "date", string.Empty, string.Empty);
				m_conitk_date_02.AddView("itk_date_02", true, "date", string.Empty, string.Empty);
				m_conitk_datetime_01.AddView("itk_datetime_01", true, "date", string.Empty, string.Empty);
				m_conitk_datetime_02.AddView("itk_datetime_02", true, "date", string.Empty, string.Empty);
				m_conitk_longtext_01.AddView("itk_longtext_01", true, "char", string.Empty, string.Empty);
				// Precision comes from the session key SCT_ITKPR_1_PRECISION and the three that
				// follow. The string cast throws if a non-string is stored, and a missing key
				// passes null.
				m_conitk_numeric_01.AddView("itk_numeric_01", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_1_PRECISION"));
				m_conitk_numeric_02.AddView("itk_numeric_02", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_2_PRECISION"));
				m_conitk_numeric_03.AddView("itk_numeric_03", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_3_PRECISION"));
				m_conitk_numeric_04.AddView("itk_numeric_04", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_4_PRECISION"));
				m_conitk_select_link.AddView("itk_select_link", true, "char", string.Empty, string.Empty);
				m_conitk_select_link.AddView("itk_select_link_hv", false, "char", string.Empty, string.Empty);
				m_conitk_text_01.AddView("itk_text_01", true, "char", string.Empty, string.Empty);
				m_conitk_text_02.AddView("itk_text_02", true, "char", string.Empty, string.Empty);
				m_conitk_text_03.AddView("itk_text_03", true, "char", string.Empty, string.Empty);
				m_conitk_text_04.AddView("itk_text_04", true, "char", string.Empty, string.Empty);
				m_conitk_text_05.AddView("itk_text_05", true, "char", string.Empty, string.Empty);
				// Grid column views 8, 9, 26 and 34 are dates, 35 and 36 are numeric with the G1
				// and G2 precisions, and the rest are char. Columns 5 and 23 are never declared,
				// and none of the service bindings refers to them.
				m_conmlmlttskdet.AddView("1", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("2", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("3", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("4", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("6", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("7", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("8", true, "date", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("9", true, "date", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("10", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("11", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("12", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("13", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("14", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("15", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("16", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("17", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("18", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("19", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("20", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("21", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("22", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("24", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("25", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("26", true, "date", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("27", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("28", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("29", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("30", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("31", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("32", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("33", true, "char", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("34", true, "date", string.Empty, string.Empty);
				m_conmlmlttskdet.AddView("35", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_G1_PRECISION"));
				m_conmlmlttskdet.AddView("36", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_G2_PRECISION"));
				// modeflag is sent to the submit service through the mseg segment.
				m_conmlmlttskdet.AddView("modeflag", false, "char", string.Empty, string.Empty);
				// These views back ICT_PARENTCOMPONENT, ICT_PARENTOU and ICT_LAUNCHINGOU in
				// GetContextValue and SetContextValue. The view names must stay identical to the
				// strings used there.
				m_conrvwrt_cctxt_component.AddView("rvwrt_cctxt_component", false, "char", string.Empty, string.Empty);
				m_conrvwrt_cctxt_ou.AddView("rvwrt_cctxt_ou", false, "char", string.Empty, string.Empty);
				m_conrvwrt_lctxt_ou.AddView("rvwrt_lctxt_ou", false, "char", string.Empty, string.Empty);
				m_contxtcapexprono.AddView("txtcapexprono", true, "char", string.Empty, string.Empty);
				m_contxtcustomerno.AddView("txtcustomerno", true, "char", string.Empty, string.Empty);
				m_contxtflightno.AddView("txtflightno", true, "char", string.Empty, string.Empty);
			}
			catch (Exception ex)
			{
				// The error is recorded in the session message object before rethrowing, so the
				// message exists even if a caller swallows the exception.
				FillMessageObject("amplanmntacplnaddtsk : AddViewInfo()", "ILBO0003", ex.Message);
				throw new Exception(ex.Message, ex);
			}
		}
		#endregion

		#region ResetControl
		/// <summary>
		/// Clears every control value except the three rvwrt controls, so the parent and launching
		/// context survives a reset. It then reruns InitializeControls, whose own start and end
		/// hooks fire nested between ResetControls_Start and ResetControls_End.
		/// </summary>
		public void ResetControls()
		{
			if(bActEx){objActEx.ResetControls_Start(ref htContextItems);}
			try{
				m_concmbdoccategory.Clear();
				m_concmbexeccategory1.Clear();
				m_concmbexecwc.Clear();
				m_concmbprimwccode1.Clear();
				m_concmbpriority1.Clear();
				m_concmbuserstatus.Clear();
				m_concmbusersts.Clear();
				m_condspacregno.Clear();
				m_condsppckgno.Clear();
				m_condsppckgtype.Clear();
				m_condspschenddt.Clear();
				m_condspschstdt.Clear();
				m_condspstatus1.Clear();
				m_conhdnguid.Clear();
				m_conhdnguidhide.Clear();
				m_conhdnhdnexecdoctype.Clear();
				m_conhdnhdnrt_stcontrol.Clear();
				m_conhdnoucodehide.Clear();
				m_conhdnprj_hdn_ctrl.Clear();
				m_conhdnsrccompcode.Clear();
				m_conhdntxtdtformat.Clear();
				m_conhdntxtdtformatinthide.Clear();
				m_conhdntxttimestamp.Clear();
				m_conitk_date_01.Clear();
				m_conitk_date_02.Clear();
				m_conitk_datetime_01.Clear();
				m_conitk_datetime_02.Clear();
				m_conitk_longtext_01.Clear();
				m_conitk_numeric_01.Clear();
				m_conitk_numeric_02.Clear();
				m_conitk_numeric_03.Clear();
				m_conitk_numeric_04.Clear();
				m_conitk_select_link.Clear();
				m_conitk_text_01.Clear();
				m_conitk_text_02.Clear();
				m_conitk_text_03.Clear();
				m_conitk_text_04.Clear();
				m_conitk_text_05.Clear();
				m_conmlmlttskdet.Clear();
				m_contxtcapexprono.Clear();
				m_contxtcustomerno.Clear();
				m_contxtflightno.Clear();
				plfrt_glv_ctrlpublish.Clear();

				// Identities are reapplied after the values are cleared.
				InitializeControls();
				if(bActEx){objActEx.ResetControls_End(ref htContextItems);}
			}
			catch(Exception Ex){if(bActEx){objActEx.ResetControls_ErrHdlr(ref htContextItems,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : ResetControls()","ILBO0002",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region GetControl
		/// <summary>
		/// Looks a control up by its identifier, ignoring case because the id is lowered and every
		/// label is lowercase; for example, CmbPriority1 returns m_concmbpriority1. The start hook
		/// receives the id by reference and may change it before lookup. An unknown id throws
		/// Invalid ControlID, which is reported as ILBO0004 with the id in the method text and then
		/// rethrown.
		/// </summary>
		public IControl GetControl(string sControlID) 
		{
			if(bActEx){objActEx.GetControl_Start(ref htContextItems,ref sControlID);}
			try
			{
				switch(sControlID.ToLower())
				{
					case "cmbdoccategory":
						return this.m_concmbdoccategory;
					case "cmbexeccategory1":
						return this.m_concmbexeccategory1;
					case "cmbexecwc":
						return this.m_concmbexecwc;
					case "cmbprimwccode1":
						return this.m_concmbprimwccode1;
					case "cmbpriority1":
						return this.m_concmbpriority1;
					case "cmbuserstatus":
						return this.m_concmbuserstatus;
					case "cmbusersts":
						return this.m_concmbusersts;
					case "dspacregno":
						return this.m_condspacregno;
					case "dsppckgno":
						return this.m_condsppckgno;
					case "dsppckgtype":
						return this.m_condsppckgtype;
					case "dspschenddt":
						return this.m_condspschenddt;
					case "dspschstdt":
						return this.m_condspschstdt;
					case "dspstatus1":
						return this.m_condspstatus1;
					case "hdnguid":
						return this.m_conhdnguid;
					case "hdnguidhide":
						return this.m_conhdnguidhide;
					case "hdnhdnexecdoctype":
						return this.m_conhdnhdnexecdoctype;
					case "hdnhdnrt_stcontrol":
						return this.m_conhdnhdnrt_stcontrol;
					case "hdnoucodehide":
						return this.m_conhdnoucodehide;
					case "hdnprj_hdn_ctrl":
						return this.m_conhdnprj_hdn_ctrl;
					case "hdnsrccompcode":
						return this.m_conhdnsrccompcode;
					case "hdntxtdtformat":
						return this.m_conhdntxtdtformat;
					case "hdntxtdtformatinthide":
						return this.m_conhdntxtdtformatinthide;
					case "hdntxttimestamp":
						return this.m_conhdntxttimestamp;
					case "itk_date_01":
						return this.m_conitk_date_01;
					case "itk_date_02":
						return this.m_conitk_date_02;
					case "itk_datetime_01":
						return this.m_conitk_datetime_01;
					case "itk_datetime_02":
						return this.m_conitk_datetime_02;
					case "itk_longtext_01":
						return this.m_conitk_longtext_01;
					case "itk_numeric_01":
						return this.m_conitk_numeric_01;
					case "itk_numeric_02":
						return this.m_conitk_numeric_02;
					case "itk_numeric_03":
						return this.m_conitk_numeric_03;
					case "itk_numeric_04":
						return this.m_conitk_numeric_04;
					case "itk_select_link":
						return this.m_conitk_select_link;
					case "itk_text_01":
						return this.m_conitk_text_01;
					case "itk_text_02":
						return this.m_conitk_text_02;
					case "itk_text_03":
						return this.m_conitk_text_03;
					case "itk_text_04":
						return this.m_conitk_text_04;
					case "itk_text_05":
						return this.m_conitk_text_05;
					case "mlmlttskdet":
						return this.m_conmlmlttskdet;
					case "txtcapexprono":
						return this.m_contxtcapexprono;
					case "txtcustomerno":
						return this.m_contxtcustomerno;
					case "txtflightno":
						return this.m_contxtflightno;

					// Unlike UpdateScreenData, lookup also reaches the three rvwrt controls and
					// plfrt_glv_ctrlpublish.
					case "plfrt_glv_ctrlpublish":
						return this.plfrt_glv_ctrlpublish;
					case "rvwrt_cctxt_component":
						return this.m_conrvwrt_cctxt_component;
					case "rvwrt_cctxt_ou":
						return this.m_conrvwrt_cctxt_ou;
					case "rvwrt_lctxt_ou":
						return this.m_conrvwrt_lctxt_ou;
					default:
						throw new Exception("Invalid ControlID");
				}
			}
			catch(Exception Ex){if(bActEx){objActEx.GetControl_ErrHdlr(ref htContextItems,ref sControlID,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : GetControl(sControlID = "+"\""+sControlID+"\""+")","ILBO0004",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region GetDataItem
		/// <summary>
		/// Answers a data item by precedence. When the control extension table loaded, its answer
		/// is returned and the dynamic link is never asked. Otherwise the dynamic link answers if
		/// it loaded, and with neither the result is an empty string. The start hook can rewrite
		/// all three arguments by reference first.
		/// </summary>
		public string GetDataItem(string sLinkID, string sDataItemName, long nInstance)
		{
			try
			{
				if(bActEx){objActEx.GetDataItem_Start(ref sLinkID,ref sDataItemName,ref nInstance,ref htContextItems);}
                
				if (bCE){return oCE.GetCEDataItem(this, "amplanmntacplan", "amplanmntacplnaddtsk", sLinkID, sDataItemName, nInstance);} 
				if (bLink){return oDlink.GetDynamicLinkDataItem(this, "amplanmntacplan", "amplanmntacplnaddtsk", sLinkID, sDataItemName, nInstance);} return string.Empty;
			}
			catch(Exception Ex){if(bActEx){objActEx.GetDataItem_ErrHdlr(ref sLinkID,ref sDataItemName,ref nInstance,ref htContextItems,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : GetDataItem(sLinkID = " + "\"" + sLinkID + "\"" + ", sDataItemName = "+"\""+sDataItemName+"\""+", nInstance = "+nInstance+")","ILBO0005",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region GetDataItemInstances
		/// <summary>
		/// Uses the same precedence as GetDataItem: the control extension count first, then the
		/// dynamic link, then 0 when neither is loaded. Errors are reported as ILBO0006 and
		/// rethrown.
		/// </summary>
		public long GetDataItemInstances(string sLinkID, string sDataItemName)
		{
			try
			{
				if(bActEx){objActEx.GetDataItemInstances_Start(ref sLinkID,ref sDataItemName,ref htContextItems);}
                
				if (bCE){return oCE.GetCEDataItemIntstances(this, "amplanmntacplan", "amplanmntacplnaddtsk", sLinkID, sDataItemName);} 
				if (bLink){return oDlink.GetDynamicLinkDataItemIntstances(this, "amplanmntacplan", "amplanmntacplnaddtsk", sLinkID, sDataItemName);}  return 0;
			}
			catch(Exception Ex){FillMessageObject("amplanmntacplnaddtsk : GetDataItemInstances(sLinkID = " + "\"" + sLinkID + "\"" + ", sDataItemName = "+"\""+sDataItemName+"\""+")","ILBO0006",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region SetDataItem
		/// <summary>
		/// Unlike the getters, a write goes to both the control extension and the dynamic link when
		/// both are loaded, in that order. The error message includes sValue in quotes.
		/// </summary>
		public void SetDataItem(string sLinkID, string sDataItemName, long nInstance, string sValue)
		{
			try
			{
				if(bActEx){objActEx.SetDataItem_Start(ref sLinkID,ref sDataItemName,ref nInstance,ref sValue,ref htContextItems);}
                
				if (bCE){oCE.SetCEDataItem(this, "amplanmntacplan", "amplanmntacplnaddtsk", sLinkID, sDataItemName, nInstance, sValue);}
				if (bLink){oDlink.SetDynamicLinkDataItem(this, "amplanmntacplan", "amplanmntacplnaddtsk", sLinkID, sDataItemName, nInstance, sValue);}
			}
			catch(Exception Ex){FillMessageObject("amplanmntacplnaddtsk : SetDataItem(sLinkID = " + "\"" + sLinkID + "\"" + ", sDataItemName = "+"\""+sDataItemName+"\""+", nInstance = "+nInstance+", sValue = "+"\""+sValue+"\""+")","ILBO0007",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region GetVariable
		/// <summary>
		/// Returns null on every path that does not throw. The extension hook is told the name by
		/// reference, but nothing it does changes the result.
		/// </summary>
		public IGlobalVariable GetVariable(string sVariable)
		{
			try
			{
				if(bActEx){objActEx.GetVariable(ref sVariable,ref htContextItems);}
                return null;
			}				

			catch(Exception Ex){FillMessageObject("amplanmntacplnaddtsk : GetVariable(sVariable = "+"\""+sVariable+"\""+")","ILBO0008",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region UnSerializeScreenData
		
		/// <summary>
		/// Loads posted screen XML into the controls. Only the empty tab name is accepted. The root
		/// must carry fc, ihsp and ivsp attributes, and its first child holds one element per
		/// control, each named by its n attribute. Elements are applied in document order, so an
		/// unknown name throws Invalid ControlID after earlier controls were already updated, and
		/// the End hook is skipped.
		/// </summary>
		public void UpdateScreenData(string sTabName, XmlNode nodeScreenInfo)
		{
			try
			{
				if(bActEx){objActEx.UpdateScreenData_Start(ref sTabName,ref nodeScreenInfo,ref htContextItems);}
				// Local var declaration 

				XmlNode node;

				// Get ContextInfo object
                ISessionManager oSessMgr; 
				oSessMgr=(ISessionManager)HttpContext.Current.Session["SessionManager"];
			
				IContext objContext=oSessMgr.GetContextObject();

				// Get Current Task
				string sTaskName=(string)(objContext.GetContextValue("SCT_CURRENT_TASK"));
				
				// Update Screen and Task 
				sTabName.ToLower();

				if (sTabName == string.Empty)
				{
					if(bActEx){objActEx.UpdateScreenData_Inside_SelectCase_TabName(ref sTabName,ref nodeScreenInfo,ref htContextItems);}
					// Focus control and scroll positions are stored in screen context.
					// GetScreenData sends them back and then resets the scroll values to 0. A
					// missing attribute throws here, before any control is updated.
					SetContextValue("ICT_FOCUSCONTROL", nodeScreenInfo.Attributes["fc"].Value);
					SetContextValue("ICT_ILBOHSP", nodeScreenInfo.Attributes["ihsp"].Value);
					SetContextValue("ICT_ILBOVSP", nodeScreenInfo.Attributes["ivsp"].Value);                      
				}
				else { throw new Exception("Invalid TabName"); }

				// Update each control in the Web page.
				node = nodeScreenInfo.ChildNodes[0];
				
				// For example, a first child holding elements whose n values are txtflightno and
				// cmbpriority1 updates m_contxtflightno and then m_concmbpriority1.
				for (int i=0;i<node.ChildNodes.Count;i++)
				{
					XmlNode nodeControl=node.ChildNodes[i];
					// The n attribute must be present. The three rvwrt names are not listed, so
					// posting them fails as Invalid ControlID.
					switch(nodeControl.Attributes["n"].Value) 
					{
						case "cmbdoccategory":
							m_concmbdoccategory.UpdateControlData(nodeControl);
							break;
						case "cmbexeccategory1":
							m_concmbexeccategory1.UpdateControlData(nodeControl);
							break;
						case "cmbexecwc":
							m_concmbexecwc.UpdateControlData(nodeControl);
							break;
						case "cmbprimwccode1":
							m_concmbprimwccode1.UpdateControlData(nodeControl);
							break;
						case "cmbpriority1":
							m_concmbpriority1.UpdateControlData(nodeControl);
							break;
						case "cmbuserstatus":
							m_concmbuserstatus.UpdateControlData(nodeControl);
							break;
						case "cmbusersts":
							m_concmbusersts.UpdateControlData(nodeControl);
							break;
						case "dspacregno":
							m_condspacregno.UpdateControlData(nodeControl);
							break;
						case "dsppckgno":
							m_condsppckgno.UpdateControlData(nodeControl);
							break;
						case "dsppckgtype":
							m_condsppckgtype.UpdateControlData(nodeControl);
							break;
						case "dspschenddt":
							m_condspschenddt.UpdateControlData(nodeControl);
							break;
						case "dspschstdt":
							m_condspschstdt.UpdateControlData(nodeControl);
							break;
						case "dspstatus1":
							m_condspstatus1.UpdateControlData(nodeControl);
							break;
						case "hdnguid":
							m_conhdnguid.UpdateControlData(nodeControl);
							break;
						case "hdnguidhide":
							m_conhdnguidhide.UpdateControlData(nodeControl);
							break;
						case "hdnhdnexecdoctype":
							m_conhdnhdnexecdoctype.UpdateControlData(nodeControl);
							break;
						case "hdnhdnrt_stcontrol":
							m_conhdnhdnrt_stcontrol.UpdateControlData(nodeControl);
							break;
						case "hdnoucodehide":
							m_conhdnoucodehide.UpdateControlData(nodeControl);
							break;
						case "hdnprj_hdn_ctrl":
							m_conhdnprj_hdn_ctrl.UpdateControlData(nodeControl);
							break;
						case "hdnsrccompcode":
							m_conhdnsrccompcode.UpdateControlData(nodeControl);
							break;
						case "hdntxtdtformat":
							m_conhdntxtdtformat.UpdateControlData(nodeControl);
							break;
						case "hdntxtdtformatinthide":
							m_conhdntxtdtformatinthide.UpdateControlData(nodeControl);
							break;
						case "hdntxttimestamp":
							m_conhdntxttimestamp.UpdateControlData(nodeControl);
							break;
						case "itk_date_01":
							m_conitk_date_01.UpdateControlData(nodeControl);
							break;
						case "itk_date_02":
							m_conitk_date_02.UpdateControlData(nodeControl);
							break;
						case "itk_datetime_01":
							m_conitk_datetime_01.UpdateControlData(nodeControl);
							break;
						case "itk_datetime_02":
							m_conitk_datetime_02.UpdateControlData(nodeControl);
							break;
						case "itk_longtext_01":
							m_conitk_longtext_01.UpdateControlData(nodeControl);
							break;
						case "itk_numeric_01":
							m_conitk_numeric_01.UpdateControlData(nodeControl);
							break;
						case "itk_numeric_02":
							m_conitk_numeric_02.UpdateControlData(nodeControl);
							break;
						case "itk_numeric_03":
							m_conitk_numeric_03.UpdateControlData(nodeControl);
							break;
						case "itk_numeric_04":
							m_conitk_numeric_04.UpdateControlData(nodeControl);
							break;
						case "itk_select_link":
							m_conitk_select_link.UpdateControlData(nodeControl);
							break;
						case "itk_text_01":
							m_conitk_text_01.UpdateControlData(nodeControl);
							break;
						case "itk_text_02":
							m_conitk_text_02.UpdateControlData(nodeControl);
							break;
						case "itk_text_03":
							m_conitk_text_03.UpdateControlData(nodeControl);
							break;
						case "itk_text_04":
							m_conitk_text_04.UpdateControlData(nodeControl);
							break;
						case "itk_text_05":
							m_conitk_text_05.UpdateControlData(nodeControl);
							break;
						case "mlmlttskdet":
							m_conmlmlttskdet.UpdateControlData(nodeControl);
							break;
						case "txtcapexprono":
							m_contxtcapexprono.UpdateControlData(nodeControl);
							break;
						case "txtcustomerno":
							m_contxtcustomerno.UpdateControlData(nodeControl);
							break;
						case "txtflightno":
							m_contxtflightno.UpdateControlData(nodeControl);
							break;
						
						case "plfrt_glv_ctrlpublish":
							plfrt_glv_ctrlpublish.UpdateControlData(nodeControl);
							break;
						default:
							throw new Exception("Invalid ControlID");
					}
				}
                // Runs only after every child element has been applied.
                if(bActEx){objActEx.UpdateScreenData_End(ref sTabName,ref nodeScreenInfo,ref htContextItems);}
			}
			catch(Exception Ex){if(bActEx){objActEx.UpdateScreenData_ErrHdlr(ref sTabName,ref nodeScreenInfo,ref htContextItems,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : UpdateScreenData(sTabName = "+"\""+sTabName+"\""+", nodeScreenInfo ="+"\""+nodeScreenInfo.OuterXml+"\""+")","ILBO0010",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region  ProcessRuleSet
        /// <summary>
        /// Clears control state, then pulls data into this screen through the session data broker.
        /// Failures of the session lookup or the transfer are caught by the inner empty catch, so
        /// the method still returns true. Only a hook or the control state clear can make it report
        /// ILBO0011.
        /// </summary>
        public bool PreProcess1()
        {
			try
			{
				if (ctrlState != null) { ctrlState.Clear(); }
				if(bActEx){objActEx.PreProcess1_Start(ref htContextItems);}
				try
				{
					ISessionManager oSessMgr;
					IDataBroker oDB;

					oSessMgr=(ISessionManager)HttpContext.Current.Session["SessionManager" ]; 
					oDB=oSessMgr.GetDataBroker();
                    // Transfer direction In, scoped to this activity and screen name.
                    oDB.Transfer(TransferDirection.In, "amplanmntacplan", "amplanmntacplnaddtsk");
				}
				catch {}

                if(bActEx){objActEx.PreProcess1_End(ref htContextItems);}
			
				return true;
			}
			catch(Exception Ex){if(bActEx){objActEx.PreProcess1_ErrHdlr(ref htContextItems,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : PreProcess1()","ILBO0011",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}

        /// <summary>
        /// Runs the ini service, which binds the combo segments, and returns its result. The two
        /// following hooks run whether that result is true or false.
        /// </summary>
        public bool PreProcess2()
        {
			bool bReturn=false;
			try
			{
				if(bActEx){objActEx.PreProcess2_Start(ref htContextItems);}
                ISessionManager oSessMgr;
				IDataBroker oDB;
				oSessMgr = (ISessionManager)HttpContext.Current.Session["SessionManager"];
				oDB=oSessMgr.GetDataBroker();
				bReturn=ExecuteService("ampl_sumplan_addtsk_ser_ini");

				if(bActEx){objActEx.PreProcess2_After_ExecuteService(ref htContextItems);}

                if(bActEx){objActEx.PreProcess2_End(ref htContextItems);}
			
				return bReturn;
			}
			catch(Exception Ex){if(bActEx){objActEx.PreProcess2_ErrHdlr(ref htContextItems,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : PreProcess2()","ILBO0012",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}

        /// <summary>
        /// Runs the fet service, which binds the header, grid and single-field segments, and
        /// returns its result. Errors are reported as ILBO0013.
        /// </summary>
        public bool PreProcess3()
        {
			bool bReturn=false;
			try
			{
				if(bActEx){objActEx.PreProcess3_Start(ref htContextItems);}
				bReturn=ExecuteService("ampl_sumplan_addtsk_ser_fet");

				if(bActEx){objActEx.PreProcess3_After_ExecuteService(ref htContextItems);}

				return bReturn;
			}
			catch(Exception Ex){if(bActEx){objActEx.PreProcess3_ErrHdlr(ref htContextItems,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : PreProcess3()","ILBO0013",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region GetContextProperty
		/// <summary>
		/// Returns the Hashtable value for ordinary keys, or null when absent. ICT_PARENTCOMPONENT,
		/// ICT_PARENTOU and ICT_LAUNCHINGOU are read from their hidden controls instead; for
		/// ICT_PARENTOU, for example, the answer is the rvwrt_cctxt_ou view value. Key matching is
		/// exact and case-sensitive.
		/// </summary>
		public object GetContextValue(string sContextName)
		{
			try
			{
				if(bActEx){objActEx.GetContextValue_Start(ref sContextName,ref htContextItems);}
				if (sContextName!="ICT_PARENTOU" && sContextName!="ICT_PARENTCOMPONENT" && sContextName!="ICT_LAUNCHINGOU") 
				{return htContextItems[sContextName];}
				else
				{
					if (sContextName=="ICT_PARENTCOMPONENT")
						return this.m_conrvwrt_cctxt_component.GetControlValue("rvwrt_cctxt_component");
					if (sContextName=="ICT_PARENTOU")
						return this.m_conrvwrt_cctxt_ou.GetControlValue("rvwrt_cctxt_ou");
					if (sContextName=="ICT_LAUNCHINGOU")
						return this.m_conrvwrt_lctxt_ou.GetControlValue("rvwrt_lctxt_ou");
				}	
                return null;
			}
			catch(Exception Ex){if(bActEx){objActEx.GetContextValue_ErrHdlr(ref sContextName,ref htContextItems,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : GetContextValue(sContextName = "+"\""+sContextName+"\""+")","ILBO0014",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion
		
		#region SetContextProperty
		/// <summary>
		/// Mirrors GetContextValue. Ordinary keys are added or overwritten in the Hashtable,
		/// including null values. The three special keys are cast to string and stored in their
		/// hidden controls, so a non-string value there throws InvalidCastException and is reported
		/// as ILBO0015.
		/// </summary>
		public void SetContextValue(string sContextName, Object sContextValue)
		{
			try
			{
				if(bActEx){objActEx.SetContextValue_Start(ref sContextName,ref sContextValue,ref htContextItems);}
				if (sContextName!="ICT_PARENTOU" && sContextName!="ICT_PARENTCOMPONENT" && sContextName!="ICT_LAUNCHINGOU") 
				{htContextItems[sContextName]= sContextValue;}
				else
				{
					if (sContextName=="ICT_PARENTCOMPONENT")
						this.m_conrvwrt_cctxt_component.SetControlValue("rvwrt_cctxt_component",(string)sContextValue);
					if (sContextName=="ICT_PARENTOU")
						this.m_conrvwrt_cctxt_ou.SetControlValue("rvwrt_cctxt_ou",(string)sContextValue);
					if (sContextName=="ICT_LAUNCHINGOU")
						this.m_conrvwrt_lctxt_ou.SetControlValue("rvwrt_lctxt_ou",(string)sContextValue);
				}					
                

                if(bActEx){objActEx.SetContextValue_End(ref sContextName,ref sContextValue,ref htContextItems);}
            }
			catch(Exception Ex){if(bActEx){objActEx.SetContextValue_ErrHdlr(ref sContextName,ref sContextValue,ref htContextItems,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : SetContextValue(sContextName = "+"\""+sContextName+"\""+", sContextValue = "+sContextValue+")","ILBO0015",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region Get Screen Data
		/// <summary>
		/// Builds the render XML under nodeScreenInfo in this order: an ii element of screen info,
		/// an optional dlink element, a dti element listing denied navigations, and a ci element
		/// for the rendered controls. Whatever UpdateTaskDataState adds comes next, then the
		/// optional callout, launch state st, glossary and controlextensions elements. Only the
		/// empty tab name renders; any other name throws Invalid TabName after ii, dti and ci are
		/// already appended.
		/// </summary>
		public void GetScreenData(string sTabName, XmlNode nodeScreenInfo)
		{
			bool bResults;
			XmlDocument doc , docScreen;
			XmlElement vi,ii,li;
			try
			{			
				if(bActEx){objActEx.GetScreenData_Start(ref sTabName,ref nodeScreenInfo,ref htContextItems);}
				doc = nodeScreenInfo.OwnerDocument;
				docScreen = new XmlDocument();
				ISessionManager oSessMgr;
				IContext oCont;
				IAuthorizedActivitiesAndOULists oAAOUL;

				oSessMgr=(ISessionManager)HttpContext.Current.Session["SessionManager"];
				oCont=oSessMgr.GetContextObject();
				oAAOUL=oSessMgr.GetAuthorizedInfoObject();

				// dst is 0 on every render, and the session page status is reset to 0 each time.
				ii = doc.CreateElement("ii"); nodeScreenInfo.AppendChild(ii);ii.SetAttribute("dst", "0");
				oCont.SetContextValue("SCT_SETPAGE_STATUS", "0");
				if (sTabName == string.Empty)
				{
					ii.SetAttribute("at",(string)GetContextValue("ICT_ACTIVE_TAB"));                    
					// Help detection: when the session's last task type is HELP, this screen has a
					// parent ILBO and the session has no ICT_HELPTASK_TYPE, the value HELP is
					// copied into this screen's own context.
					if ((string)oCont.GetContextValue("SCT_LASTTASK_TYPE") == "HELP")
					{ if (GetContextValue("ICT_PARENTILBO") != null) { if (oCont.GetContextValue("ICT_HELPTASK_TYPE") == null) { SetContextValue("ICT_HELPTASK_TYPE", oCont.GetContextValue("SCT_LASTTASK_TYPE")); } } }
					// When this screen's value is HELP, ttype HELP is sent and the session's last
					// task type is blanked; otherwise NOTHELP is stored. A stored HELP is not
					// overwritten here, so later renders of this instance keep ttype HELP.
					if ((string)GetContextValue("ICT_HELPTASK_TYPE") == "HELP") { ii.SetAttribute("ttype", "HELP"); oCont.SetContextValue("SCT_LASTTASK_TYPE", ""); }
					else { SetContextValue("ICT_HELPTASK_TYPE", "NOTHELP"); ii.SetAttribute("ttype", "NOTHELP"); }

					// Skipped after Clear, when oDlink is null.
					if(oDlink!=null)
					{
						// The login language id is converted with ToString, so a missing
						// SCT_LOGINLANGID throws and the whole render fails as ILBO0016.
						Hashtable ht = oDlink.GetIlboTasks("BasAMPlan","amplanmntacplan",
							"amplanmntacplnaddtsk",	oCont.GetContextValue("SCT_LOGINLANGID").ToString(), string.Empty);
						if (ht!=null && ht.Count > 0)
						{
							// Keys are copied starting at slot 1 so list indexes start at 1. With
							// two tasks the array has length 3, slot 0 stays null, and items 1 and
							// 2 are added. Order follows the Hashtable's enumeration, which is not
							// sorted.
							string[] arrKeys= new string[ht.Count + 1];
							ht.Keys.CopyTo(arrKeys,1);
							int nCount = arrKeys.Length;
							for(int i=1;i<nCount;i++)
							{
								// The same index pairs each key in the hidden view with its value
								// in the visible view.
								m_conitk_select_link.AddListItem("itk_select_link_hv",i, arrKeys[i].ToString());
								m_conitk_select_link.AddListItem("itk_select_link",i, ht[arrKeys[i]].ToString());
							}
						}
						// Task data, if any, is wrapped in a dlink element by reparsing its outer
						// XML as inner XML.
						XmlNode taskNode=oDlink.GetIlboTaskData("BasAMPlan","amplanmntacplan",
							"amplanmntacplnaddtsk",	oCont.GetContextValue("SCT_LOGINLANGID").ToString(), string.Empty);
                        if(taskNode!=null)
						{
							XmlElement taskElmt = nodeScreenInfo.OwnerDocument.CreateElement("dlink");
							taskElmt.InnerXml = taskNode.OuterXml;
							nodeScreenInfo.AppendChild(taskElmt);
                        }
					}
				}
				li = doc.CreateElement("dti");
				nodeScreenInfo.AppendChild(li);
				// When navigation to FLMntTLog is not authorized, a t element naming
				// BANmaincrReportLk is listed under dti.
				if (!oAAOUL.IsNavigationAuthorized("amplanmntacplan", "FLMntTLog"))
				{
					XmlElement xe=doc.CreateElement("t");
					xe.SetAttribute("n","BANmaincrReportLk");
					li.AppendChild(xe);
				}
				vi = doc.CreateElement("ci");
				nodeScreenInfo.AppendChild(vi);
				// Control state may add its own content to nodeScreenInfo, which is passed by
				// reference. This call runs even for a non-empty tab name.
				bResults= ctrlState.UpdateTaskDataState ("amplanmntacplnaddtsk", sTabName,string.Empty, "USER", ref nodeScreenInfo);
				// Update screen or task
				sTabName.ToLower();

				if (sTabName == string.Empty)
				{
					ii.SetAttribute("fc", (string)GetContextValue("ICT_FOCUSCONTROL"));
					ii.SetAttribute("ihsp", (string)GetContextValue("ICT_ILBOHSP"));
					// Scroll positions are sent once and then reset to 0 in context. The next
					// render sends 0 unless UpdateScreenData posts new values.
					SetContextValue("ICT_ILBOHSP", "0");
					ii.SetAttribute("ivsp", (string)GetContextValue("ICT_ILBOVSP"));
					SetContextValue("ICT_ILBOVSP", "0");
					
					// Renders controls into ci with RenderType.Both. Not rendered: hdnguidhide,
					// hdnoucodehide, hdnprj_hdn_ctrl, hdntxtdtformat, hdntxtdtformatinthide,
					// hdntxttimestamp, plfrt_glv_ctrlpublish and the rvwrt controls.
					m_concmbdoccategory.RenderAsXML(RenderType.Both, vi);
					m_concmbexeccategory1.RenderAsXML(RenderType.Both, vi);
					m_concmbexecwc.RenderAsXML(RenderType.Both, vi);
					m_concmbprimwccode1.RenderAsXML(RenderType.Both, vi);
					m_concmbpriority1.RenderAsXML(RenderType.Both, vi);
					m_concmbuserstatus.RenderAsXML(RenderType.Both, vi);
					m_concmbusersts.RenderAsXML(RenderType.Both, vi);
					m_condspacregno.RenderAsXML(RenderType.Both, vi);
					m_condsppckgno.RenderAsXML(RenderType.Both, vi);
					m_condsppckgtype.RenderAsXML(RenderType.Both, vi);
					m_condspschenddt.RenderAsXML(RenderType.Both, vi);
					m_condspschstdt.RenderAsXML(RenderType.Both, vi);
					m_condspstatus1.RenderAsXML(RenderType.Both, vi);
					m_conhdnguid.RenderAsXML(RenderType.Both, vi);
					m_conhdnhdnexecdoctype.RenderAsXML(RenderType.Both, vi);
					m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.Both, vi);
					m_conhdnsrccompcode.RenderAsXML(RenderType.Both, vi);
					m_conitk_date_01.RenderAsXML(RenderType.Both, vi);
					m_conitk_date_02.RenderAsXML(RenderType.Both, vi);
					m_conitk_datetime_01.RenderAsXML(RenderType.Both, vi);
					m_conitk_datetime_02.RenderAsXML(RenderType.Both, vi);
					m_conitk_longtext_01.RenderAsXML(RenderType.Both, vi);
					m_conitk_numeric_01.RenderAsXML(RenderType.Both, vi);
					m_conitk_numeric_02.RenderAsXML(RenderType.Both, vi);
					m_conitk_numeric_03.RenderAsXML(RenderType.Both, vi);
					m_conitk_numeric_04.RenderAsXML(RenderType.Both, vi);
					m_conitk_text_01.RenderAsXML(RenderType.Both, vi);
					m_conitk_text_02.RenderAsXML(RenderType.Both, vi);
					m_conitk_text_03.RenderAsXML(RenderType.Both, vi);
					m_conitk_text_04.RenderAsXML(RenderType.Both, vi);
					m_conitk_text_05.RenderAsXML(RenderType.Both, vi);
					m_conmlmlttskdet.RenderAsXML(RenderType.Both, vi);
					m_contxtcapexprono.RenderAsXML(RenderType.Both, vi);
					m_contxtcustomerno.RenderAsXML(RenderType.Both, vi);
					m_contxtflightno.RenderAsXML(RenderType.Both, vi);
					// The select link combo is rendered last, after the task list items were added
					// to it above.
					m_conitk_select_link.RenderAsXML(RenderType.Both, vi);


					// Failures in this block are ignored by the empty catch. Elements appended
					// before the failure stay, later ones are missing, and the End hook still
					// runs.
					try{
						if (bClientEx) { XmlElement callOutElement = nodeScreenInfo.OwnerDocument.CreateElement("callout"); callOutElement.SetAttribute("enabled", bClientEx.ToString()); nodeScreenInfo.AppendChild(callOutElement); }
						// Launch State Content Read
						string sLaunchContents=string.Empty;
						Jallanix.Ui.Norvano.Utility.MLLaunchState oLS=new Jallanix.Ui.Norvano.Utility.MLLaunchState();

						sLaunchContents=oLS.GetLaunchContent("BasAMPlan","amplanmntacplan","amplanmntacplnaddtsk",sTabName,null);
						oLS.Clear();

						// With no stored launch content, a default is used that marks grid views
						// 31 to 36 as not visible.
						if(string.IsNullOrEmpty(sLaunchContents)){sLaunchContents="<mlmlttskdet><views><vw n='31' visible='n'/><vw n='32' visible='n'/><vw n='33' visible='n'/><vw n='34' visible='n'/><vw n='35' visible='n'/><vw n='36' visible='n'/></views></mlmlttskdet>";} 
						// Launch state, stored or default, is appended as the st element.
						XmlElement oInsertNode = nodeScreenInfo.OwnerDocument.CreateElement("st"); oInsertNode.InnerXml = sLaunchContents; nodeScreenInfo.AppendChild(oInsertNode);
						
						// Glossary Content Read
						string sGlossaryContents=string.Empty;
						Jallanix.Ui.Norvano.Utility.Glossary oGlossary=new Jallanix.Ui.Norvano.Utility.Glossary();

						// Glossary text is looked up in the login language; an empty result adds
						// no element.
						sGlossaryContents=oGlossary.GetGlossaryContent("BasAMPlan","amplanmntacplan","amplanmntacplnaddtsk",sTabName,(string)oCont.GetContextValue("SCT_LOGINLANGID"),null);
						oGlossary.Clear();
                        
						if (!string.IsNullOrEmpty(sGlossaryContents)){ oInsertNode = nodeScreenInfo.OwnerDocument.CreateElement("glossary");oInsertNode.InnerXml = sGlossaryContents;nodeScreenInfo.AppendChild(oInsertNode);}


						// Control Extension Read
						string sIconDetails=string.Empty;
						// Icon details are requested from oCE even when bCE is false; an empty
						// result adds no element.
						sIconDetails=oCE.GetCEIconDetails("1","BasAMPlan","amplanmntacplan","amplanmntacplnaddtsk",string.Empty);
						if(!string.IsNullOrEmpty(sIconDetails)){oInsertNode=nodeScreenInfo.OwnerDocument.CreateElement("controlextensions");oInsertNode.InnerXml=sIconDetails;nodeScreenInfo.AppendChild(oInsertNode);}
					}
					catch (Exception){}
				}
				else {throw new Exception("Invalid TabName");}
				if(bActEx){objActEx.GetScreenData_End(ref sTabName,ref nodeScreenInfo,ref htContextItems);}
			}
			
			
			catch(Exception Ex){if(bActEx){objActEx.GetScreenData_ErrHdlr(ref sTabName,ref nodeScreenInfo,ref htContextItems,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : GetScreenData(sTabName = "+"\""+sTabName+"\""+", nodeScreenInfo = "+"\""+nodeScreenInfo.OuterXml+"\""+")","ILBO0016",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region Get Task Data
		/// <summary>
		/// Renders controls for one named task. The empty tab name is required, and the task name
		/// is matched ignoring case; a task with no case renders nothing and raises no error. Its
		/// hooks do not receive the context Hashtable. After the End hook, the control extension
		/// and dynamic link may add their own task data to the same ci element.
		/// </summary>
		public void GetTaskData(string sTabName, string sTaskName, XmlNode nodeScreenInfo)
		{
            string strCtrldata=string.Empty;
			bool bResults;
			XmlDocument doc = new XmlDocument(); 
			XmlDocument docTask;
			XmlElement vi;
			ISessionManager oSessMgr;
			IContext oCont;
			try
			{
				if(bActEx){objActEx.GetTaskData_Start(ref sTabName,ref sTaskName,ref nodeScreenInfo);}
				oSessMgr=(ISessionManager)HttpContext.Current.Session["SessionManager"];
				oCont=oSessMgr.GetContextObject();

				docTask=nodeScreenInfo.OwnerDocument;
				vi = docTask.CreateElement("ci");
				nodeScreenInfo.AppendChild(vi);
				// As in GetScreenData, control state may add to nodeScreenInfo before the tab
				// check.
				bResults= ctrlState.UpdateTaskDataState ("amplanmntacplnaddtsk", sTabName,sTaskName, "USER", ref nodeScreenInfo);
				sTabName.ToLower();
				if (sTabName == string.Empty)
				{
                    
					switch (sTaskName.ToLower()) 
					{
						// banmaincramplantr, the process task of the submit service, renders most
						// of the controls. It leaves out dspacregno, dsppckgno, dsppckgtype,
						// hdnsrccompcode and the select link.
						case "banmaincramplantr":
							m_concmbdoccategory.RenderAsXML(RenderType.Both, vi);
							m_concmbexeccategory1.RenderAsXML(RenderType.Both, vi);
							m_concmbexecwc.RenderAsXML(RenderType.Both, vi);
							m_concmbprimwccode1.RenderAsXML(RenderType.Both, vi);
							m_concmbpriority1.RenderAsXML(RenderType.Both, vi);
							m_concmbuserstatus.RenderAsXML(RenderType.Both, vi);
							m_concmbusersts.RenderAsXML(RenderType.Both, vi);
							m_condspschenddt.RenderAsXML(RenderType.Both, vi);
							m_condspschstdt.RenderAsXML(RenderType.Both, vi);
							m_condspstatus1.RenderAsXML(RenderType.Both, vi);
							m_conhdnguid.RenderAsXML(RenderType.Both, vi);
							m_conhdnhdnexecdoctype.RenderAsXML(RenderType.Both, vi);
							m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.Both, vi);
							m_conitk_date_01.RenderAsXML(RenderType.Both, vi);
							m_conitk_date_02.RenderAsXML(RenderType.Both, vi);
							m_conitk_datetime_01.RenderAsXML(RenderType.Both, vi);
							m_conitk_datetime_02.RenderAsXML(RenderType.Both, vi);
							m_conitk_longtext_01.RenderAsXML(RenderType.Both, vi);
							m_conitk_numeric_01.RenderAsXML(RenderType.Both, vi);
							m_conitk_numeric_02.RenderAsXML(RenderType.Both, vi);
							m_conitk_numeric_03.RenderAsXML(RenderType.Both, vi);
							m_conitk_numeric_04.RenderAsXML(RenderType.Both, vi);
							m_conitk_text_01.RenderAsXML(RenderType.Both, vi);
							m_conitk_text_02.RenderAsXML(RenderType.Both, vi);
							m_conitk_text_03.RenderAsXML(RenderType.Both, vi);
							m_conitk_text_04.RenderAsXML(RenderType.Both, vi);
							m_conitk_text_05.RenderAsXML(RenderType.Both, vi);
							m_conmlmlttskdet.RenderAsXML(RenderType.Both, vi);
							m_contxtcapexprono.RenderAsXML(RenderType.Both, vi);
							m_contxtcustomerno.RenderAsXML(RenderType.Both, vi);
							m_contxtflightno.RenderAsXML(RenderType.Both, vi);
							break;
						// Each remaining task renders a single control: the grid for most, and
						// txtcapexprono or txtcustomerno for two of them. For example,
						// BANmaincrCustomHp renders only txtcustomerno.
						case "banmaincratano1hp":
							m_conmlmlttskdet.RenderAsXML(RenderType.Both, vi);
							break;
						case "banmaincrcapexphp":
							m_contxtcapexprono.RenderAsXML(RenderType.Both, vi);
							break;
						case "banmaincrcapprohp":
							m_conmlmlttskdet.RenderAsXML(RenderType.Both, vi);
							break;
						case "banmaincrcustomhp":
							m_contxtcustomerno.RenderAsXML(RenderType.Both, vi);
							break;
						case "banmaincrpartnuhp":
							m_conmlmlttskdet.RenderAsXML(RenderType.Both, vi);
							break;
						case "banmaincrpositihp":
							m_conmlmlttskdet.RenderAsXML(RenderType.Both, vi);
							break;
						case "banmaincrserialhp":
							m_conmlmlttskdet.RenderAsXML(RenderType.Both, vi);
							break;
						case "banmaincrtasknohp":
							m_conmlmlttskdet.RenderAsXML(RenderType.Both, vi);
							break;
					}
				}
				else { throw new Exception("Invalid TabName"); } 
				
				if(bActEx){objActEx.GetTaskData_End(ref sTabName,ref sTaskName,ref nodeScreenInfo);} 
				// Both can add data when both flags are true, and control extension output comes
				// first.
				if (bCE) oCE.GetTaskData(this, sTabName, sTaskName, vi);if(bLink){oDlink.GetTaskData(this,sTabName,sTaskName,vi);}
			}
			catch(Exception Ex){if(bActEx){objActEx.GetTaskData_ErrHdlr(ref sTabName,ref sTaskName,ref nodeScreenInfo,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : GetTaskData(sTabName = "+"\""+sTabName+"\""+", sTaskName = "+"\""+sTaskName+"\""+",  nodeScreenInfo = "+"\""+nodeScreenInfo.OuterXml+"\""+" )","ILBO0017",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region GetDisplayURL
		/// <summary>
		/// Returns the fixed page name for the empty tab. Any other tab name is reported as
		/// ILBO0018 and rethrown.
		/// </summary>
		public string GetDisplayURL(string sTabName)
		{
			try
			{
				if(bActEx){objActEx.GetDisplayURL_Start(ref sTabName);}
				sTabName.ToLower();
				if (sTabName == string.Empty)
				{return "amplanmntacplan_amplanmntacplnaddtsk.htm";}
                else {throw new Exception("Invalid TabName");}
			}
			catch(Exception Ex){if(bActEx){objActEx.GetDisplayURL_ErrHdlr(ref sTabName,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : GetDisplayURL(sTabName = "+"\""+sTabName+"\""+")","ILBO0018",Ex.Message);throw new Exception(Ex.Message,Ex);}
		}
		#endregion

		#region Helper Methods

		#region ExecuteService
		/// <summary>
		/// Runs one of three services, chosen by name ignoring case: fet, ini or sub. Each branch
		/// sets the execution context, declares segments and binds service fields to screen
		/// controls and views with a flow direction. It then executes, reads the last output MTD
		/// and, on success, hands it to control state together with the current hdnhdnrt_stcontrol
		/// value. The return value is the service outcome; any other name throws Invalid Service,
		/// reported as ILBO0019.
		/// </summary>
		public bool ExecuteService(string sServiceName)
		{
			string sMTD=null;
			bool bResults=true;
			string sProcessTask=null;
			try 
			{
				if(bActEx){objActEx.ExecuteService_Start(ref sServiceName);}
				ISessionManager oSessMgr; bool bReturn; 
				oSessMgr=(ISessionManager)HttpContext.Current.Session["SessionManager"];
				IServiceExecutor exec=oSessMgr.GetServiceExecutor();
				// fet binds the header itk fields in le__hdrseg, the task rows in the multi
				// segment mseg, the state control, and then the single fields in sseg.
				if (sServiceName.ToLower() == "ampl_sumplan_addtsk_ser_fet") 
				{
					sProcessTask="banmaincrfth";
					exec.SetExecutionContext("basamplan","ampl_sumplan_addtsk_ser_fet","amplanmntacplan","amplanmntacplnaddtsk"); 
                    // The third SetSegmentContext argument is true on every segment commented as
                    // multi or combo-multi, and false on the others.
                    exec.SetSegmentContext("le__hdrseg", "3", false, FlowAttribute.SrvOut, false); //Header Segment
                    exec.SetServiceDataSource("itk_date_01", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_date_01", "itk_date_01", string.Empty);
                    exec.SetServiceDataSource("itk_date_02", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_date_02", "itk_date_02", string.Empty);
                    exec.SetServiceDataSource("itk_datetime_01", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_datetime_01", "itk_datetime_01", string.Empty);
                    exec.SetServiceDataSource("itk_datetime_02", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_datetime_02", "itk_datetime_02", string.Empty);
                    exec.SetServiceDataSource("itk_longtext_01", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_longtext_01", "itk_longtext_01", string.Empty);
                    // Numeric bindings carry the precision keys ITKPR_1 to ITKPR_4, matching the
                    // SCT_ITKPR precision views added in AddViewInfo.
                    exec.SetServiceDataSource("itk_numeric_01", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_numeric_01", "itk_numeric_01", "ITKPR_1");
                    exec.SetServiceDataSource("itk_numeric_02", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_numeric_02", "itk_numeric_02", "ITKPR_2");
                    exec.SetServiceDataSource("itk_numeric_03", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_numeric_03", "itk_numeric_03", "ITKPR_3");
                    exec.SetServiceDataSource("itk_numeric_04", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_numeric_04", "itk_numeric_04", "ITKPR_4");
                    exec.SetServiceDataSource("itk_text_01", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_text_01", "itk_text_01", string.Empty);
                    exec.SetServiceDataSource("itk_text_02", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_text_02", "itk_text_02", string.Empty);
                    exec.SetServiceDataSource("itk_text_03", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_text_03", "itk_text_03", string.Empty);
                    exec.SetServiceDataSource("itk_text_04", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_text_04", "itk_text_04", string.Empty);
                    exec.SetServiceDataSource("itk_text_05", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_text_05", "itk_text_05", string.Empty);
                    exec.SetSegmentContext("mseg", "2", true, FlowAttribute.Bi, false); //Multi Segment
                    // Grid bindings name the mlmlttskdet control and a column view. For example,
                    // taskno goes to column 1, taskdesc to 2, and schstartdate to 8, which
                    // AddViewInfo declared as a date.
                    exec.SetServiceDataSource("atano", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "29", string.Empty);
                    exec.SetServiceDataSource("cappropno", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "11", string.Empty);
                    exec.SetServiceDataSource("cwopriorityhide", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "20", string.Empty);
                    exec.SetServiceDataSource("execcategory", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "12", string.Empty);
                    exec.SetServiceDataSource("execphase", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "3", string.Empty);
                    exec.SetServiceDataSource("exptype", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "10", string.Empty);
                    exec.SetServiceDataSource("hdn_jobtype", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "30", string.Empty);
                    exec.SetServiceDataSource("parenttaskno", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "18", string.Empty);
                    exec.SetServiceDataSource("partnumber", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "28", string.Empty);
                    exec.SetServiceDataSource("planningcomments", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "14", string.Empty);
                    exec.SetServiceDataSource("plendtime", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "22", string.Empty);
                    exec.SetServiceDataSource("plstarttime", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "21", string.Empty);
                    exec.SetServiceDataSource("positioncode", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "25", string.Empty);
                    exec.SetServiceDataSource("primwccode", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "13", string.Empty);
                    exec.SetServiceDataSource("priority", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "4", string.Empty);
                    exec.SetServiceDataSource("reltype", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "19", string.Empty);
                    exec.SetServiceDataSource("scheduledate", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "26", string.Empty);
                    exec.SetServiceDataSource("schenddate", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "9", string.Empty);
                    exec.SetServiceDataSource("schstartdate", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "8", string.Empty);
                    exec.SetServiceDataSource("seqno", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "16", string.Empty);
                    exec.SetServiceDataSource("serialno", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "24", string.Empty);
                    exec.SetServiceDataSource("status1", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "7", string.Empty);
                    exec.SetServiceDataSource("taskdesc", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "2", string.Empty);
                    exec.SetServiceDataSource("taskno", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "1", string.Empty);
                    exec.SetServiceDataSource("userstatus", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "17", string.Empty);
                    exec.SetSegmentContext("jallanix_state_segment", "1", false, FlowAttribute.SrvOut, false);
                    // The state control receives the value that is passed to ProcessState after a
                    // successful run.
                    exec.SetServiceDataSource("hdnrt_stcontrol", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "hdnhdnrt_stcontrol", "hdnhdnrt_stcontrol", string.Empty);
                    exec.SetSegmentContext("sseg", "2", false, FlowAttribute.SrvOut, false);
                    exec.SetServiceDataSource("acregno", FlowAttribute.Bi, "amplanmntacplnaddtsk", "dspacregno", "dspacregno", string.Empty);
                    exec.SetServiceDataSource("customerorder", FlowAttribute.Bi, "amplanmntacplnaddtsk", "txtcustomerno", "txtcustomerno", string.Empty);
                    exec.SetServiceDataSource("doccategory", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbdoccategory", "cmbdoccategory", string.Empty);
                    exec.SetServiceDataSource("execcategory1", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbexeccategory1", "cmbexeccategory1", string.Empty);
                    exec.SetServiceDataSource("execwc", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbexecwc", "cmbexecwc", string.Empty);
                    exec.SetServiceDataSource("flightno2", FlowAttribute.Bi, "amplanmntacplnaddtsk", "txtflightno", "txtflightno", string.Empty);
                    exec.SetServiceDataSource("hdnexecdoctype", FlowAttribute.Bi, "amplanmntacplnaddtsk", "hdnhdnexecdoctype", "hdnhdnexecdoctype", string.Empty);
                    // pckgno is the only single field bound SrvIn in this branch; the other single
                    // fields are Bi.
                    exec.SetServiceDataSource("pckgno", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "dsppckgno", "dsppckgno", string.Empty);
                    exec.SetServiceDataSource("pckgstatus", FlowAttribute.Bi, "amplanmntacplnaddtsk", "dspstatus1", "dspstatus1", string.Empty);
                    exec.SetServiceDataSource("pckgtype", FlowAttribute.Bi, "amplanmntacplnaddtsk", "dsppckgtype", "dsppckgtype", string.Empty);
                    exec.SetServiceDataSource("primwccode", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbprimwccode1", "cmbprimwccode1", string.Empty);
                    exec.SetServiceDataSource("priority", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbpriority1", "cmbpriority1", string.Empty);
                    exec.SetServiceDataSource("schenddate", FlowAttribute.Bi, "amplanmntacplnaddtsk", "dspschenddt", "dspschenddt", string.Empty);
                    exec.SetServiceDataSource("schstartdate", FlowAttribute.Bi, "amplanmntacplnaddtsk", "dspschstdt", "dspschstdt", string.Empty);
                    exec.SetServiceDataSource("userstatus", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbuserstatus", "cmbuserstatus", string.Empty);
                    exec.SetServiceDataSource("usersts", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbusersts", "cmbusersts", string.Empty);
					// A false result skips ProcessState, but the end hook still runs before the
					// result is returned.
					bResults = exec.ExecuteService();
					sMTD = exec.GetLastOutMTD(); 
					// fet and ini both pass the task name tskstdscreeninit to ProcessState.
					// sProcessTask is set in every branch but passed only by sub.
					if (bResults) {bReturn= ctrlState.ProcessState("BasAMPlan","amplanmntacplan","amplanmntacplnaddtsk", sMTD, sServiceName, "tskstdscreeninit",m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));}
					if(bActEx){objActEx.ExecuteService_End(ref sServiceName);}
					return bResults;
				}
				// In ini, every segment is combo-multi with the last argument true, and each fills
				// either a header combo or a grid combo column.
				if (sServiceName.ToLower() == "ampl_sumplan_addtsk_ser_ini") 
				{	sProcessTask="banmaincrinit";			
					exec.SetExecutionContext("basamplan","ampl_sumplan_addtsk_ser_ini","amplanmntacplan","amplanmntacplnaddtsk"); 
                    exec.SetSegmentContext("doccat_cmbseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    exec.SetServiceDataSource("doccategory", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbdoccategory", "cmbdoccategory", string.Empty);
                    exec.SetSegmentContext("execcat_cmbmseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    exec.SetServiceDataSource("execcategory", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "12", string.Empty);
                    exec.SetSegmentContext("execcat_cmbseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    exec.SetServiceDataSource("execcategory1", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbexeccategory1", "cmbexeccategory1", string.Empty);
                    exec.SetSegmentContext("execphase_cmbmseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    exec.SetServiceDataSource("execphase", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "3", string.Empty);
                    exec.SetSegmentContext("execwc_cmbmseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    // The same service field primwccode appears under three segments, bound to
                    // grid column 13, cmbexecwc and cmbprimwccode1. Each binding follows the
                    // SetSegmentContext call it is grouped under.
                    exec.SetServiceDataSource("primwccode", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "13", string.Empty);
                    exec.SetSegmentContext("execwc_cmbseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    exec.SetServiceDataSource("primwccode", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbexecwc", "cmbexecwc", string.Empty);
                    exec.SetSegmentContext("exptype_cmbseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    exec.SetServiceDataSource("designparamcode04", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "15", string.Empty);
                    exec.SetServiceDataSource("exptype", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "10", string.Empty);
                    exec.SetSegmentContext("jobtype_seg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    exec.SetServiceDataSource("hdn_jobtype", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "30", string.Empty);
                    exec.SetServiceDataSource("jobtype_mlt", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "27", string.Empty);
                    exec.SetSegmentContext("primwc_cmbseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    exec.SetServiceDataSource("primwccode", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbprimwccode1", "cmbprimwccode1", string.Empty);
                    exec.SetSegmentContext("priority_cmbmseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    exec.SetServiceDataSource("cwoprioritycode", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "6", string.Empty);
                    exec.SetServiceDataSource("priority", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "4", string.Empty);
                    exec.SetSegmentContext("priority_cmbseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    // cwoprioritycode and priority both land in cmbpriority1, one in its hidden
                    // view hcwopriorityhide and the other in its visible view.
                    exec.SetServiceDataSource("cwoprioritycode", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbpriority1", "hcwopriorityhide", string.Empty);
                    exec.SetServiceDataSource("priority", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbpriority1", "cmbpriority1", string.Empty);
                    exec.SetSegmentContext("usrsts_defsseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    exec.SetServiceDataSource("usersts", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbusersts", "cmbusersts", string.Empty);
                    exec.SetSegmentContext("usrsts_mltsseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    exec.SetServiceDataSource("userstatus", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "17", string.Empty);
                    exec.SetSegmentContext("usrsts_pkgsseg", "1", true, FlowAttribute.Bi, true); //ComboMulti Segment
                    exec.SetServiceDataSource("userstatus", FlowAttribute.Bi, "amplanmntacplnaddtsk", "cmbuserstatus", "cmbuserstatus", string.Empty);
					// Execution and state processing follow the same steps as the fet branch.
					bResults = exec.ExecuteService();  
					sMTD = exec.GetLastOutMTD(); 
					if (bResults) {bReturn= ctrlState.ProcessState("BasAMPlan","amplanmntacplan","amplanmntacplnaddtsk", sMTD, sServiceName,"tskstdscreeninit",m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));} 
					if(bActEx){objActEx.ExecuteService_End(ref sServiceName);}
					return bResults;
				}
				// sub sends the header itk fields out, binds the grid twice (Bi through mrseg and
				// SrvIn through mseg), binds the state control, and binds single fields that are
				// mostly SrvOut.
				if (sServiceName.ToLower() == "ampl_sumplan_addtsk_ser_sub")
				{	sProcessTask="banmaincramplantr";
					exec.SetExecutionContext("basamplan","ampl_sumplan_addtsk_ser_sub","amplanmntacplan","amplanmntacplnaddtsk"); 
                    exec.SetSegmentContext("le__hdrseg", "3", false, FlowAttribute.SrvOut, false); //Header Segment
                    exec.SetServiceDataSource("itk_date_01", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_date_01", "itk_date_01", string.Empty);
                    exec.SetServiceDataSource("itk_date_02", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_date_02", "itk_date_02", string.Empty);
                    exec.SetServiceDataSource("itk_datetime_01", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_datetime_01", "itk_datetime_01", string.Empty);
                    exec.SetServiceDataSource("itk_datetime_02", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_datetime_02", "itk_datetime_02", string.Empty);
                    exec.SetServiceDataSource("itk_longtext_01", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_longtext_01", "itk_longtext_01", string.Empty);
                    exec.SetServiceDataSource("itk_numeric_01", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_numeric_01", "itk_numeric_01", "ITKPR_1");
                    exec.SetServiceDataSource("itk_numeric_02", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_numeric_02", "itk_numeric_02", "ITKPR_2");
                    exec.SetServiceDataSource("itk_numeric_03", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_numeric_03", "itk_numeric_03", "ITKPR_3");
                    exec.SetServiceDataSource("itk_numeric_04", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_numeric_04", "itk_numeric_04", "ITKPR_4");
                    exec.SetServiceDataSource("itk_text_01", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_text_01", "itk_text_01", string.Empty);
                    exec.SetServiceDataSource("itk_text_02", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_text_02", "itk_text_02", string.Empty);
                    exec.SetServiceDataSource("itk_text_03", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_text_03", "itk_text_03", string.Empty);
                    exec.SetServiceDataSource("itk_text_04", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_text_04", "itk_text_04", string.Empty);
                    exec.SetServiceDataSource("itk_text_05", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "itk_text_05", "itk_text_05", string.Empty);
                    // mrseg binds the grid with Bi flow. Compared with fet, it adds
                    // cwoprioritycode on column 6 and names column 12 execcategory1 and column 13
                    // execwc1.
                    exec.SetSegmentContext("mrseg", "2", true, FlowAttribute.Bi, false); //Multi Segment
                    exec.SetServiceDataSource("atano", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "29", string.Empty);
                    exec.SetServiceDataSource("cappropno", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "11", string.Empty);
                    exec.SetServiceDataSource("cwoprioritycode", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "6", string.Empty);
                    exec.SetServiceDataSource("cwopriorityhide", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "20", string.Empty);
                    exec.SetServiceDataSource("execcategory1", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "12", string.Empty);
                    exec.SetServiceDataSource("execphase", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "3", string.Empty);
                    exec.SetServiceDataSource("execwc1", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "13", string.Empty);
                    exec.SetServiceDataSource("exptype", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "10", string.Empty);
                    exec.SetServiceDataSource("hdn_jobtype", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "30", string.Empty);
                    exec.SetServiceDataSource("parenttaskno", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "18", string.Empty);
                    exec.SetServiceDataSource("partnumber", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "28", string.Empty);
                    exec.SetServiceDataSource("planningcomments", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "14", string.Empty);
                    exec.SetServiceDataSource("plendtime", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "22", string.Empty);
                    exec.SetServiceDataSource("plstarttime", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "21", string.Empty);
                    exec.SetServiceDataSource("positioncode", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "25", string.Empty);
                    exec.SetServiceDataSource("priority", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "4", string.Empty);
                    exec.SetServiceDataSource("reltype", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "19", string.Empty);
                    exec.SetServiceDataSource("scheduledate", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "26", string.Empty);
                    exec.SetServiceDataSource("schenddate", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "9", string.Empty);
                    exec.SetServiceDataSource("schstartdate", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "8", string.Empty);
                    exec.SetServiceDataSource("seqno", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "16", string.Empty);
                    exec.SetServiceDataSource("serialno", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "24", string.Empty);
                    exec.SetServiceDataSource("status1", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "7", string.Empty);
                    exec.SetServiceDataSource("taskdesc", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "2", string.Empty);
                    exec.SetServiceDataSource("taskno", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "1", string.Empty);
                    exec.SetServiceDataSource("userstatus", FlowAttribute.Bi, "amplanmntacplnaddtsk", "mlmlttskdet", "17", string.Empty);
                    // mseg sends grid rows with SrvIn, including modeflag and the extra columns 31
                    // to 36 with the ITKPR_G1 and ITKPR_G2 precisions, which mrseg does not carry.
                    exec.SetSegmentContext("mseg", "2", true, FlowAttribute.SrvIn, false); //Multi Segment
                    exec.SetServiceDataSource("atano", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "29", string.Empty);
                    exec.SetServiceDataSource("cappropno", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "11", string.Empty);
                    exec.SetServiceDataSource("cwoprioritycode", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "6", string.Empty);
                    exec.SetServiceDataSource("cwopriorityhide", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "20", string.Empty);
                    exec.SetServiceDataSource("execcategory1", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "12", string.Empty);
                    exec.SetServiceDataSource("execphase", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "3", string.Empty);
                    exec.SetServiceDataSource("execwc1", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "13", string.Empty);
                    exec.SetServiceDataSource("exptype", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "10", string.Empty);
                    exec.SetServiceDataSource("hdn_jobtype", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "30", string.Empty);
                    exec.SetServiceDataSource("itk_grid_date_01", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "34", string.Empty);
                    exec.SetServiceDataSource("itk_grid_numeric_01", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "35", "ITKPR_G1");
                    exec.SetServiceDataSource("itk_grid_numeric_02", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "36", "ITKPR_G2");
                    exec.SetServiceDataSource("itk_grid_text_01", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "31", string.Empty);
                    exec.SetServiceDataSource("itk_grid_text_02", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "32", string.Empty);
                    exec.SetServiceDataSource("itk_grid_text_03", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "33", string.Empty);
                    exec.SetServiceDataSource("modeflag", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "modeflag", string.Empty);
                    exec.SetServiceDataSource("parenttaskno", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "18", string.Empty);
                    exec.SetServiceDataSource("partnumber", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "28", string.Empty);
                    exec.SetServiceDataSource("planningcomments", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "14", string.Empty);
                    exec.SetServiceDataSource("plendtime", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "22", string.Empty);
                    exec.SetServiceDataSource("plstarttime", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "21", string.Empty);
                    exec.SetServiceDataSource("positioncode", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "25", string.Empty);
                    exec.SetServiceDataSource("priority", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "4", string.Empty);
                    exec.SetServiceDataSource("reltype", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "19", string.Empty);
                    exec.SetServiceDataSource("scheduledate", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "26", string.Empty);
                    exec.SetServiceDataSource("schenddate", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "9", string.Empty);
                    exec.SetServiceDataSource("schstartdate", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "8", string.Empty);
                    exec.SetServiceDataSource("seqno", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "16", string.Empty);
                    exec.SetServiceDataSource("serialno", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "24", string.Empty);
                    exec.SetServiceDataSource("status1", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "7", string.Empty);
                    exec.SetServiceDataSource("taskdesc", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "2", string.Empty);
                    exec.SetServiceDataSource("taskno", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "1", string.Empty);
                    exec.SetServiceDataSource("userstatus", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "mlmlttskdet", "17", string.Empty);
                    exec.SetSegmentContext("jallanix_state_segment", "1", false, FlowAttribute.SrvOut, false);
                    exec.SetServiceDataSource("hdnrt_stcontrol", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "hdnhdnrt_stcontrol", "hdnhdnrt_stcontrol", string.Empty);
                    exec.SetSegmentContext("sseg", "2", false, FlowAttribute.SrvOut, false);
                    // acregno, pckgno and pckgtype are SrvIn and hdnexecdoctype is Bi. Every other
                    // single field here is SrvOut, including guid into hdnguid.
                    exec.SetServiceDataSource("acregno", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "dspacregno", "dspacregno", string.Empty);
                    exec.SetServiceDataSource("capexprono", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "txtcapexprono", "txtcapexprono", string.Empty);
                    exec.SetServiceDataSource("customerorder", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "txtcustomerno", "txtcustomerno", string.Empty);
                    exec.SetServiceDataSource("doccategory", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "cmbdoccategory", "cmbdoccategory", string.Empty);
                    exec.SetServiceDataSource("execcategory1", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "cmbexeccategory1", "cmbexeccategory1", string.Empty);
                    exec.SetServiceDataSource("execwc", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "cmbexecwc", "cmbexecwc", string.Empty);
                    exec.SetServiceDataSource("flightno", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "txtflightno", "txtflightno", string.Empty);
                    exec.SetServiceDataSource("guid", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "hdnguid", "hdnguid", string.Empty);
                    exec.SetServiceDataSource("hdnexecdoctype", FlowAttribute.Bi, "amplanmntacplnaddtsk", "hdnhdnexecdoctype", "hdnhdnexecdoctype", string.Empty);
                    exec.SetServiceDataSource("pckgenddt", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "dspschenddt", "dspschenddt", string.Empty);
                    exec.SetServiceDataSource("pckgno", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "dsppckgno", "dsppckgno", string.Empty);
                    exec.SetServiceDataSource("pckgstatus", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "dspstatus1", "dspstatus1", string.Empty);
                    exec.SetServiceDataSource("pckgstdt", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "dspschstdt", "dspschstdt", string.Empty);
                    exec.SetServiceDataSource("pckgtype", FlowAttribute.SrvIn, "amplanmntacplnaddtsk", "dsppckgtype", "dsppckgtype", string.Empty);
                    exec.SetServiceDataSource("primwccode", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "cmbprimwccode1", "cmbprimwccode1", string.Empty);
                    exec.SetServiceDataSource("priority", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "cmbpriority1", "cmbpriority1", string.Empty);
                    exec.SetServiceDataSource("userstatus", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "cmbuserstatus", "cmbuserstatus", string.Empty);
                    exec.SetServiceDataSource("usersts", FlowAttribute.SrvOut , "amplanmntacplnaddtsk", "cmbusersts", "cmbusersts", string.Empty);
					bResults = exec.ExecuteService(); 
					sMTD = exec.GetLastOutMTD(); 
					// Only this branch passes sProcessTask, banmaincramplantr, which is also the
					// first task case in GetTaskData.
					if (bResults) {bReturn= ctrlState.ProcessState("BasAMPlan","amplanmntacplan","amplanmntacplnaddtsk", sMTD, sServiceName, sProcessTask, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));} 
					if(bActEx){objActEx.ExecuteService_End(ref sServiceName);}
					return bResults;
				} 
				else {throw new Exception ("Invalid Service");} 
			}
			catch(Exception Ex){if(bActEx){objActEx.ExecuteService_ErrHdlr(ref sServiceName,ref Ex);}FillMessageObject("amplanmntacplnaddtsk : ExecuteService(sServiceName = "+"\""+sServiceName+"\""+")","ILBO0019",Ex.Message);throw new Exception(Ex.Message,Ex);}
			
		}
		#endregion

		#region FillMessageObject
		/// <summary>
		/// Passes the error data to the extension hook, then adds one message to the session
		/// message object with the error number, text and method description. Every failure inside
		/// is swallowed, including a hook failure that skips the session message. Reporting
		/// therefore never replaces the exception the caller is about to rethrow.
		/// </summary>
		private void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage)
		{
			try
			{
				if(bActEx){objActEx.FillMessageObject(sMethod,sErrNumber,sErrMessage);}
				ISessionManager oSessMgr; IMessage oMsg;
				oSessMgr=(ISessionManager)HttpContext.Current.Session["SessionManager"];
				oMsg=oSessMgr.GetMessageObject();
				oMsg.AddMessage(sErrNumber,sErrMessage,sMethod, string.Empty ,"5");
				
			}
			catch (Exception){}
		}
		#endregion

		#endregion
	}
	#endregion
}
