/*
 * Copies values that arrive by link and data-item name into this page's controls. SetDataItem
 * picks a branch on the link ID. For link "39607" it looks up the item name in a fixed table and
 * writes the value either to a single-value control or to one column of a row in
 * workUnitDetailsMultiline. Any other link is passed to control extensions and dynamic links, when
 * those are enabled. When bActEx is set, objActEx gets hooks around the work. Failures are
 * recorded with FillMessageObject and then rethrown wrapped. GetVariable only runs its hook and
 * returns null.
 */
using System;

using Ramco.VW.RT.Web.Core;
using Ramco.VW.RT.Web.Controls;

namespace amplanmntacplan
{
	/// <summary>
	/// This class is the LBO of the page amplanmntacplan
	/// </summary>	
	partial class amplanmntacplanmn : IILBO, IContext
	{
		#region "Public Interface"
		/// <summary>
		/// Stores one incoming value. sLinkID chooses the routing table and sDataItemName chooses
		/// the target inside it. nInstance is the row number, but only the grid targets use it;
		/// single-value controls are always written at instance 0. Items are handled one call at a
		/// time, so a caller filling a whole row calls this once per column with the same
		/// nInstance.
		/// </summary>
		public void SetDataItem(string sLinkID, string sDataItemName, long nInstance, string sValue)
		{
			try
			{
				// The start hook receives every argument by ref, so it can replace the link ID,
				// item name, instance or value before routing. The switch below uses whatever
				// values the hook leaves.
				if (bActEx)
				{
					objActEx.SetDataItem_Start(ref sLinkID, ref sDataItemName, ref nInstance, ref sValue, ref htContextItems);
				}

				// The switch compares strings exactly and is case-sensitive. A null or unlisted
				// link ID falls through to default.
				switch (sLinkID)
				{
					case "39607":
													
						#region ILink_39607
						// The tests below are independent ifs, not else-ifs, so every name is
						// compared on every call. The names are all different, so at most one
						// branch matches. An unlisted or null item name matches none of them, and
						// the value is dropped without an error.
						if (sDataItemName == "acseqno")
						{
							// Single-value targets ignore nInstance and always write instance 0.
							// For example, ("39607", "acseqno", 5, "X") still sets
							// txthidecaptionacseqno... only at instance 0.
							m_contxthideacseqno.SetControlValue("txthideacseqno", sValue, 0);
						}
						if (sDataItemName == "actionpp")
						{
							m_concmbaction.SetControlValue("cmbaction", sValue, 0);
						}
						// Routing follows this table, not the look of the names. Here
						// "aircraftcondition" fills txtacregno3, and further down "checkpackageno"
						// fills txtvpno.
						if (sDataItemName == "aircraftcondition")
						{
							m_contxtacregno3.SetControlValue("txtacregno3", sValue, 0);
						}
						if (sDataItemName == "aircraftregno")
						{
							m_contxtacregno.SetControlValue("txtacregno", sValue, 0);
						}
						if (sDataItemName == "alertdate")
						{
							// Every grid branch follows the same two steps. First it clears the
							// "modeflag" cell of row nInstance, then it writes the value into a
							// numbered column of that row. So each grid write resets that row's
							// modeflag to empty, even when several columns of the same row are
							// filled one after another.
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							// Grid columns are named by number strings. For example, ("39607",
							// "alertdate", 2, "v") clears modeflag on row 2 and puts "v" into
							// column "52" of row 2.
							workUnitDetailsMultiline.SetControlValue("52", sValue, nInstance);
						}
						if (sDataItemName == "allall")
						{
							m_concball.SetControlValue("cball", sValue, 0);
						}
						if (sDataItemName == "assigneddocno")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("50", sValue, nInstance);
						}
						if (sDataItemName == "barcolor")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("30", sValue, nInstance);
						}
						if (sDataItemName == "barszcd")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("31", sValue, nInstance);
						}
						if (sDataItemName == "category2")
						{
							m_concmbcategory.SetControlValue("cmbcategory", sValue, 0);
						}
						if (sDataItemName == "ccplandetails")
						{
							m_contxthidecaptionplansummarydtls.SetControlValue("txthidecaptionplansummarydtls", sValue, 0);
						}
						if (sDataItemName == "checkpackageno")
						{
							m_contxtvpno.SetControlValue("txtvpno", sValue, 0);
						}
						if (sDataItemName == "cmbflag")
						{
							m_contxthidemodeflag1.SetControlValue("txthidemodeflag1", sValue, 0);
						}
						if (sDataItemName == "componentidmlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("48", sValue, nInstance);
						}
						if (sDataItemName == "comprem")
						{
							m_concbcomprem.SetControlValue("cbcomprem", sValue, 0);
						}
						if (sDataItemName == "constcd")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("33", sValue, nInstance);
						}
						if (sDataItemName == "csou")
						{
							m_conrvwrt_lctxt_ou.SetControlValue("rvwrt_lctxt_ou", sValue, 0);
						}
						if (sDataItemName == "csouinstance")
						{
							m_contxtcsou.SetControlValue("txtcsou", sValue, 0);
						}
						if (sDataItemName == "ctxtcomponent")
						{
							m_contxtctxt_component.SetControlValue("txtctxt_component", sValue, 0);
						}
						if (sDataItemName == "cusorderno")
						{
							m_contxtcustorder.SetControlValue("txtcustorder", sValue, 0);
						}
						if (sDataItemName == "cyclessincenew")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("15", sValue, nInstance);
						}
						if (sDataItemName == "datebasis")
						{
							m_conhiddatebasis.SetControlValue("hiddatebasis", sValue, 0);
						}
						if (sDataItemName == "defmaintitem")
						{
							m_concbdefmaintitems.SetControlValue("cbdefmaintitems", sValue, 0);
						}
						if (sDataItemName == "discmrnomlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							// Column numbers do not follow the order of the item names.
							// "discmrnomlt" goes to column "3", while "componentidmlt" above goes
							// to column "48".
							workUnitDetailsMultiline.SetControlValue("3", sValue, nInstance);
						}
						if (sDataItemName == "discrepancynofilter")
						{
							m_conhdndiscrepancynofilter.SetControlValue("hdndiscrepancynofilter", sValue, 0);
						}
						if (sDataItemName == "dtformat")
						{
							m_contxtdtformat.SetControlValue("txtdtformat", sValue, 0);
						}
						if (sDataItemName == "dtformatint")
						{
							m_contxtdtformatint.SetControlValue("txtdtformatint", sValue, 0);
						}
						if (sDataItemName == "estelapsedtimemlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("45", sValue, nInstance);
						}
						if (sDataItemName == "estmanhrsmlt1")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("7", sValue, nInstance);
						}
						if (sDataItemName == "execdatetime1")
						{
							m_contxtexecdt.SetControlValue("txtexecdt", sValue, 0);
						}
						if (sDataItemName == "exedocnomlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("10", sValue, nInstance);
						}
						if (sDataItemName == "expandflag")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("39", sValue, nInstance);
						}
						if (sDataItemName == "firgrp")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("27", sValue, nInstance);
						}
						if (sDataItemName == "firstgpseqno")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("24", sValue, nInstance);
						}
						if (sDataItemName == "flag1")
						{
							m_contxthidemodeflag.SetControlValue("txthidemodeflag", sValue, 0);
						}
						if (sDataItemName == "fourgrp")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("55", sValue, nInstance);
						}
						if (sDataItemName == "frmtodate")
						{
							m_contxtfrmdate.SetControlValue("txtfrmdate", sValue, 0);
						}
						if (sDataItemName == "fromdate")
						{
							m_conhidfromdate.SetControlValue("hidfromdate", sValue, 0);
						}
						if (sDataItemName == "frtgpseqno")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("56", sValue, nInstance);
						}
						// The five genflag items fill neighbouring columns "40" to "44" of the
						// same row.
						if (sDataItemName == "genflag1")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("40", sValue, nInstance);
						}
						if (sDataItemName == "genflag2")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("41", sValue, nInstance);
						}
						if (sDataItemName == "genflag3")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("42", sValue, nInstance);
						}
						if (sDataItemName == "genflag4")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("43", sValue, nInstance);
						}
						if (sDataItemName == "genflag5")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("44", sValue, nInstance);
						}
						if (sDataItemName == "guid")
						{
							m_contxtguidhide.SetControlValue("txtguidhide", sValue, 0);
						}
						if (sDataItemName == "guid1")
						{
							m_contxthidesumguid.SetControlValue("txthidesumguid", sValue, 0);
						}
						if (sDataItemName == "guid6")
						{
							m_contxtguidhidelnk.SetControlValue("txtguidhidelnk", sValue, 0);
						}
						if (sDataItemName == "ingtype")
						{
							m_conhdningtype.SetControlValue("hdningtype", sValue, 0);
						}
						if (sDataItemName == "itemno")
						{
							m_contxtprt.SetControlValue("txtprt", sValue, 0);
						}
						if (sDataItemName == "jlcajlog")
						{
							m_concbjl.SetControlValue("cbjl", sValue, 0);
						}
						if (sDataItemName == "jobtypemlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("9", sValue, nInstance);
						}
						if (sDataItemName == "lastperformeddate")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("57", sValue, nInstance);
						}
						if (sDataItemName == "mainobjdet")
						{
							m_contxtmaintitem.SetControlValue("txtmaintitem", sValue, 0);
						}
						if (sDataItemName == "mainsrdatebasis")
						{
							m_concmbdtbasis.SetControlValue("cmbdtbasis", sValue, 0);
						}
						if (sDataItemName == "mainsrmaintitem")
						{
							m_concmbmaintitem.SetControlValue("cmbmaintitem", sValue, 0);
						}
						if (sDataItemName == "mainsrtodate")
						{
							m_contxttodate.SetControlValue("txttodate", sValue, 0);
						}
						if (sDataItemName == "maintitem")
						{
							m_conhidmaintitem.SetControlValue("hidmaintitem", sValue, 0);
						}
						if (sDataItemName == "maintitemvalue")
						{
							m_conhidmaintitemvalue.SetControlValue("hidmaintitemvalue", sValue, 0);
						}
						if (sDataItemName == "mel")
						{
							m_concbmel.SetControlValue("cbmel", sValue, 0);
						}
						if (sDataItemName == "mltwudtls51_000")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("51", sValue, nInstance);
						}
						if (sDataItemName == "modelhide")
						{
							m_contxtacmodel.SetControlValue("txtacmodel", sValue, 0);
						}
						if (sDataItemName == "modify")
						{
							m_concbmodification.SetControlValue("cbmodification", sValue, 0);
						}
						if (sDataItemName == "modifyflag")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("37", sValue, nInstance);
						}
						if (sDataItemName == "modifyflag1")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("38", sValue, nInstance);
						}
						if (sDataItemName == "odflg")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("36", sValue, nInstance);
						}
						if (sDataItemName == "oucodehide")
						{
							m_contxtoucodehide.SetControlValue("txtoucodehide", sValue, 0);
						}
						if (sDataItemName == "part")
						{
							m_conhidpart.SetControlValue("hidpart", sValue, 0);
						}
						if (sDataItemName == "partno")
						{
							m_concmbprt.SetControlValue("cmbprt", sValue, 0);
						}
						if (sDataItemName == "partnomlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("46", sValue, nInstance);
						}
						if (sDataItemName == "partvalue")
						{
							m_conhidpartvalue.SetControlValue("hidpartvalue", sValue, 0);
						}
						if (sDataItemName == "planenddatemlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("6", sValue, nInstance);
						}
						if (sDataItemName == "planendtime")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("22", sValue, nInstance);
						}
						if (sDataItemName == "planningcomments")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("18", sValue, nInstance);
						}
						if (sDataItemName == "planningstatus")
						{
							m_concmbplnstatus.SetControlValue("cmbplnstatus", sValue, 0);
						}
						if (sDataItemName == "planstartdatemlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("5", sValue, nInstance);
						}
						if (sDataItemName == "planstatus")
						{
							m_conhidplanningstatus.SetControlValue("hidplanningstatus", sValue, 0);
						}
						if (sDataItemName == "plansttime")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("21", sValue, nInstance);
						}
						if (sDataItemName == "plnginfdet")
						{
							m_contxthidecaptionplngdtls.SetControlValue("txthidecaptionplngdtls", sValue, 0);
						}
						// This target is a named combo field rather than an m_con wrapper. The
						// call looks the same, with control ID "cmbpriwc" at instance 0.
						if (sDataItemName == "primarywccode")
						{
							// Only "primarywccode" reaches this combo. "wccode" further down
							// writes to workCenterCombo, a different control.
							priorityWorkCenterCombo.SetControlValue("cmbpriwc", sValue, 0);
						}
						if (sDataItemName == "refdocnomult")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("17", sValue, nInstance);
						}
						if (sDataItemName == "referencetimezone")
						{
							m_contxtreftimezone.SetControlValue("txtreftimezone", sValue, 0);
						}
						if (sDataItemName == "referencetypemlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("16", sValue, nInstance);
						}
						if (sDataItemName == "remaindays")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("11", sValue, nInstance);
						}
						if (sDataItemName == "remainfcmlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("13", sValue, nInstance);
						}
						if (sDataItemName == "remainfhmlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("12", sValue, nInstance);
						}
						if (sDataItemName == "remdaysfcfhle")
						{
							m_contxtremday.SetControlValue("txtremday", sValue, 0);
						}
						if (sDataItemName == "remdaysfhfc")
						{
							m_concmbremday.SetControlValue("cmbremday", sValue, 0);
						}
						if (sDataItemName == "remuom")
						{
							m_conhidremuom.SetControlValue("hidremuom", sValue, 0);
						}
						if (sDataItemName == "remval")
						{
							m_conhidremvalue.SetControlValue("hidremvalue", sValue, 0);
						}
						if (sDataItemName == "rownumber")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("23", sValue, nInstance);
						}
						if (sDataItemName == "rtnmntitem")
						{
							m_concbroutine.SetControlValue("cbroutine", sValue, 0);
						}
						if (sDataItemName == "schdatemlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("4", sValue, nInstance);
						}
						if (sDataItemName == "secgrp")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("28", sValue, nInstance);
						}
						if (sDataItemName == "serialnomlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("47", sValue, nInstance);
						}
						if (sDataItemName == "sndgpseqno")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("25", sValue, nInstance);
						}
						if (sDataItemName == "srchcriteria")
						{
							m_contxthidecaptionsrchcriteria.SetControlValue("txthidecaptionsrchcriteria", sValue, 0);
						}
						if (sDataItemName == "suggesteddate")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("53", sValue, nInstance);
						}
						if (sDataItemName == "technicallogno")
						{
							m_contxttlno.SetControlValue("txttlno", sValue, 0);
						}
						if (sDataItemName == "thdgpseqno")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("26", sValue, nInstance);
						}
						if (sDataItemName == "thigrp")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("29", sValue, nInstance);
						}
						if (sDataItemName == "timeformat")
						{
							m_contxttimeformat.SetControlValue("txttimeformat", sValue, 0);
						}
						if (sDataItemName == "timeformatint")
						{
							m_contxttimeformatint.SetControlValue("txttimeformatint", sValue, 0);
						}
						if (sDataItemName == "timesincenew")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("14", sValue, nInstance);
						}
						if (sDataItemName == "timestamp")
						{
							m_contxttimestamp.SetControlValue("txttimestamp", sValue, 0);
						}
						if (sDataItemName == "timeuommlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("49", sValue, nInstance);
						}
						if (sDataItemName == "todate")
						{
							m_conhidtodate.SetControlValue("hidtodate", sValue, 0);
						}
						if (sDataItemName == "tooltip")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("32", sValue, nInstance);
						}
						if (sDataItemName == "txt2000")
						{
							m_conhidhbchngdet.SetControlValue("hidhbchngdet", sValue, 0);
						}
						if (sDataItemName == "txt8000")
						{
							m_contxthidecaptionwudtls.SetControlValue("txthidecaptionwudtls", sValue, 0);
						}
						if (sDataItemName == "updatetime")
						{
							m_contxtexectime.SetControlValue("txtexectime", sValue, 0);
						}
						if (sDataItemName == "visitgroup")
						{
							m_concmbvisitgrp.SetControlValue("cmbvisitgrp", sValue, 0);
						}
						// "wccode" sets the single-value combo "cmbwcno" at instance 0.
						// "wccodemlt" sets grid column "8" of row nInstance instead. For example,
						// ("39607", "wccodemlt", 3, "WC1") writes "WC1" into column "8" of row 3.
						if (sDataItemName == "wccode")
						{
							workCenterCombo.SetControlValue("cmbwcno", sValue, 0);
						}
						if (sDataItemName == "wccodemlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("8", sValue, nInstance);
						}
						if (sDataItemName == "worktitle")
						{
							m_contxtworktitle.SetControlValue("txtworktitle", sValue, 0);
						}
						if (sDataItemName == "workunitcodemlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("1", sValue, nInstance);
						}
						if (sDataItemName == "workunitdescmlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("2", sValue, nInstance);
						}
						if (sDataItemName == "workunitseqno")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("58", sValue, nInstance);
						}
						if (sDataItemName == "wuduedate")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("34", sValue, nInstance);
						}
						if (sDataItemName == "wuflg")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("35", sValue, nInstance);
						}
						if (sDataItemName == "yield1mlt")
						{
							workUnitDetailsMultiline.SetPagedControlValue("modeflag", string.Empty, nInstance);
							workUnitDetailsMultiline.SetControlValue("54", sValue, nInstance);
						}
						// Leaving here skips the default routing. Items on link "39607" never
						// reach control extensions or dynamic links, even when no name matched.
						break;
					#endregion ILink_39607
				
					// Any link other than "39607" comes here. Both delegates get the page names,
					// the link, the item, the instance and the value.
					default:
						// Control extensions get the value first when hasControlExtensions is set.
						if (hasControlExtensions)
						{
							controlExtensions.SetCEDataItem(this, "amplanmntacplan", "amplanmntacplanmn", sLinkID, sDataItemName, nInstance, sValue);
						}

						// The dynamic-link handler runs after the extensions and does not depend
						// on them. With both flags true it gets the same value as well. With both
						// false, the value goes nowhere.
						if (bLink)
						{
							oDlink.SetDynamicLinkDataItem(this, "amplanmntacplan", "amplanmntacplanmn", sLinkID, sDataItemName, nInstance, sValue);
						}

						break;
				}

				// The end hook runs only after routing finishes without an exception. When a throw
				// happens, the error hook below runs instead.
				if (bActEx)
				{
					objActEx.SetDataItem_End(ref sLinkID, ref sDataItemName, ref nInstance, ref sValue, ref htContextItems);
				}
			}
			catch (Exception e)
			{
				// The error hook gets the exception by ref along with the arguments. It runs
				// before the message is recorded.
				if (bActEx)
				{
					objActEx.SetDataItem_ErrHdlr(ref sLinkID, ref sDataItemName, ref nInstance, ref sValue, ref htContextItems, ref e);
				}

				// The message holds the method name, the four argument values and code "ILBO0007".
				// If a hook already changed the arguments by ref, those changed values are what
				// appear here.
				this.FillMessageObject("amplanmntacplanmn : SetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\", nInstance = " + nInstance + ", sValue = \"" + sValue + "\")", "ILBO0007", e.Message);
				// The exception is always rethrown, so callers see it. The new exception has the
				// same message and keeps the original as its inner exception.
				throw (new Exception(e.Message, e));
			}
		}


		/// <summary>
		/// Looks up a global variable by name. Whatever the hook does, a successful call returns
		/// null.
		/// </summary>
		public IGlobalVariable GetVariable(string sVariable)
		{
			try
			{
				// The hook can change sVariable by ref and can add to the context items. Its
				// result is not read, so it cannot supply the return value.
				if (bActEx)
				{
					objActEx.GetVariable(ref sVariable, ref htContextItems);
				}

				return null;
			}
			catch (Exception e)
			{
				// Unlike SetDataItem, no error hook runs here. The failure is recorded with code
				// "ILBO0008" and then rethrown wrapped, with the original exception kept as the
				// inner exception.
				this.FillMessageObject("amplanmntacplanmn : GetVariable(sVariable = \"" + sVariable + "\")", "ILBO0008", e.Message);
				throw (new Exception(e.Message, e));
			}
		}
		#endregion "Public Interface"
	}
}
