/*
 * Builds the server-side object for one screen of an aircraft maintenance planning activity: a
 * partial class that holds every control, and serves as both the screen logic object and the
 * context. The constructor first allocates all controls. It then loads dynamic-link and
 * control-extension tables keyed by component, activity and screen code, and reads a flag string
 * from an application callout. The first flag character decides whether an action extension object
 * is loaded by reflection; the second sets the client extension flag. Four action extension hooks
 * share htContextItems by reference, and Clear later releases the control-state and dynamic-link
 * helpers.
 */
#pragma warning disable 1591

namespace amplanmntacplan
{
	using System;
	using Ramco.VW.RT.Web.Core;
	using System.Collections;
	using Ramco.VW.RT.Web.Controls;
	

	[Serializable()]
	internal partial class amplanmntacplanent : Ramco.VW.RT.Web.Core.IILBO, Ramco.VW.RT.Web.Core.IContext
	{
		/// <summary>
		/// Order matters here: controls are allocated first, then helper fields are reset. Link and
		/// extension tables load next, extension flags are read, and view info, context values and
		/// control setup follow. Each action extension hook fires at a fixed point between these
		/// steps.
		/// </summary>
		public amplanmntacplanent()
		{
			// Every control field gets a fresh instance before any later step runs, so the
			// view-info and control setup calls below receive non-null controls rather than
			// defaults.
			this.m_conrvwrt_cctxt_component = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conrvwrt_cctxt_ou = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conrvwrt_lctxt_ou = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conchkallall = new Ramco.VW.RT.Web.Controls.Check();
			this.m_conchkdefmaintitem = new Ramco.VW.RT.Web.Controls.Check();
			this.m_conchkflgtschedule = new Ramco.VW.RT.Web.Controls.Check();
			this.m_conchkmel = new Ramco.VW.RT.Web.Controls.Check();
			this.m_concmbaddsrchon2 = new Ramco.VW.RT.Web.Controls.Combo();
			this.hiddenWorkCenterCombo = new Ramco.VW.RT.Web.Controls.Combo();
			this.m_concmbcmbhidepackagetype = new Ramco.VW.RT.Web.Controls.Combo();
			this.m_concmbdispopt1 = new Ramco.VW.RT.Web.Controls.Combo();
			this.m_concmbmaintitem = new Ramco.VW.RT.Web.Controls.Combo();
			this.m_concmbplnele = new Ramco.VW.RT.Web.Controls.Combo();
			this.m_concmbplnstatus = new Ramco.VW.RT.Web.Controls.Combo();
			this.m_concmbprt = new Ramco.VW.RT.Web.Controls.Combo();
			this.m_concmbremday = new Ramco.VW.RT.Web.Controls.Combo();
			this.m_concmbwccode1 = new Ramco.VW.RT.Web.Controls.Combo();
			this.m_concmbwccode3 = new Ramco.VW.RT.Web.Controls.Combo();
			this.m_condspaddsrchon2vl = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdncsouinstance = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdndtformathide = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdngantt1acregno = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdngantt1taskno = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdngantt1tsfromdt = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdngantt1tstodt = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdngantt2tsfromdt = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdngantt2tstodt = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdngplineno1 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdngplineno2 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdngplineno3 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdngplineno4 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdngpnumber = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnguid2 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnhdnexecdoctype = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnhdngantt4wcno = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnhdnrt_stcontrol = new Ramco.VW.RT.Web.Controls.Edit();
			this.hiddenTextFlagEdit = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnlaunrelpckg = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnlinenumber = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnmaintobject = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnpackagenumber = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnpackgno = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnpackgtype = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnpartnohide = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnpassword = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnpkgsltganttrefon = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnprojectid = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnserialnohide = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnslotnumber = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnsrccompcode = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdntaskno1 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdntransact = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdntxtguidhide = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdntxthideallpackagetype = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdntxthidepackageno = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdntxthidepackagetype = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnusername = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnwc_slot_flag = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnwc_slot_sp_flag = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhdnworkcenterno = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhidhbacno = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conhidhbchngdet = new Ramco.VW.RT.Web.Controls.Edit();
			this.hiddenWorkCenterEdit = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_date_01 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_date_02 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_datetime_01 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_datetime_02 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_longtext_01 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_numeric_01 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_numeric_02 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_numeric_03 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_numeric_04 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_select_link = new Ramco.VW.RT.Web.Controls.Combo();
			this.m_conitk_text_01 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_text_02 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_text_03 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_text_04 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_conitk_text_05 = new Ramco.VW.RT.Web.Controls.Edit();
			// The Multiline controls are allocated here like the single-value controls; the
			// constructor itself fills none of them.
			this.m_conmlmltacdet = new Ramco.VW.RT.Web.Controls.Multiline();
			this.m_conmlslotmlt = new Ramco.VW.RT.Web.Controls.Multiline();
			this.workUnitDetailsMultiline = new Ramco.VW.RT.Web.Controls.Multiline();
			this.workUnitMultiline = new Ramco.VW.RT.Web.Controls.Multiline();
			this.m_contxtaddsrchval = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtctxt_component = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtdeftype1 = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtdtformat = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtdtformatint = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtdtvalue = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtfrmdate = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtfromtodt = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtguidhide = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxthideacseqno = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxthidecaptionplannindtls = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxthidecaptionplansummarydtls = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxthidecaptionwudtls = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxthidenrcrds = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtmaintitem = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtoucodehide = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtplandetails = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtprt = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxtremday = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxttimeformat = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxttimeformatint = new Ramco.VW.RT.Web.Controls.Edit();
			this.m_contxttodate = new Ramco.VW.RT.Web.Controls.Edit();
			// objActEx stays null unless the flag string enables the action extension and its
			// creation succeeds.
			this.objActEx = null;
			// The table has to exist before the first hook, because Constructor_Start and the
			// later hooks receive it by reference and may add entries that persist across all four
			// calls.
			this.htContextItems = new Hashtable();
			

			// These explicit null and false defaults are overwritten a few lines below:
			// oAppCallOut, ctrlState, oDlink and controlExtensions are all reassigned in this
			// constructor.
			this.oAppCallOut = null;

			this.ctrlState = null;

			this.plfrt_glv_ctrlpublish = new Ramco.VW.RT.Web.Controls.Edit();


			this.controlExtensions = null;
			this.controlExtensionsReady = false;


			this.oDlink = null;
			this.bLink = false;

			//
            //New section: Instantiate internal variables, and invoke action extensibility via callout object
            //

            //Instantiate dynamic links
            oDlink = new Jallanix.Ui.Norvano.Utility.DynamicLink();
            // bLink records the result of loading link data for this component, activity and
            // screen code; the same three identifiers are passed to the callout and control
            // extensions below.
            bLink = oDlink.InitializeLinkData("BasAMPlan", "amplanmntacplan", "amplanmntacplanent");

            //Instantiate control extensions
            controlExtensions = new Jallanix.Ui.Norvano.Utility.ControlExtensions();
            // The fourth argument is an empty string here; controlExtensionsReady keeps whatever
            // InitializeCETable returns.
            controlExtensionsReady = controlExtensions.InitializeCETable("BasAMPlan", "amplanmntacplan", "amplanmntacplanent",string.Empty);
            
            //Instantiate Action Extension and call its constructor methods
            //Call AE method: Constructor_Start
            //Call AE method: Constructor_After_AddViewInfo
            //Call AE method: Constructor_After_InitializeControls
            //Call AE method: Constructor_End
			string strAEFlags = string.Empty;
			// The callout object is used only to fetch the flag string and is disposed straight
			// after, before any hook runs.
			oAppCallOut = new Jallanix.Itk.Norvano.Callout.ApplicationCallOut();
           	// The third argument is empty and the last is 0; the returned string carries one
           	// character per extension kind, position 0 for action and position 1 for client
           	// extension.
           	strAEFlags = oAppCallOut.GetApplicationCallOut("BasAMPlan","amplanmntacplan", string.Empty,"amplanmntacplanent", 0);

			// A null or empty flag string skips both checks, leaving bActEx and bClientEx false,
			// so no hook is called and objActEx stays null.
			if (!string.IsNullOrEmpty(strAEFlags))
			{
				//1st character in strAEFlags returned is for 'Action Extension'
				if ( string.Compare(strAEFlags.Substring(0,1),"y", true) == 0 )
				{
					// The flag is set before creation is attempted and reset in the catch, so it
					// ends true only when an instance exists. Example: flags "Yn" give bActEx true
					// if the type loads and bClientEx false.
					this.bActEx = true;
					try
					{
						// The type is created by assembly and type name and unwrapped from its
						// handle. A load failure or an InvalidCastException from the interface
						// cast both land in the catch below.
						this.objActEx = (Jallanix.Ramco.WebCallout.Interface.IIlboCallOut)Activator.CreateInstance("amplanmntacplan_", "amplanmntacplan_.amplanmntacplanent").Unwrap();
					}
					catch (System.Exception) //  if the Activator.CreateInstance call failed (for any reason, for instance dll not found), set the Action Extension call flag to 'false'

					{
							// With the flag back to false, every later hook call is skipped and
							// the constructor proceeds as if no extension were configured.
							this.bActEx = false;
					}
				}
				// This comparison reads the second character, so it needs a string of at least two
				// characters. A one-character string such as "Y" makes Substring throw here,
				// outside any try block, and the constructor fails.
				if ( string.Compare(strAEFlags.Substring(1,1),"y", true) == 0 )
				{
					// The match is case-insensitive, so "Y" and "y" both enable the client
					// extension flag.
					this.bClientEx = true;
				}
			}
			// Dispose runs only when the flag reads above complete, since an exception at position
			// 1 skips it. The field still refers to the disposed callout afterwards, so it must
			// not be reused.
			oAppCallOut.Dispose();

            //Call AE method: Constructor_Start
			if (this.bActEx)
				objActEx.Constructor_Start(ref this.htContextItems);

			// Constructor_Start above runs outside this block, so its exceptions propagate
			// unwrapped. Anything thrown from here through Constructor_End is rewrapped by the
			// catch.
			try
			{
				///Instantiate internal variables, controls
				ctrlState = new Jallanix.Ui.Norvano.Utility.ControlState();
				// AddViewInfo runs after ctrlState exists and before the ICT_* context values are
				// set. A hook placed after it therefore sees view info but no context attributes
				// yet.
				this.AddViewInfo();
				//Call AE method: Constructor_After_AddViewInfo
				if (this.bActEx)
					objActEx.Constructor_After_AddViewInfo(ref this.htContextItems);

				//Set context attributes
				SetContextValue("ICT_COMPONENTNAME", "BasAMPlan");
				// The context values are written between view info and control setup, so
				// InitializeControls and the two later hooks can read the component, activity and
				// screen names.
				SetContextValue("ICT_COMPONENTDESCRIPTION", "Aircraft Maintenance Planning");
				SetContextValue("ICT_ACTIVITYNAME", "amplanmntacplan");
				SetContextValue("ICT_ACTIVITYDESCRIPTION", "Plan Aircraft Maintenance");
				SetContextValue("ICT_ILBOCODE", "amplanmntacplanent");
				SetContextValue("ICT_ILBODESCRIPTION", "Review Fleet Maintenance Plan");
				// Control setup runs after context values are in place and before the last two
				// extension hooks, which can therefore adjust initialized controls.
				InitializeControls();

				if (this.bActEx)
					objActEx.Constructor_After_InitializeControls(ref this.htContextItems);
			
				//Call AE method: Constructor_End
				if (this.bActEx)
					objActEx.Constructor_End(ref this.htContextItems);

			}
			catch (System.Exception ex)
			{
				// The rethrow keeps the message and places the original exception in
				// InnerException. Callers catching specific exception types see System.Exception
				// and must inspect the inner one.
				throw new System.Exception(ex.Message, ex);
			}
		}

		#region "Declarations"
		/// <summary>
		/// One field exists per control allocated in the constructor; names and types match
		/// one-to-one, so adding a control means changing both places.
		/// </summary>
		private Ramco.VW.RT.Web.Controls.Edit m_conrvwrt_cctxt_component;
		private Ramco.VW.RT.Web.Controls.Edit m_conrvwrt_cctxt_ou;
		private Ramco.VW.RT.Web.Controls.Edit m_conrvwrt_lctxt_ou;
		private Ramco.VW.RT.Web.Controls.Check m_conchkallall;
		private Ramco.VW.RT.Web.Controls.Check m_conchkdefmaintitem;
		private Ramco.VW.RT.Web.Controls.Check m_conchkflgtschedule;
		private Ramco.VW.RT.Web.Controls.Check m_conchkmel;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbaddsrchon2;
		private Ramco.VW.RT.Web.Controls.Combo hiddenWorkCenterCombo;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbcmbhidepackagetype;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbdispopt1;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbmaintitem;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbplnele;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbplnstatus;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbprt;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbremday;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbwccode1;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbwccode3;
		private Ramco.VW.RT.Web.Controls.Edit m_condspaddsrchon2vl;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdncsouinstance;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdndtformathide;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdngantt1acregno;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdngantt1taskno;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdngantt1tsfromdt;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdngantt1tstodt;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdngantt2tsfromdt;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdngantt2tstodt;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdngplineno1;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdngplineno2;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdngplineno3;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdngplineno4;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdngpnumber;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnguid2;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnhdnexecdoctype;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnhdngantt4wcno;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnhdnrt_stcontrol;
		private Ramco.VW.RT.Web.Controls.Edit hiddenTextFlagEdit;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnlaunrelpckg;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnlinenumber;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnmaintobject;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnpackagenumber;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnpackgno;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnpackgtype;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnpartnohide;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnpassword;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnpkgsltganttrefon;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnprojectid;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnserialnohide;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnslotnumber;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnsrccompcode;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdntaskno1;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdntransact;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdntxtguidhide;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdntxthideallpackagetype;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdntxthidepackageno;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdntxthidepackagetype;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnusername;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnwc_slot_flag;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnwc_slot_sp_flag;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnworkcenterno;
		private Ramco.VW.RT.Web.Controls.Edit m_conhidhbacno;
		private Ramco.VW.RT.Web.Controls.Edit m_conhidhbchngdet;
		private Ramco.VW.RT.Web.Controls.Edit hiddenWorkCenterEdit;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_date_01;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_date_02;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_datetime_01;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_datetime_02;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_longtext_01;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_numeric_01;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_numeric_02;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_numeric_03;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_numeric_04;
		private Ramco.VW.RT.Web.Controls.Combo m_conitk_select_link;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_01;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_02;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_03;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_04;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_05;
		private Ramco.VW.RT.Web.Controls.Multiline m_conmlmltacdet;
		private Ramco.VW.RT.Web.Controls.Multiline m_conmlslotmlt;
		private Ramco.VW.RT.Web.Controls.Multiline workUnitDetailsMultiline;
		private Ramco.VW.RT.Web.Controls.Multiline workUnitMultiline;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtaddsrchval;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtctxt_component;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtdeftype1;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtdtformat;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtdtformatint;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtdtvalue;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtfrmdate;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtfromtodt;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtguidhide;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthideacseqno;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthidecaptionplannindtls;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthidecaptionplansummarydtls;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthidecaptionwudtls;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthidenrcrds;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtmaintitem;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtoucodehide;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtplandetails;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtprt;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtremday;
		private Ramco.VW.RT.Web.Controls.Edit m_contxttimeformat;
		private Ramco.VW.RT.Web.Controls.Edit m_contxttimeformatint;
		private Ramco.VW.RT.Web.Controls.Edit m_contxttodate;
		#endregion

		#region "Additional Declaration"
		/// <summary>
		/// Non-null only when bActEx is true after construction; every call through it is guarded
		/// by that flag.
		/// </summary>
		Jallanix.Ramco.WebCallout.Interface.IIlboCallOut objActEx;
		/// <summary>
		/// This table is passed by reference to every action extension hook, so entries written by
		/// the extension in one hook are visible in the next.
		/// </summary>
		private System.Collections.Hashtable htContextItems;
		/// <summary>
		/// After construction this still refers to the callout disposed at the end of flag reading.
		/// </summary>
		private Jallanix.Itk.Norvano.Callout.ApplicationCallOut oAppCallOut; 
		//-- An ILBO should contain an object for calling its Action Extension (external code), and also supply itk with a hashtable. This
		//-- hashtable will be accessible from within the Action Extension code during every Callout event

		//Flags for Action Extension and Client Extension
		private bool bActEx;
		/// <summary>
		/// Set from the second flag character; it stays false when the flag string is empty or the
		/// character is anything but "y" or "Y".
		/// </summary>
		private bool bClientEx;


		#region "Generate local variables for Control State and Control Publish business logic"
		/// <summary>
		/// Created inside the constructor's try block before AddViewInfo and released by Clear,
		/// which also sets it to null.
		/// </summary>
		Jallanix.Ui.Norvano.Utility.ControlState ctrlState;


		//Variable for Control Publish Display Label
		private Ramco.VW.RT.Web.Controls.Edit plfrt_glv_ctrlpublish;

		#endregion
		//Declaration for Control Extensions
		private Jallanix.Ui.Norvano.Utility.ControlExtensions controlExtensions;
		/// <summary>
		/// Holds the result of InitializeCETable; it keeps the false default only if that call is
		/// never reached.
		/// </summary>
		private bool controlExtensionsReady;
		//Declaration for Dynamic Links
		private Jallanix.Ui.Norvano.Utility.DynamicLink oDlink;
		/// <summary>
		/// Holds the result of InitializeLinkData for this screen; oDlink itself is released by
		/// Clear regardless of this value.
		/// </summary>
		private bool bLink;


		#endregion

		#region "Additional methods"
		/// <summary>
		/// Each helper gets its own Clear call and is then set to null, and the null checks make a
		/// second call a no-op. controlExtensions, objActEx and the controls are left untouched, so
		/// only ctrlState and oDlink become unusable afterwards.
		/// </summary>
		public void Clear()
		{
			if (ctrlState != null)
			{
				ctrlState.Clear();
				ctrlState=null;
			}	
			if (oDlink != null)
			{
				oDlink.Clear();
				oDlink=null;
			}	
		}

		#endregion



	}
}
