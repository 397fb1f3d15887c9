/*
 * Clears, looks up and reads the screen's controls, and answers data-item queries from linked
 * screens. ResetControls empties each listed control and then calls InitializeControls. GetControl
 * maps a control id, in any letter case, to its control field. GetDataItem and
 * GetDataItemInstances serve link "39607" directly from the hidden work unit text control and pass
 * any other link to oDlink when bLink is set. When bActEx is true, each method calls matching
 * objActEx hooks at start and on error. On failure each method records a method-specific message
 * code through FillMessageObject and rethrows a wrapped exception.
 */
using System;
using System.Web;
using Ramco.VW.RT.Web.Controls;
using System.Web.UI.WebControls;
using Ramco.VW.RT.Web.Core;
namespace amplanmntacplan
{
internal partial class amplanmntacplanmn : Ramco.VW.RT.Web.Core.IILBO, Ramco.VW.RT.Web.Core.IContext
{
	/// <summary>
	/// Brings every listed control back to its starting state. It clears each control first and
	/// then reinitializes, so values set by InitializeControls are the ones left after a reset.
	/// </summary>
	public void ResetControls()
	{
		// This start hook runs before the try block. An exception thrown here skips the error hook
		// and FillMessageObject and reaches the caller unwrapped.
		if (this.bActEx)
		{
			this.objActEx.ResetControls_Start(ref this.htContextItems);
		}
		try
		{
			// The three rvwrt controls that GetControl can return are not in this list, so Clear
			// is not called on them here.
			this.m_concball.Clear();
			this.m_concbcomprem.Clear();
			this.m_concbdefmaintitems.Clear();
			this.m_concbjl.Clear();
			this.m_concbmel.Clear();
			this.m_concbmodification.Clear();
			this.m_concbroutine.Clear();
			this.m_concmbaction.Clear();
			this.m_concmbcategory.Clear();
			this.m_concmbdtbasis.Clear();
			this.m_concmbmaintitem.Clear();
			this.m_concmbplnstatus.Clear();
			this.priorityWorkCenterCombo.Clear();
			this.m_concmbprt.Clear();
			this.m_concmbremday.Clear();
			this.m_concmbvisitgrp.Clear();
			this.workCenterCombo.Clear();
			this.m_conhdndiscrepancynofilter.Clear();
			this.m_conhdnhdnrt_stcontrol.Clear();
			this.m_conhdningtype.Clear();
			this.m_conhiddatebasis.Clear();
			this.m_conhidfromdate.Clear();
			this.m_conhidhbchngdet.Clear();
			this.m_conhidmaintitem.Clear();
			this.m_conhidmaintitemvalue.Clear();
			this.m_conhidpart.Clear();
			this.m_conhidpartvalue.Clear();
			this.m_conhidplanningstatus.Clear();
			this.m_conhidremuom.Clear();
			this.m_conhidremvalue.Clear();
			this.m_conhidtodate.Clear();
			this.m_conitk_date_01.Clear();
			this.m_conitk_date_02.Clear();
			this.m_conitk_datetime_01.Clear();
			this.m_conitk_datetime_02.Clear();
			this.m_conitk_longtext_01.Clear();
			this.m_conitk_numeric_01.Clear();
			this.m_conitk_numeric_02.Clear();
			this.m_conitk_numeric_03.Clear();
			this.m_conitk_numeric_04.Clear();
			this.m_conitk_select_link.Clear();
			this.m_conitk_text_01.Clear();
			this.m_conitk_text_02.Clear();
			this.m_conitk_text_03.Clear();
			this.m_conitk_text_04.Clear();
			this.m_conitk_text_05.Clear();
			this.workUnitDetailsMultiline.Clear();
			this.m_contxtacmodel.Clear();
			this.m_contxtacregno.Clear();
			this.m_contxtacregno3.Clear();
			this.m_contxtcsou.Clear();
			this.m_contxtctxt_component.Clear();
			this.m_contxtcustorder.Clear();
			this.m_contxtdtformat.Clear();
			this.m_contxtdtformatint.Clear();
			this.m_contxtexecdt.Clear();
			this.m_contxtexectime.Clear();
			this.m_contxtfrmdate.Clear();
			this.m_contxtguidhide.Clear();
			this.m_contxtguidhidelnk.Clear();
			this.m_contxthideacseqno.Clear();
			this.m_contxthidecaptionplansummarydtls.Clear();
			this.m_contxthidecaptionplngdtls.Clear();
			this.m_contxthidecaptionsrchcriteria.Clear();
			this.m_contxthidecaptionwudtls.Clear();
			this.m_contxthidemodeflag.Clear();
			this.m_contxthidemodeflag1.Clear();
			this.m_contxthidesumguid.Clear();
			this.m_contxthidworkunitno.Clear();
			this.m_contxtmaintitem.Clear();
			this.m_contxtoucodehide.Clear();
			this.m_contxtprt.Clear();
			this.m_contxtreftimezone.Clear();
			this.m_contxtremday.Clear();
			this.m_contxttimeformat.Clear();
			this.m_contxttimeformatint.Clear();
			this.m_contxttimestamp.Clear();
			this.m_contxttlno.Clear();
			this.m_contxttodate.Clear();
			this.m_contxtvpno.Clear();
			this.m_contxtworktitle.Clear();
			this.plfrt_glv_ctrlpublish.Clear();
			// InitializeControls must come after all the Clear calls. If it ran earlier, the
			// clears would wipe out whatever it sets.
			this.InitializeControls();
			// The end hook is reached only when every clear and InitializeControls succeed. On
			// failure, control goes to the error hook instead.
			if (this.bActEx)
			{
				this.objActEx.ResetControls_End(ref this.htContextItems);
			}
		}
		catch (Exception innerException)
		{
			if (this.bActEx)
			{
				this.objActEx.ResetControls_ErrHdlr(ref this.htContextItems, ref innerException);
			}
			// Records the failure under code ILBO0002 before rethrowing. The new exception keeps
			// the original message and carries the original as InnerException, so its stack trace
			// is kept.
			this.FillMessageObject("amplanmntacplanmn : ResetControls()", "ILBO0002", innerException.Message);
			throw new Exception(innerException.Message, innerException);
		}
	}
	/// <summary>
	/// Returns the control field for a control id. Matching ignores case, so "TxtVpNo" becomes
	/// "txtvpno" and returns m_contxtvpno. An id with no case falls through to the "Invalid
	/// ControlID" exception.
	/// </summary>
	public IControl GetControl(string sControlID)
	{
		if (this.bActEx)
		{
			// Receives sControlID by ref, so the hook can change the id before the switch reads
			// it.
			this.objActEx.GetControl_Start(ref this.htContextItems, ref sControlID);
		}
		try
		{
			// A null sControlID makes ToLower throw. The catch below then reports it like any
			// other failure, with the null showing as empty text in the message.
			switch (sControlID.ToLower())
			{
			case "cball":
				return this.m_concball;
			case "cbcomprem":
				return this.m_concbcomprem;
			case "cbdefmaintitems":
				return this.m_concbdefmaintitems;
			case "cbjl":
				return this.m_concbjl;
			case "cbmel":
				return this.m_concbmel;
			case "cbmodification":
				return this.m_concbmodification;
			case "cbroutine":
				return this.m_concbroutine;
			case "cmbaction":
				return this.m_concmbaction;
			case "cmbcategory":
				return this.m_concmbcategory;
			case "cmbdtbasis":
				return this.m_concmbdtbasis;
			case "cmbmaintitem":
				return this.m_concmbmaintitem;
			case "cmbplnstatus":
				return this.m_concmbplnstatus;
			case "cmbpriwc":
				return this.priorityWorkCenterCombo;
			case "cmbprt":
				return this.m_concmbprt;
			case "cmbremday":
				return this.m_concmbremday;
			case "cmbvisitgrp":
				return this.m_concmbvisitgrp;
			case "cmbwcno":
				return this.workCenterCombo;
			case "hdndiscrepancynofilter":
				return this.m_conhdndiscrepancynofilter;
			case "hdnhdnrt_stcontrol":
				return this.m_conhdnhdnrt_stcontrol;
			case "hdningtype":
				return this.m_conhdningtype;
			case "hiddatebasis":
				return this.m_conhiddatebasis;
			case "hidfromdate":
				return this.m_conhidfromdate;
			case "hidhbchngdet":
				return this.m_conhidhbchngdet;
			case "hidmaintitem":
				return this.m_conhidmaintitem;
			case "hidmaintitemvalue":
				return this.m_conhidmaintitemvalue;
			case "hidpart":
				return this.m_conhidpart;
			case "hidpartvalue":
				return this.m_conhidpartvalue;
			case "hidplanningstatus":
				return this.m_conhidplanningstatus;
			case "hidremuom":
				return this.m_conhidremuom;
			case "hidremvalue":
				return this.m_conhidremvalue;
			case "hidtodate":
				return this.m_conhidtodate;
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
			case "mltwudtls":
				return this.workUnitDetailsMultiline;
			case "txtacmodel":
				return this.m_contxtacmodel;
			case "txtacregno":
				return this.m_contxtacregno;
			case "txtacregno3":
				return this.m_contxtacregno3;
			case "txtcsou":
				return this.m_contxtcsou;
			case "txtctxt_component":
				return this.m_contxtctxt_component;
			case "txtcustorder":
				return this.m_contxtcustorder;
			case "txtdtformat":
				return this.m_contxtdtformat;
			case "txtdtformatint":
				return this.m_contxtdtformatint;
			case "txtexecdt":
				return this.m_contxtexecdt;
			case "txtexectime":
				return this.m_contxtexectime;
			case "txtfrmdate":
				return this.m_contxtfrmdate;
			case "txtguidhide":
				return this.m_contxtguidhide;
			case "txtguidhidelnk":
				return this.m_contxtguidhidelnk;
			case "txthideacseqno":
				return this.m_contxthideacseqno;
			case "txthidecaptionplansummarydtls":
				return this.m_contxthidecaptionplansummarydtls;
			case "txthidecaptionplngdtls":
				return this.m_contxthidecaptionplngdtls;
			case "txthidecaptionsrchcriteria":
				return this.m_contxthidecaptionsrchcriteria;
			case "txthidecaptionwudtls":
				return this.m_contxthidecaptionwudtls;
			case "txthidemodeflag":
				return this.m_contxthidemodeflag;
			case "txthidemodeflag1":
				return this.m_contxthidemodeflag1;
			case "txthidesumguid":
				return this.m_contxthidesumguid;
			case "txthidworkunitno":
				return this.m_contxthidworkunitno;
			case "txtmaintitem":
				return this.m_contxtmaintitem;
			case "txtoucodehide":
				return this.m_contxtoucodehide;
			case "txtprt":
				return this.m_contxtprt;
			case "txtreftimezone":
				return this.m_contxtreftimezone;
			case "txtremday":
				return this.m_contxtremday;
			case "txttimeformat":
				return this.m_contxttimeformat;
			case "txttimeformatint":
				return this.m_contxttimeformatint;
			case "txttimestamp":
				return this.m_contxttimestamp;
			case "txttlno":
				return this.m_contxttlno;
			case "txttodate":
				return this.m_contxttodate;
			case "txtvpno":
				return this.m_contxtvpno;
			case "txtworktitle":
				return this.m_contxtworktitle;
			case "plfrt_glv_ctrlpublish":
				return this.plfrt_glv_ctrlpublish;
			case "rvwrt_cctxt_component":
				return this.m_conrvwrt_cctxt_component;
			case "rvwrt_cctxt_ou":
				return this.m_conrvwrt_cctxt_ou;
			case "rvwrt_lctxt_ou":
				return this.m_conrvwrt_lctxt_ou;
			}
			// Reached only when no case matched. This throw is caught by the handler below, so the
			// caller sees it wrapped, with code ILBO0004 recorded.
			throw new Exception("Invalid ControlID");
		}
		catch (Exception innerException)
		{
			if (this.bActEx)
			{
				this.objActEx.GetControl_ErrHdlr(ref this.htContextItems, ref sControlID, ref innerException);
			}
			// The id in the message is the value after the start hook may have changed it, not
			// necessarily the one the caller passed.
			this.FillMessageObject("amplanmntacplanmn : GetControl(sControlID = \"" + sControlID + "\")", "ILBO0004", innerException.Message);
			throw new Exception(innerException.Message, innerException);
		}
	}
	/// <summary>
	/// Returns one instance of a named data item for a link. The result is an empty string when
	/// neither the built-in link nor dynamic links can answer.
	/// </summary>
	public string GetDataItem(string sLinkID, string sDataItemName, long nInstance)
	{
		string result;
		try
		{
			if (this.bActEx)
			{
				// Unlike in ResetControls and GetControl, this start hook runs inside the try, so
				// its failures go through the error handler.
				this.objActEx.GetDataItem_Start(ref sLinkID, ref sDataItemName, ref nInstance, ref this.htContextItems);
			}
			// Link "39607" is checked before bLink, so it is answered even when dynamic links are
			// off. The link id and data item name are compared exactly, with case significant.
			if (sLinkID == "39607")
			{
				// Only the data item "workunitcode" maps to a control, txthidworkunitno. Any other
				// name on this link gives an empty string. nInstance is not passed here, so
				// GetControlValue is called without an instance number.
				result = sDataItemName == "workunitcode" ? this.m_contxthidworkunitno.GetControlValue("txthidworkunitno") : string.Empty;
			}
			else if (this.bLink)
			{
				// Passes this screen and its component and screen names, so the dynamic-link
				// object can resolve the item against this screen's context.
				result = this.oDlink.GetDynamicLinkDataItem(this, "amplanmntacplan", "amplanmntacplanmn", sLinkID, sDataItemName, nInstance);
			}
			else
			{
				// Without dynamic links, any link other than "39607" yields an empty value rather
				// than an error.
				result = string.Empty;
			}
		}
		catch (Exception innerException)
		{
			if (this.bActEx)
			{
				this.objActEx.GetDataItem_ErrHdlr(ref sLinkID, ref sDataItemName, ref nInstance, ref this.htContextItems, ref innerException);
			}
			// The object array lets the long nInstance be joined into the message text along with
			// the strings.
			this.FillMessageObject(string.Concat(new object[]
			{
				"amplanmntacplanmn : GetDataItem(sLinkID = \"",
				sLinkID,
				"\", sDataItemName = \"",
				sDataItemName,
				"\", nInstance = ",
				nInstance,
				")"
			}), "ILBO0005", innerException.Message);
			throw new Exception(innerException.Message, innerException);
		}
		return result;
	}
	/// <summary>
	/// Gives the instance count for a link data item. It follows the same routing as GetDataItem,
	/// so the two stay in step: link "39607" with "workunitcode" counts the instances of the hidden
	/// work unit control.
	/// </summary>
	public long GetDataItemInstances(string sLinkID, string sDataItemName)
	{
		long result;
		try
		{
			if (this.bActEx)
			{
				this.objActEx.GetDataItemInstances_Start(ref sLinkID, ref sDataItemName, ref this.htContextItems);
			}
			if (sLinkID == "39607")
			{
				// Any other data item name on link "39607" reports zero instances, which matches
				// GetDataItem returning an empty string for it.
				result = sDataItemName == "workunitcode" ? this.m_contxthidworkunitno.GetNumInstances() : 0L;
			}
			else if (this.bLink)
			{
				// Delegates counting to the dynamic-link object with the same component and screen
				// names that GetDataItem uses.
				result = this.oDlink.GetDynamicLinkDataItemIntstances(this, "amplanmntacplan", "amplanmntacplanmn", sLinkID, sDataItemName);
			}
			else
			{
				// Zero instances when dynamic links are off, the counterpart of the empty string
				// from GetDataItem.
				result = 0L;
			}
		}
		catch (Exception innerException)
		{
			if (this.bActEx)
			{
				this.objActEx.GetDataItemInstances_ErrHdlr(ref sLinkID, ref sDataItemName, ref this.htContextItems, ref innerException);
			}
			// Only strings are joined here, so a string array is enough. The message code is
			// ILBO0006.
			this.FillMessageObject(string.Concat(new string[]
			{
				"amplanmntacplanmn : GetDataItemInstances(sLinkID = \"",
				sLinkID,
				"\", sDataItemName = \"",
				sDataItemName,
				"\")"
			}), "ILBO0006", innerException.Message);
			throw new Exception(innerException.Message, innerException);
		}
		return result;
	}
}
}
