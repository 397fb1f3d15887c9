/*
 * Builds the server-side model of the amplanmntacplanmn screen: it creates one runtime control
 * object per field, gives them data views and identities, and records the component, activity and
 * ILBO codes in the context. The constructor drives all of it, in this order: link and
 * control-extension tables, an optional call-out lookup, AddViewInfo, then InitializeControls.
 * When a call-out object loads, its hooks run between these steps. All the hooks share one
 * Hashtable passed by reference, so a value stored by an early hook is visible to later ones.
 * Setup failures are logged, wrapped and rethrown, and Clear later releases the control state and
 * link object.
 */
using System;
using System.Collections;
using Ramco.VW.RT.Web;
using Ramco.VW.RT.Web.Core;
using Ramco.VW.RT.Web.Controls;
using Jallanix.Ui.Norvano.Utility;
/// <summary>
/// ILBO amplanmntacplanmn
/// </summary>
/// 

namespace amplanmntacplan
{                                             
	[Serializable()]	       
	internal partial class amplanmntacplanmn : IILBO, IContext
	{
		/// <summary>
		/// Controls for the header fields, hidden values and work-unit grid. Each is created in the
		/// constructor and given views in AddViewInfo, and most also get an identity in
		/// InitializeControls. The framework refers to them by the string names passed in those
		/// calls, not by these field names, so renaming a field does not change what the screen
		/// binds to.
		/// </summary>
		private Ramco.VW.RT.Web.Controls.Edit m_conrvwrt_cctxt_component;
		private Ramco.VW.RT.Web.Controls.Edit m_conrvwrt_cctxt_ou;
		private Ramco.VW.RT.Web.Controls.Edit m_conrvwrt_lctxt_ou;
		/// <summary>
		/// The seven Check controls store "1" when checked and "0" when unchecked, as set at the
		/// end of InitializeControls. Code that reads or writes their values has to use those
		/// strings, not booleans.
		/// </summary>
		private Ramco.VW.RT.Web.Controls.Check m_concball;
		private Ramco.VW.RT.Web.Controls.Check m_concbcomprem;
		private Ramco.VW.RT.Web.Controls.Check m_concbdefmaintitems;
		private Ramco.VW.RT.Web.Controls.Check m_concbjl;
		private Ramco.VW.RT.Web.Controls.Check m_concbmel;
		private Ramco.VW.RT.Web.Controls.Check m_concbmodification;
		private Ramco.VW.RT.Web.Controls.Check m_concbroutine;
		/// <summary>
		/// Combo fields. cmbdtbasis is registered with a date data type in AddViewInfo, while every
		/// other combo in this block gets a char view.
		/// </summary>
		private Ramco.VW.RT.Web.Controls.Combo m_concmbaction;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbcategory;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbdtbasis;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbmaintitem;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbplnstatus;
		/// <summary>
		/// Registered under the identity and view name cmbpriwc. That string, not this field name,
		/// is what matching code elsewhere has to use.
		/// </summary>
		private Ramco.VW.RT.Web.Controls.Combo priorityWorkCenterCombo;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbprt;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbremday;
		private Ramco.VW.RT.Web.Controls.Combo m_concmbvisitgrp;
		/// <summary>
		/// Registered as cmbwcno in both InitializeControls and AddViewInfo. The two calls must
		/// keep the same name for the identity and the view to line up.
		/// </summary>
		private Ramco.VW.RT.Web.Controls.Combo workCenterCombo;
		/// <summary>
		/// Hidden edit values. hiddatebasis, hidfromdate and hidtodate get date views in
		/// AddViewInfo; the others in this block are char.
		/// </summary>
		private Ramco.VW.RT.Web.Controls.Edit m_conhdndiscrepancynofilter;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdnhdnrt_stcontrol;
		private Ramco.VW.RT.Web.Controls.Edit m_conhdningtype;
		private Ramco.VW.RT.Web.Controls.Edit m_conhiddatebasis;
		private Ramco.VW.RT.Web.Controls.Edit m_conhidfromdate;
		private Ramco.VW.RT.Web.Controls.Edit m_conhidhbchngdet;
		private Ramco.VW.RT.Web.Controls.Edit m_conhidmaintitem;
		private Ramco.VW.RT.Web.Controls.Edit m_conhidmaintitemvalue;
		private Ramco.VW.RT.Web.Controls.Edit m_conhidpart;
		private Ramco.VW.RT.Web.Controls.Edit m_conhidpartvalue;
		private Ramco.VW.RT.Web.Controls.Edit m_conhidplanningstatus;
		private Ramco.VW.RT.Web.Controls.Edit m_conhidremuom;
		private Ramco.VW.RT.Web.Controls.Edit m_conhidremvalue;
		private Ramco.VW.RT.Web.Controls.Edit m_conhidtodate;
		/// <summary>
		/// Generic itk fields. The two date and two datetime edits get date views, and the four
		/// numeric edits read their precision from context values when their views are added.
		/// itk_longtext_01 and itk_text_01 are identified as TextArea; the rest are Edit.
		/// </summary>
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_date_01;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_date_02;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_datetime_01;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_datetime_02;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_longtext_01;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_numeric_01;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_numeric_02;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_numeric_03;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_numeric_04;
		/// <summary>
		/// The only combo registered with two views: itk_select_link, and itk_select_link_hv added
		/// with its flag argument false.
		/// </summary>
		private Ramco.VW.RT.Web.Controls.Combo m_conitk_select_link;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_01;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_02;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_03;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_04;
		private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_05;
		/// <summary>
		/// The work-unit grid, identified as mltwudtls. Its columns are the numbered views added in
		/// AddViewInfo plus modeflag, and InitializeControls binds it to the zoom task
		/// tskzoommainsrmltwud.
		/// </summary>
		private Ramco.VW.RT.Web.Controls.Multiline workUnitDetailsMultiline;
		/// <summary>
		/// InitializeControls identifies txtacmodel, txtacregno, txtacregno3, txtdtformat,
		/// txtreftimezone and txttimeformat as Readonly. Among the remaining txt controls,
		/// txtworktitle is TextArea and the others are Edit.
		/// </summary>
		private Ramco.VW.RT.Web.Controls.Edit m_contxtacmodel;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtacregno;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtacregno3;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtcsou;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtctxt_component;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtcustorder;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtdtformat;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtdtformatint;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtexecdt;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtexectime;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtfrmdate;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtguidhide;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtguidhidelnk;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthideacseqno;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthidecaptionplansummarydtls;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthidecaptionplngdtls;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthidecaptionsrchcriteria;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthidecaptionwudtls;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthidemodeflag;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthidemodeflag1;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthidesumguid;
		private Ramco.VW.RT.Web.Controls.Edit m_contxthidworkunitno;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtmaintitem;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtoucodehide;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtprt;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtreftimezone;
		/// <summary>
		/// txtremday is the only txt control with a numeric view. Its precision comes from the
		/// SCT_NUMERICPAR_PRECISION context value, not from the itk precision keys.
		/// </summary>
		private Ramco.VW.RT.Web.Controls.Edit m_contxtremday;
		private Ramco.VW.RT.Web.Controls.Edit m_contxttimeformat;
		private Ramco.VW.RT.Web.Controls.Edit m_contxttimeformatint;
		private Ramco.VW.RT.Web.Controls.Edit m_contxttimestamp;
		private Ramco.VW.RT.Web.Controls.Edit m_contxttlno;
		private Ramco.VW.RT.Web.Controls.Edit m_contxttodate;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtvpno;
		private Ramco.VW.RT.Web.Controls.Edit m_contxtworktitle;

		#region CallOut Declarations

		/// <summary>
		/// Stays null unless the constructor's call-out setting asks for an object and creating it
		/// succeeds. Every call on it in this class is guarded by bActEx, so a null value here is
		/// never dereferenced while bActEx is false.
		/// </summary>
		private Jallanix.Ramco.WebCallout.Interface.IIlboCallOut objActEx = null;

		/// <summary>
		/// One shared bag passed by reference to every call-out hook, from Constructor_Start
		/// through InitializeControls_End and the error handler. Whatever one hook puts in it is
		/// visible to the hooks that run after it on the same instance.
		/// </summary>
		private Hashtable htContextItems = new Hashtable();
		/// <summary>
		/// Used only in the constructor to read the call-out setting, and disposed there right
		/// after the read.
		/// </summary>
		private Jallanix.Itk.Norvano.Callout.ApplicationCallOut oAppCallOut = null;
		/// <summary>
		/// True only when the first character of the call-out setting is y or Y and the call-out
		/// object was created without an exception. It gates every objActEx call.
		/// </summary>
		private bool bActEx = false;
		/// <summary>
		/// Set to true when the second character of the call-out setting is y or Y; otherwise it
		/// keeps its false default.
		/// </summary>
		private bool bClientEx = false;

		#endregion CallOut Declarations

		/// <summary>
		/// Class Constructor. Create the class object and initialize class variables 
		/// </summary>
		public amplanmntacplanmn()
		{  
		
			///<summary>
			///m_conrvwrt_cctxt_component
			///</summary>
			this.m_conrvwrt_cctxt_component = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conrvwrt_cctxt_ou
			///</summary>
			this.m_conrvwrt_cctxt_ou = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conrvwrt_lctxt_ou
			///</summary>
			this.m_conrvwrt_lctxt_ou = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_concball
			///</summary>
			this.m_concball = new Ramco.VW.RT.Web.Controls.Check();

			///<summary>
			///m_concbcomprem
			///</summary>
			this.m_concbcomprem = new Ramco.VW.RT.Web.Controls.Check();

			///<summary>
			///m_concbdefmaintitems
			///</summary>
			this.m_concbdefmaintitems = new Ramco.VW.RT.Web.Controls.Check();

			///<summary>
			///m_concbjl
			///</summary>
			this.m_concbjl = new Ramco.VW.RT.Web.Controls.Check();

			///<summary>
			///m_concbmel
			///</summary>
			this.m_concbmel = new Ramco.VW.RT.Web.Controls.Check();

			///<summary>
			///m_concbmodification
			///</summary>
			this.m_concbmodification = new Ramco.VW.RT.Web.Controls.Check();

			///<summary>
			///m_concbroutine
			///</summary>
			this.m_concbroutine = new Ramco.VW.RT.Web.Controls.Check();

			///<summary>
			///m_concmbaction
			///</summary>
			this.m_concmbaction = new Ramco.VW.RT.Web.Controls.Combo();

			///<summary>
			///m_concmbcategory
			///</summary>
			this.m_concmbcategory = new Ramco.VW.RT.Web.Controls.Combo();

			///<summary>
			///m_concmbdtbasis
			///</summary>
			this.m_concmbdtbasis = new Ramco.VW.RT.Web.Controls.Combo();

			///<summary>
			///m_concmbmaintitem
			///</summary>
			this.m_concmbmaintitem = new Ramco.VW.RT.Web.Controls.Combo();

			///<summary>
			///m_concmbplnstatus
			///</summary>
			this.m_concmbplnstatus = new Ramco.VW.RT.Web.Controls.Combo();

			///<summary>
			///priorityWorkCenterCombo
			///</summary>
			this.priorityWorkCenterCombo = new Ramco.VW.RT.Web.Controls.Combo();

			///<summary>
			///m_concmbprt
			///</summary>
			this.m_concmbprt = new Ramco.VW.RT.Web.Controls.Combo();

			///<summary>
			///m_concmbremday
			///</summary>
			this.m_concmbremday = new Ramco.VW.RT.Web.Controls.Combo();

			///<summary>
			///m_concmbvisitgrp
			///</summary>
			this.m_concmbvisitgrp = new Ramco.VW.RT.Web.Controls.Combo();

			///<summary>
			///workCenterCombo
			///</summary>
			this.workCenterCombo = new Ramco.VW.RT.Web.Controls.Combo();

			///<summary>
			///m_conhdndiscrepancynofilter
			///</summary>
			this.m_conhdndiscrepancynofilter = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhdnhdnrt_stcontrol
			///</summary>
			this.m_conhdnhdnrt_stcontrol = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhdningtype
			///</summary>
			this.m_conhdningtype = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhiddatebasis
			///</summary>
			this.m_conhiddatebasis = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhidfromdate
			///</summary>
			this.m_conhidfromdate = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhidhbchngdet
			///</summary>
			this.m_conhidhbchngdet = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhidmaintitem
			///</summary>
			this.m_conhidmaintitem = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhidmaintitemvalue
			///</summary>
			this.m_conhidmaintitemvalue = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhidpart
			///</summary>
			this.m_conhidpart = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhidpartvalue
			///</summary>
			this.m_conhidpartvalue = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhidplanningstatus
			///</summary>
			this.m_conhidplanningstatus = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhidremuom
			///</summary>
			this.m_conhidremuom = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhidremvalue
			///</summary>
			this.m_conhidremvalue = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conhidtodate
			///</summary>
			this.m_conhidtodate = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_date_01
			///</summary>
			this.m_conitk_date_01 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_date_02
			///</summary>
			this.m_conitk_date_02 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_datetime_01
			///</summary>
			this.m_conitk_datetime_01 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_datetime_02
			///</summary>
			this.m_conitk_datetime_02 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_longtext_01
			///</summary>
			this.m_conitk_longtext_01 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_numeric_01
			///</summary>
			this.m_conitk_numeric_01 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_numeric_02
			///</summary>
			this.m_conitk_numeric_02 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_numeric_03
			///</summary>
			this.m_conitk_numeric_03 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_numeric_04
			///</summary>
			this.m_conitk_numeric_04 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_select_link
			///</summary>
			this.m_conitk_select_link = new Ramco.VW.RT.Web.Controls.Combo();

			///<summary>
			///m_conitk_text_01
			///</summary>
			this.m_conitk_text_01 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_text_02
			///</summary>
			this.m_conitk_text_02 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_text_03
			///</summary>
			this.m_conitk_text_03 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_text_04
			///</summary>
			this.m_conitk_text_04 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_conitk_text_05
			///</summary>
			this.m_conitk_text_05 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///workUnitDetailsMultiline
			///</summary>
			this.workUnitDetailsMultiline = new Ramco.VW.RT.Web.Controls.Multiline();

			///<summary>
			///m_contxtacmodel
			///</summary>
			this.m_contxtacmodel = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtacregno
			///</summary>
			this.m_contxtacregno = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtacregno3
			///</summary>
			this.m_contxtacregno3 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtcsou
			///</summary>
			this.m_contxtcsou = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtctxt_component
			///</summary>
			this.m_contxtctxt_component = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtcustorder
			///</summary>
			this.m_contxtcustorder = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtdtformat
			///</summary>
			this.m_contxtdtformat = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtdtformatint
			///</summary>
			this.m_contxtdtformatint = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtexecdt
			///</summary>
			this.m_contxtexecdt = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtexectime
			///</summary>
			this.m_contxtexectime = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtfrmdate
			///</summary>
			this.m_contxtfrmdate = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtguidhide
			///</summary>
			this.m_contxtguidhide = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtguidhidelnk
			///</summary>
			this.m_contxtguidhidelnk = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxthideacseqno
			///</summary>
			this.m_contxthideacseqno = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxthidecaptionplansummarydtls
			///</summary>
			this.m_contxthidecaptionplansummarydtls = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxthidecaptionplngdtls
			///</summary>
			this.m_contxthidecaptionplngdtls = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxthidecaptionsrchcriteria
			///</summary>
			this.m_contxthidecaptionsrchcriteria = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxthidecaptionwudtls
			///</summary>
			this.m_contxthidecaptionwudtls = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxthidemodeflag
			///</summary>
			this.m_contxthidemodeflag = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxthidemodeflag1
			///</summary>
			this.m_contxthidemodeflag1 = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxthidesumguid
			///</summary>
			this.m_contxthidesumguid = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxthidworkunitno
			///</summary>
			this.m_contxthidworkunitno = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtmaintitem
			///</summary>
			this.m_contxtmaintitem = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtoucodehide
			///</summary>
			this.m_contxtoucodehide = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtprt
			///</summary>
			this.m_contxtprt = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtreftimezone
			///</summary>
			this.m_contxtreftimezone = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtremday
			///</summary>
			this.m_contxtremday = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxttimeformat
			///</summary>
			this.m_contxttimeformat = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxttimeformatint
			///</summary>
			this.m_contxttimeformatint = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxttimestamp
			///</summary>
			this.m_contxttimestamp = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxttlno
			///</summary>
			this.m_contxttlno = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxttodate
			///</summary>
			this.m_contxttodate = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtvpno
			///</summary>
			this.m_contxtvpno = new Ramco.VW.RT.Web.Controls.Edit();

			///<summary>
			///m_contxtworktitle
			///</summary>
			this.m_contxtworktitle = new Ramco.VW.RT.Web.Controls.Edit();

            //If any control has been extended to multiple, execute link object to initiate the link.  
            oDlink = new DynamicLink();
            // Prepares dynamic link data for this component, activity and ILBO, and stores the
            // result in bLink. It runs before the call-out lookup and outside any try, so it
            // happens whether or not call-out hooks exist. The oDlink it fills is the one Clear
            // releases.
            bLink = oDlink.InitializeLinkData("BasAMPlan", "amplanmntacplan", "amplanmntacplanmn");

            //If control(s) are extended to multiple, execute CE object to initiate the multiple state. 
            controlExtensions = new ControlExtensions();
            // Loads the control-extension table for the same three codes, with an empty fourth
            // argument, and keeps the returned state in hasControlExtensions. The field
            // initializers declared below the constructor run before this body, so their null and
            // false defaults do not overwrite these assignments.
            hasControlExtensions = controlExtensions.InitializeCETable("BasAMPlan", "amplanmntacplan", "amplanmntacplanmn",string.Empty);

            // Created only to read the call-out setting and disposed a few lines later.
            oAppCallOut = new Jallanix.Itk.Norvano.Callout.ApplicationCallOut();
            // The returned string is read as positional flags. Character 0 controls loading of the
            // call-out object, and character 1 controls bClientEx. For example, "yn" loads the
            // object but leaves bClientEx false, while "NY" skips the object and sets bClientEx
            // true, because both comparisons ignore case.
            string strCallOutAssemblyName = oAppCallOut.GetApplicationCallOut("BasAMPlan", "amplanmntacplan", string.Empty, "amplanmntacplanmn", 0, null);

            // A null or empty setting skips both checks, so bActEx and bClientEx stay false and no
            // hook runs. A non-empty setting needs at least two characters: Substring(1, 1) throws
            // ArgumentOutOfRangeException on a one-character string, and that call is not inside a
            // try.
            if (!string.IsNullOrEmpty(strCallOutAssemblyName))
            {
                //Active-X Dll call-out
                if (String.Compare(strCallOutAssemblyName.Substring(0, 1), "y", true) == 0)
                {
                    //Checking Active-X call-out dll is defined in the ILBO.
                    bActEx = true;
                    // Loading can fail in several ways: the assembly or type may not be found, or
                    // the created object may not implement the hook interface, which raises
                    // InvalidCastException on the cast. Any such exception is swallowed and bActEx
                    // is reset to false, so construction continues without hooks.
                    try
                    {
                        // Creates the object by assembly name amplanmntacplan_ and full type name
                        // amplanmntacplan_.amplanmntacplanmn. Unwrap turns the returned
                        // ObjectHandle into the instance, which is then cast to the hook
                        // interface.
                        objActEx = (Jallanix.Ramco.WebCallout.Interface.IIlboCallOut)Activator.CreateInstance("amplanmntacplan_", "amplanmntacplan_" + ".amplanmntacplanmn").Unwrap();
                    }
                    catch (Exception)
                    {
                        //Error while loading the call-out dll; set flag to False  
                        bActEx = false;
                    }
                }

                // String.Compare with ignoreCase true treats "y" and "Y" as equal. Any other
                // second character leaves bClientEx false.
                if (String.Compare(strCallOutAssemblyName.Substring(1, 1), "y", true) == 0)
                {
                    // Only the flag is set here; no object is created for this case in the
                    // constructor.
                    bClientEx = true;

                }
            }
            // The lookup object is disposed once the setting has been read and is not used again
            // in this class.
            oAppCallOut.Dispose();
            //If Call-out dll exists, execute its Constructor_Start method; 
            //This method exist before the framework execute the ILBO Constructor
            if (bActEx) objActEx.Constructor_Start(ref htContextItems);


            // Exceptions from here on are caught and rethrown wrapped, including those raised by
            // call-out hooks. Constructor_Start, just above, runs outside this try, so an
            // exception it throws reaches the caller unwrapped.
            try
            {
                // Created before AddViewInfo and later released by Clear. AddViewInfo must run
                // before InitializeControls here, so every view exists before identities and check
                // values are set and before the InitializeControls hooks see the controls.
                ctrlState = new ControlState();
                

                // call AddViewInfo method
                AddViewInfo();

                //IF Call-out dll exists, execute its Constructor_After_AddViewInfo method; 
                //This method after the after the AddViewInfo method in the ILBO Constructor
                if (bActEx) objActEx.Constructor_After_AddViewInfo(ref htContextItems);

                // The six ICT values are set after AddViewInfo and its hook, and before
                // InitializeControls. They are therefore in place when InitializeControls and its
                // hooks run, but not yet when Constructor_Start or Constructor_After_AddViewInfo
                // run.
                SetContextValue("ICT_COMPONENTNAME", "BasAMPlan");
                SetContextValue("ICT_COMPONENTDESCRIPTION", "Aircraft Maintenance Planning");
                // The activity name equals the namespace and the activity argument given to
                // InitializeLinkData, InitializeCETable and GetApplicationCallOut.
                SetContextValue("ICT_ACTIVITYNAME", "amplanmntacplan");
                SetContextValue("ICT_ACTIVITYDESCRIPTION", "Plan Aircraft Maintenance");
                // The ILBO code repeats the string passed to the link, control-extension and
                // call-out lookups. Renaming the ILBO means changing all of these literals
                // together.
                SetContextValue("ICT_ILBOCODE", "amplanmntacplanmn");
                SetContextValue("ICT_ILBODESCRIPTION", "Plan Aircraft Maintenance");

                // Call InitializeControls method
                InitializeControls();

                //IF Call-out dll exists, execute its Constructor_After_InitializeControls method; 
                if (bActEx) objActEx.Constructor_After_InitializeControls(ref htContextItems);
                 
                //IF Call-out dll exists, execute its Constructor_End method; 
                //This method after the after the InitializeControls method in the ILBO Constructor
                if (bActEx) objActEx.Constructor_End(ref htContextItems);
            }
            catch (Exception ex)
            {
                // Wraps the failure in a plain Exception with the same message. The original is
                // kept as InnerException, so its type and stack trace stay available to the
                // caller.
                throw new Exception(ex.Message, ex);
            }
		}


        #region Controls Declaration
        //Control declaration of ILBO amplanmntacplanmn
        private ControlState ctrlState = null;

        //Call-out fields
		private Ramco.VW.RT.Web.Controls.Edit plfrt_glv_ctrlpublish = new Ramco.VW.RT.Web.Controls.Edit();

        //Declare Control Extension Object
        private ControlExtensions controlExtensions = null;

        //Declare a varible hasControlExtensions to hold the CE table state. 
        private bool hasControlExtensions = false;

        //Declare Dynamic Link Object
        private DynamicLink oDlink = null; 

        //Declare a varible bLink to hold the link state. 
        private bool bLink = false;
				//End of control declaration part
        #endregion

        #region "Clear()"

        /// <summary>
        /// Release resources such as memory and graphic object etc.,
        /// </summary>
        public void Clear()
        {
            //Clean up the memory object
            if (ctrlState != null)
            {
                // Releases the control state and then drops the reference, so a second Clear call
                // skips this block instead of clearing a null object.
                ctrlState.Clear();
                ctrlState = null;
            }

            // Same pattern for the link object. The control-extension object, the call-out object
            // and the individual controls are left untouched by Clear.
            if (oDlink != null)
            {
                oDlink.Clear();
                oDlink = null;
            }
        }

        #endregion 

        #region InitializeControls 
        /// <summary>
        /// This method will handle all the control initialization process.
        /// </summary>
        private void InitializeControls()
        {
            //IF Call-out dll exists, execute its InitializeControls_Start method; 
            //This method exist before the framework execute the InitializeControls
            if (bActEx) objActEx.InitializeControls_Start(ref htContextItems);

            // InitializeControls_Start runs before this try. An exception it throws therefore
            // leaves the method without reaching InitializeControls_ErrHdlr or FillMessageObject.
            try
            {
				// SetIdentity gives each control the name and control type the framework uses for
				// it. The names match the view names registered in AddViewInfo, which the
				// constructor has already run. plfrt_glv_ctrlpublish comes from its field
				// initializer and is identified here, but it gets no view in AddViewInfo.
				this.plfrt_glv_ctrlpublish.SetIdentity("plfrt_glv_ctrlpublish", ControlType.Edit);
				// Check controls are identified first; their on and off values are set after all
				// identities, at the end of this block.
				this.m_concball.SetIdentity("cball", ControlType.Check);
				this.m_concbcomprem.SetIdentity("cbcomprem", ControlType.Check);
				this.m_concbdefmaintitems.SetIdentity("cbdefmaintitems", ControlType.Check);
				this.m_concbjl.SetIdentity("cbjl", ControlType.Check);
				this.m_concbmel.SetIdentity("cbmel", ControlType.Check);
				this.m_concbmodification.SetIdentity("cbmodification", ControlType.Check);
				this.m_concbroutine.SetIdentity("cbroutine", ControlType.Check);
				this.m_concmbaction.SetIdentity("cmbaction", ControlType.Combo);
				this.m_concmbcategory.SetIdentity("cmbcategory", ControlType.Combo);
				this.m_concmbdtbasis.SetIdentity("cmbdtbasis", ControlType.Combo);
				this.m_concmbmaintitem.SetIdentity("cmbmaintitem", ControlType.Combo);
				this.m_concmbplnstatus.SetIdentity("cmbplnstatus", ControlType.Combo);
				// The identity cmbpriwc differs from the field name, so use cmbpriwc when matching
				// this combo in views, context values or extensions.
				this.priorityWorkCenterCombo.SetIdentity("cmbpriwc", ControlType.Combo);
				this.m_concmbprt.SetIdentity("cmbprt", ControlType.Combo);
				this.m_concmbremday.SetIdentity("cmbremday", ControlType.Combo);
				this.m_concmbvisitgrp.SetIdentity("cmbvisitgrp", ControlType.Combo);
				this.workCenterCombo.SetIdentity("cmbwcno", ControlType.Combo);
				this.m_conhdndiscrepancynofilter.SetIdentity("hdndiscrepancynofilter", ControlType.Edit);
				this.m_conhdnhdnrt_stcontrol.SetIdentity("hdnhdnrt_stcontrol", ControlType.Edit);
				this.m_conhdningtype.SetIdentity("hdningtype", ControlType.Edit);
				this.m_conhiddatebasis.SetIdentity("hiddatebasis", ControlType.Edit);
				this.m_conhidfromdate.SetIdentity("hidfromdate", ControlType.Edit);
				this.m_conhidhbchngdet.SetIdentity("hidhbchngdet", ControlType.Edit);
				this.m_conhidmaintitem.SetIdentity("hidmaintitem", ControlType.Edit);
				this.m_conhidmaintitemvalue.SetIdentity("hidmaintitemvalue", ControlType.Edit);
				this.m_conhidpart.SetIdentity("hidpart", ControlType.Edit);
				this.m_conhidpartvalue.SetIdentity("hidpartvalue", ControlType.Edit);
				this.m_conhidplanningstatus.SetIdentity("hidplanningstatus", ControlType.Edit);
				this.m_conhidremuom.SetIdentity("hidremuom", ControlType.Edit);
				this.m_conhidremvalue.SetIdentity("hidremvalue", ControlType.Edit);
				this.m_conhidtodate.SetIdentity("hidtodate", ControlType.Edit);
				this.m_conitk_date_01.SetIdentity("itk_date_01", ControlType.Edit);
				this.m_conitk_date_02.SetIdentity("itk_date_02", ControlType.Edit);
				this.m_conitk_datetime_01.SetIdentity("itk_datetime_01", ControlType.Edit);
				this.m_conitk_datetime_02.SetIdentity("itk_datetime_02", ControlType.Edit);
				// TextArea type, as for itk_text_01 and txtworktitle; the other itk edits are
				// plain Edit.
				this.m_conitk_longtext_01.SetIdentity("itk_longtext_01", ControlType.TextArea);
				this.m_conitk_numeric_01.SetIdentity("itk_numeric_01", ControlType.Edit);
				this.m_conitk_numeric_02.SetIdentity("itk_numeric_02", ControlType.Edit);
				this.m_conitk_numeric_03.SetIdentity("itk_numeric_03", ControlType.Edit);
				this.m_conitk_numeric_04.SetIdentity("itk_numeric_04", ControlType.Edit);
				// itk_select_link is the only itk control identified as a Combo.
				this.m_conitk_select_link.SetIdentity("itk_select_link", ControlType.Combo);
				this.m_conitk_text_01.SetIdentity("itk_text_01", ControlType.TextArea);
				this.m_conitk_text_02.SetIdentity("itk_text_02", ControlType.Edit);
				this.m_conitk_text_03.SetIdentity("itk_text_03", ControlType.Edit);
				this.m_conitk_text_04.SetIdentity("itk_text_04", ControlType.Edit);
				this.m_conitk_text_05.SetIdentity("itk_text_05", ControlType.Edit);
				// The grid is identified as Multiline; its column views were added in AddViewInfo
				// under number strings.
				this.workUnitDetailsMultiline.SetIdentity("mltwudtls", ControlType.Multiline);
				// Binds the grid to the zoom task tskzoommainsrmltwud. It is set right after the
				// grid's identity and is the only zoom binding in this method.
				this.workUnitDetailsMultiline.SetZoomTask("tskzoommainsrmltwud");
				// Readonly type; six header controls in this method get it, and all the other txt
				// controls are Edit or TextArea.
				this.m_contxtacmodel.SetIdentity("txtacmodel", ControlType.Readonly);
				this.m_contxtacregno.SetIdentity("txtacregno", ControlType.Readonly);
				this.m_contxtacregno3.SetIdentity("txtacregno3", ControlType.Readonly);
				this.m_contxtcsou.SetIdentity("txtcsou", ControlType.Edit);
				this.m_contxtctxt_component.SetIdentity("txtctxt_component", ControlType.Edit);
				this.m_contxtcustorder.SetIdentity("txtcustorder", ControlType.Edit);
				this.m_contxtdtformat.SetIdentity("txtdtformat", ControlType.Readonly);
				this.m_contxtdtformatint.SetIdentity("txtdtformatint", ControlType.Edit);
				this.m_contxtexecdt.SetIdentity("txtexecdt", ControlType.Edit);
				this.m_contxtexectime.SetIdentity("txtexectime", ControlType.Edit);
				this.m_contxtfrmdate.SetIdentity("txtfrmdate", ControlType.Edit);
				this.m_contxtguidhide.SetIdentity("txtguidhide", ControlType.Edit);
				this.m_contxtguidhidelnk.SetIdentity("txtguidhidelnk", ControlType.Edit);
				this.m_contxthideacseqno.SetIdentity("txthideacseqno", ControlType.Edit);
				this.m_contxthidecaptionplansummarydtls.SetIdentity("txthidecaptionplansummarydtls", ControlType.Edit);
				this.m_contxthidecaptionplngdtls.SetIdentity("txthidecaptionplngdtls", ControlType.Edit);
				this.m_contxthidecaptionsrchcriteria.SetIdentity("txthidecaptionsrchcriteria", ControlType.Edit);
				this.m_contxthidecaptionwudtls.SetIdentity("txthidecaptionwudtls", ControlType.Edit);
				this.m_contxthidemodeflag.SetIdentity("txthidemodeflag", ControlType.Edit);
				this.m_contxthidemodeflag1.SetIdentity("txthidemodeflag1", ControlType.Edit);
				this.m_contxthidesumguid.SetIdentity("txthidesumguid", ControlType.Edit);
				this.m_contxthidworkunitno.SetIdentity("txthidworkunitno", ControlType.Edit);
				this.m_contxtmaintitem.SetIdentity("txtmaintitem", ControlType.Edit);
				this.m_contxtoucodehide.SetIdentity("txtoucodehide", ControlType.Edit);
				this.m_contxtprt.SetIdentity("txtprt", ControlType.Edit);
				this.m_contxtreftimezone.SetIdentity("txtreftimezone", ControlType.Readonly);
				this.m_contxtremday.SetIdentity("txtremday", ControlType.Edit);
				this.m_contxttimeformat.SetIdentity("txttimeformat", ControlType.Readonly);
				this.m_contxttimeformatint.SetIdentity("txttimeformatint", ControlType.Edit);
				this.m_contxttimestamp.SetIdentity("txttimestamp", ControlType.Edit);
				this.m_contxttlno.SetIdentity("txttlno", ControlType.Edit);
				this.m_contxttodate.SetIdentity("txttodate", ControlType.Edit);
				this.m_contxtvpno.SetIdentity("txtvpno", ControlType.Edit);
				// txtworktitle is the only txt control typed TextArea.
				this.m_contxtworktitle.SetIdentity("txtworktitle", ControlType.TextArea);
				// On and off values for all seven check boxes: checked is stored as "1" and
				// unchecked as "0". They are set only after every SetIdentity call in this block
				// has succeeded.
				this.m_concball.SetContextValue("CCT_ON_STATE_VALUE", "1");
				this.m_concball.SetContextValue("CCT_OFF_STATE_VALUE", "0");
				this.m_concbcomprem.SetContextValue("CCT_ON_STATE_VALUE", "1");
				this.m_concbcomprem.SetContextValue("CCT_OFF_STATE_VALUE", "0");
				this.m_concbdefmaintitems.SetContextValue("CCT_ON_STATE_VALUE", "1");
				this.m_concbdefmaintitems.SetContextValue("CCT_OFF_STATE_VALUE", "0");
				this.m_concbjl.SetContextValue("CCT_ON_STATE_VALUE", "1");
				this.m_concbjl.SetContextValue("CCT_OFF_STATE_VALUE", "0");
				this.m_concbmel.SetContextValue("CCT_ON_STATE_VALUE", "1");
				this.m_concbmel.SetContextValue("CCT_OFF_STATE_VALUE", "0");
				this.m_concbmodification.SetContextValue("CCT_ON_STATE_VALUE", "1");
				this.m_concbmodification.SetContextValue("CCT_OFF_STATE_VALUE", "0");
				this.m_concbroutine.SetContextValue("CCT_ON_STATE_VALUE", "1");
				this.m_concbroutine.SetContextValue("CCT_OFF_STATE_VALUE", "0");


                //IF Call-out dll exists, execute its InitializeControls_End method before the exiting the function; 
                if (bActEx) objActEx.InitializeControls_End(ref htContextItems);
            }
            catch (Exception ex)
            {
                //IF Call-out dll exists, execute its InitializeControls_ErrHdlr method; 
                if (bActEx) objActEx.InitializeControls_ErrHdlr(ref htContextItems, ref ex);
                // Records the failure under ILBO0001, with this method as its source. The ErrHdlr
                // hook above receives ex by reference, so the message logged and rethrown here
                // comes from whatever exception the hook leaves in ex.
                FillMessageObject("amplanmntacplanmn : InitializeControls()", "ILBO0001", ex.Message);
                // The constructor's catch wraps this exception again. The caller then sees two
                // Exception layers around the original, with the first InnerException being this
                // wrapper.
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion InitializeControls 

        #region AddViewInfo
        /// <summary>
        /// Registers the data views of the controls. Each view gets a name, a flag, a data type of
        /// char, date or numeric, an empty fourth argument and, for numeric views, a precision read
        /// from the session context. The constructor calls it before InitializeControls, and
        /// failures are logged under ILBO0003 and rethrown wrapped.
        /// </summary>
        private void AddViewInfo()
        {
            // Requires a live HTTP request with a session, because HttpContext.Current and its
            // SessionManager entry are read directly. Any exception from a missing request,
            // session or entry lands in the catch below.
            try
            {
                // If the session has no SessionManager entry, the cast yields null and
                // GetContextObject then throws NullReferenceException. An entry of another type
                // throws InvalidCastException.
                ISessionManager oSessionManager = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                // The context object is used here only to read the precision values of the numeric
                // views.
                IContext oContext = oSessionManager.GetContextObject();

                // The Check controls get char views; their stored values are the "1" and "0"
                // strings set in InitializeControls.
                m_concball.AddView("cball", true, "char", string.Empty, string.Empty);
                m_concbcomprem.AddView("cbcomprem", true, "char", string.Empty, string.Empty);
                m_concbdefmaintitems.AddView("cbdefmaintitems", true, "char", string.Empty, string.Empty);
                m_concbjl.AddView("cbjl", true, "char", string.Empty, string.Empty);
                m_concbmel.AddView("cbmel", true, "char", string.Empty, string.Empty);
                m_concbmodification.AddView("cbmodification", true, "char", string.Empty, string.Empty);
                m_concbroutine.AddView("cbroutine", true, "char", string.Empty, string.Empty);
                m_concmbaction.AddView("cmbaction", true, "char", string.Empty, string.Empty);
                m_concmbcategory.AddView("cmbcategory", true, "char", string.Empty, string.Empty);
                // cmbdtbasis is the only combo whose view is typed date.
                m_concmbdtbasis.AddView("cmbdtbasis", true, "date", string.Empty, string.Empty);
                m_concmbmaintitem.AddView("cmbmaintitem", true, "char", string.Empty, string.Empty);
                m_concmbplnstatus.AddView("cmbplnstatus", true, "char", string.Empty, string.Empty);
                priorityWorkCenterCombo.AddView("cmbpriwc", true, "char", string.Empty, string.Empty);
                m_concmbprt.AddView("cmbprt", true, "char", string.Empty, string.Empty);
                m_concmbremday.AddView("cmbremday", true, "char", string.Empty, string.Empty);
                m_concmbvisitgrp.AddView("cmbvisitgrp", true, "char", string.Empty, string.Empty);
                workCenterCombo.AddView("cmbwcno", true, "char", string.Empty, string.Empty);
                m_conhdndiscrepancynofilter.AddView("hdndiscrepancynofilter", true, "char", string.Empty, string.Empty);
                m_conhdnhdnrt_stcontrol.AddView("hdnhdnrt_stcontrol", true, "char", string.Empty, string.Empty);
                m_conhdningtype.AddView("hdningtype", true, "char", string.Empty, string.Empty);
                m_conhiddatebasis.AddView("hiddatebasis", true, "date", string.Empty, string.Empty);
                m_conhidfromdate.AddView("hidfromdate", true, "date", string.Empty, string.Empty);
                m_conhidhbchngdet.AddView("hidhbchngdet", true, "char", string.Empty, string.Empty);
                m_conhidmaintitem.AddView("hidmaintitem", true, "char", string.Empty, string.Empty);
                m_conhidmaintitemvalue.AddView("hidmaintitemvalue", true, "char", string.Empty, string.Empty);
                m_conhidpart.AddView("hidpart", true, "char", string.Empty, string.Empty);
                m_conhidpartvalue.AddView("hidpartvalue", true, "char", string.Empty, string.Empty);
                m_conhidplanningstatus.AddView("hidplanningstatus", true, "char", string.Empty, string.Empty);
                m_conhidremuom.AddView("hidremuom", true, "char", string.Empty, string.Empty);
                m_conhidremvalue.AddView("hidremvalue", true, "char", string.Empty, string.Empty);
                m_conhidtodate.AddView("hidtodate", true, "date", string.Empty, string.Empty);
                m_conitk_date_01.AddView("itk_date_01", true, "date", string.Empty, string.Empty);
                m_conitk_date_02.AddView("itk_date_02", true, "date", string.Empty, string.Empty);
                m_conitk_datetime_01.AddView("itk_datetime_01", true, "date", string.Empty, string.Empty);
                m_conitk_datetime_02.AddView("itk_datetime_02", true, "date", string.Empty, string.Empty);
                m_conitk_longtext_01.AddView("itk_longtext_01", true, "char", string.Empty, string.Empty);
                // Precision comes from context keys SCT_ITKPR_1_PRECISION to
                // SCT_ITKPR_4_PRECISION, one key per numeric field. The (string) cast passes a
                // null value through as null but throws InvalidCastException if a stored value is
                // not a string.
                m_conitk_numeric_01.AddView("itk_numeric_01", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_1_PRECISION"));
                m_conitk_numeric_02.AddView("itk_numeric_02", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_2_PRECISION"));
                m_conitk_numeric_03.AddView("itk_numeric_03", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_3_PRECISION"));
                m_conitk_numeric_04.AddView("itk_numeric_04", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_4_PRECISION"));
                m_conitk_select_link.AddView("itk_select_link", true, "char", string.Empty, string.Empty);
                // A second view on the same combo, added with the flag false. The combo therefore
                // carries two values under the separate names itk_select_link and
                // itk_select_link_hv.
                m_conitk_select_link.AddView("itk_select_link_hv", false, "char", string.Empty, string.Empty);
                m_conitk_text_01.AddView("itk_text_01", true, "char", string.Empty, string.Empty);
                m_conitk_text_02.AddView("itk_text_02", true, "char", string.Empty, string.Empty);
                m_conitk_text_03.AddView("itk_text_03", true, "char", string.Empty, string.Empty);
                m_conitk_text_04.AddView("itk_text_04", true, "char", string.Empty, string.Empty);
                m_conitk_text_05.AddView("itk_text_05", true, "char", string.Empty, string.Empty);
                // Grid columns are named by number strings. Numbers 19 and 20 are not registered,
                // so the columns are 1 to 18 and 21 to 64, 62 in all. Columns 4, 5, 6, 34, 52, 53
                // and 57 are typed date, and the rest are char.
                workUnitDetailsMultiline.AddView("1", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("2", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("3", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("4", true, "date", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("5", true, "date", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("6", true, "date", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("7", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("8", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("9", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("10", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("11", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("12", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("13", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("14", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("15", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("16", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("17", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("18", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("21", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("22", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("23", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("24", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("25", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("26", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("27", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("28", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("29", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("30", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("31", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("32", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("33", true, "char", string.Empty, string.Empty);
                // Column 34 is the only date column between 7 and 51.
                workUnitDetailsMultiline.AddView("34", true, "date", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("35", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("36", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("37", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("38", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("39", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("40", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("41", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("42", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("43", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("44", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("45", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("46", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("47", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("48", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("49", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("50", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("51", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("52", true, "date", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("53", true, "date", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("54", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("55", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("56", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("57", true, "date", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("58", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("59", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("60", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("61", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("62", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("63", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("64", true, "char", string.Empty, string.Empty);
                // modeflag is added after the numbered columns and, unlike them, with the flag
                // false.
                workUnitDetailsMultiline.AddView("modeflag", false, "char", string.Empty, string.Empty);
                // The three rvwrt views, together with modeflag and itk_select_link_hv, are the
                // only views in this method registered with the flag false.
                m_conrvwrt_cctxt_component.AddView("rvwrt_cctxt_component", false, "char", string.Empty, string.Empty);
                m_conrvwrt_cctxt_ou.AddView("rvwrt_cctxt_ou", false, "char", string.Empty, string.Empty);
                m_conrvwrt_lctxt_ou.AddView("rvwrt_lctxt_ou", false, "char", string.Empty, string.Empty);
                m_contxtacmodel.AddView("txtacmodel", true, "char", string.Empty, string.Empty);
                m_contxtacregno.AddView("txtacregno", true, "char", string.Empty, string.Empty);
                m_contxtacregno3.AddView("txtacregno3", true, "char", string.Empty, string.Empty);
                m_contxtcsou.AddView("txtcsou", true, "char", string.Empty, string.Empty);
                m_contxtctxt_component.AddView("txtctxt_component", true, "char", string.Empty, string.Empty);
                m_contxtcustorder.AddView("txtcustorder", true, "char", string.Empty, string.Empty);
                m_contxtdtformat.AddView("txtdtformat", true, "char", string.Empty, string.Empty);
                m_contxtdtformatint.AddView("txtdtformatint", true, "char", string.Empty, string.Empty);
                // txtexecdt, txtexectime, txtfrmdate and txttodate are the txt views typed date.
                m_contxtexecdt.AddView("txtexecdt", true, "date", string.Empty, string.Empty);
                m_contxtexectime.AddView("txtexectime", true, "date", string.Empty, string.Empty);
                m_contxtfrmdate.AddView("txtfrmdate", true, "date", string.Empty, string.Empty);
                m_contxtguidhide.AddView("txtguidhide", true, "char", string.Empty, string.Empty);
                m_contxtguidhidelnk.AddView("txtguidhidelnk", true, "char", string.Empty, string.Empty);
                m_contxthideacseqno.AddView("txthideacseqno", true, "char", string.Empty, string.Empty);
                m_contxthidecaptionplansummarydtls.AddView("txthidecaptionplansummarydtls", true, "char", string.Empty, string.Empty);
                m_contxthidecaptionplngdtls.AddView("txthidecaptionplngdtls", true, "char", string.Empty, string.Empty);
                m_contxthidecaptionsrchcriteria.AddView("txthidecaptionsrchcriteria", true, "char", string.Empty, string.Empty);
                m_contxthidecaptionwudtls.AddView("txthidecaptionwudtls", true, "char", string.Empty, string.Empty);
                m_contxthidemodeflag.AddView("txthidemodeflag", true, "char", string.Empty, string.Empty);
                m_contxthidemodeflag1.AddView("txthidemodeflag1", true, "char", string.Empty, string.Empty);
                m_contxthidesumguid.AddView("txthidesumguid", true, "char", string.Empty, string.Empty);
                m_contxthidworkunitno.AddView("txthidworkunitno", true, "char", string.Empty, string.Empty);
                m_contxtmaintitem.AddView("txtmaintitem", true, "char", string.Empty, string.Empty);
                m_contxtoucodehide.AddView("txtoucodehide", true, "char", string.Empty, string.Empty);
                m_contxtprt.AddView("txtprt", true, "char", string.Empty, string.Empty);
                m_contxtreftimezone.AddView("txtreftimezone", true, "char", string.Empty, string.Empty);
                // txtremday follows the same cast rule as the itk numeric views, but reads
                // SCT_NUMERICPAR_PRECISION.
                m_contxtremday.AddView("txtremday", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_NUMERICPAR_PRECISION"));
                m_contxttimeformat.AddView("txttimeformat", true, "char", string.Empty, string.Empty);
                m_contxttimeformatint.AddView("txttimeformatint", true, "char", string.Empty, string.Empty);
                m_contxttimestamp.AddView("txttimestamp", true, "char", string.Empty, string.Empty);
                m_contxttlno.AddView("txttlno", true, "char", string.Empty, string.Empty);
                m_contxttodate.AddView("txttodate", true, "date", string.Empty, string.Empty);
                m_contxtvpno.AddView("txtvpno", true, "char", string.Empty, string.Empty);
                // txtworktitle is the last view added; each control field declared at the top of
                // the class has at least one view by this point.
                m_contxtworktitle.AddView("txtworktitle", true, "char", string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                // Logs under ILBO0003, with this method as source, and then wraps and rethrows.
                // The constructor's catch wraps the exception again, so the caller sees two layers
                // of Exception around the original failure.
                FillMessageObject("amplanmntacplanmn : AddViewInfo()", "ILBO0003", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

	}
}
