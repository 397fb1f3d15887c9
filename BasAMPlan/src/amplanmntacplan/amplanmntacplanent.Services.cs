/*
 * Runs one named back-end service for the amplanmntacplanent screen and feeds its result back into
 * control state. ExecuteService lets an optional extension hook adjust the service name, then
 * takes the service executor from the session manager stored in the ASP.NET session. It picks a
 * branch by matching the name without regard to case. Each branch sets the execution context,
 * declares segments and binds every data item to a screen control or a numbered grid column, runs
 * the service and, on success, hands the output XML, a task name and the hidden state control's
 * value to ctrlState.ProcessState. Each path either returns the executor's success flag or ends in
 * one catch block, which reports through FillMessageObject and rethrows.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using Ramco.VW.RT.Web.Core;
using Ramco.VW.RT.Web;

namespace amplanmntacplan
{
	internal partial class amplanmntacplanent : IILBO, IContext
	{
		/// <summary>
		/// Returns the bool produced by the executor for the matched branch. A failed run returns
		/// false without throwing, while any exception, including an unmatched name, is reported
		/// and rethrown wrapped. Every branch follows the same order: context, segments and
		/// bindings, run, read output, process state only on success, end hook, return. For
		/// example, "AMPL_SUMPLAN_SER_INI" lowers to the init branch; if that run returns false,
		/// ProcessState is skipped, the end hook still runs and false comes back to the caller.
		/// </summary>
		public bool ExecuteService(string sServiceName)
		{
			// The executor is fetched fresh on every call instead of being held in a field, so
			// each run uses whatever executor the session manager hands out at that moment.
			IServiceExecutor objServiceExecutor;
			ISessionManager objSessionManager;
			// Holds the executor's last output. It is read even after a failed run but is only
			// passed on when blnSuccess is true.
			string XmlOutput = null;
			// Every branch overwrites this with the executor's result before it is read, and the
			// only other path throws, so the initial true never reaches a caller.
			bool blnSuccess = true;
			// Each branch sets its own task name first. All branches pass it to ProcessState
			// except ampl_sumplan_ser_fet and ampl_sumplan_ser_ini, which pass the literal
			// tskstdscreeninit instead.
			string sTaskName = null;
			
			// The start hook and the session lookup also sit inside this try, so a failure at any
			// step reaches the single catch below and is reported in the same way.
			try 
			{
				// bActEx gates all three extension hooks. When it is false this method never
				// dereferences objActEx.
				if(bActEx) {
					// The name is passed by reference, so the hook can replace it before matching.
					// The branch chosen, the name given to ProcessState and the name quoted in any
					// error message are all this possibly updated value.
					objActEx.ExecuteService_Start(ref sServiceName);
				}
				
				// The entry is read with as, so a missing entry or one of another type gives null,
				// and the next line then throws a NullReferenceException that the catch wraps.
				// HttpContext.Current is null outside a request, which fails in the same way.
				objSessionManager = HttpContext.Current.Session["SessionManager"] as ISessionManager;
				
				// Every binding call below configures this executor, so a branch must finish its
				// setup on it before calling ExecuteService.
				objServiceExecutor = objSessionManager.GetServiceExecutor();
				
				// Both sides are lowered, so the match ignores case: "Ampl_DiscInfo_Lnk_Ser"
				// selects this branch. The literals are already lower case, so lowering them
				// changes nothing. The branches are tried in order and the first match returns, so
				// every service name must stay distinct.
				if(sServiceName.ToLower() == "ampl_discinfo_lnk_ser".ToLower())
				{
					// This task name travels only to ProcessState after a successful run.
					sTaskName = "banmainscampla4lk";
					// SetExecutionContext comes first in every branch. It names the component, the
					// service, the activity and this screen, and the segment and data-source calls
					// after it describe that one service's inputs.
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_discinfo_lnk_ser", "amplanmntacplan", "amplanmntacplanent");
					// mseg takes true in the third argument, as the segments fed from numbered
					// grid columns do. The same segment name is used again, with the same single
					// item, in ampl_reqdefrl_lnk_ser.
					objServiceExecutor.SetSegmentContext("mseg", "2", true, FlowAttribute.None, false);
					// For a grid source the fourth argument is a column number held as a string,
					// so lineno is column 1 of grid mlwumlt. Single controls instead repeat their
					// own name or give a view name there.
					objServiceExecutor.SetServiceDataSource("lineno", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					// This single segment takes false in the third argument and binds only hidden
					// control txtguidhide, which most branches bind under the item name guid.
					objServiceExecutor.SetSegmentContext("sseg", "2", false, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.None, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					// Runs the service with the bindings set above and keeps its bool result; a
					// false result does not throw here.
					blnSuccess = objServiceExecutor.ExecuteService();
					// The output is read right after the run and before the success check, so it
					// is fetched for failed runs as well.
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					// A failed run never reaches ProcessState, so nothing from XmlOutput is
					// applied to the screen on failure.
					if ((blnSuccess == true)) {
						// ProcessState gets the fixed component, activity and screen names, the
						// output, the service and task names, and the value of hidden control
						// hdnhdnrt_stcontrol as it stands after the run.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					// The end hook runs after state processing whether the run succeeded or not,
					// so it sees every normal return. When an exception is thrown, the error hook
					// in the catch runs instead.
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					// Callers must check this value, because a failed service run comes back as
					// false rather than as an exception.
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_frcwu_plnmat_lnk_ser".ToLower())
				{
					// Selected for ampl_frcwu_plnmat_lnk_ser.
					sTaskName = "banmainscamplanlk";
					// This branch binds two line-number segments, slot grid columns, work-unit
					// grid columns, the guid, the itk header controls and the state control, in
					// that order, before running the service.
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_frcwu_plnmat_lnk_ser", "amplanmntacplan", "amplanmntacplanent");
					// Segments flagged SendToBackend here carry only line numbers: lineno1 from
					// column 1 of mlslotmlt and, next, lineno3 from column 1 of mlwumlt. This
					// branch spells the first segment ampl_mlsltmlt_mseg, as chkprt, tran2 and
					// tran3 do, while asgn_tsk, ser_sub and tran1 use ampl_mlslotmlt_mseg. The
					// names are passed exactly as written.
					objServiceExecutor.SetSegmentContext("ampl_mlsltmlt_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno1", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					// ampl_mlwudtl_mseg with lineno3 from column 1 of mlwumlt recurs unchanged in
					// asgn_tsk, chkprt, ser_sub, tran1 and tran6, so changing that column affects
					// all of those services.
					objServiceExecutor.SetSegmentContext("ampl_mlwudtl_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno3", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					// This segment reads grid mlslotmlt by column: the itk grid fields sit in
					// columns 52 to 57, lineno in 1, pckgno in 11 and taskseqno in 12.
					objServiceExecutor.SetSegmentContext("ampl_pack_plnmat_mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("itk_grid_date_01_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "55", string.Empty);
					// The sixth argument is empty for most bindings and carries a code such as
					// ITKPR_G1 on the numeric grid columns. It is passed through as written.
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_01_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "56", "ITKPR_G1");
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_02_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "57", "ITKPR_G2");
					objServiceExecutor.SetServiceDataSource("itk_grid_text_01_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "52", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_02_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "53", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_03_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "54", string.Empty);
					// lineno is bound again under ampl_tsk_plnmat_mseg to a different grid, so an
					// item name only has to be unique within its segment, not across the service.
					objServiceExecutor.SetServiceDataSource("lineno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "11", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskseqno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "12", string.Empty);
					// This segment reads grid mlwumlt: checkbox from column 8, the itk grid text
					// fields from 9 to 11, the date from 12, the numerics from 13 and 14, and
					// lineno from 1.
					objServiceExecutor.SetSegmentContext("ampl_tsk_plnmat_mseg", "2", true, FlowAttribute.None, false);
					// Column 8 of mlwumlt is named checkbox here and in chkprt but checkbox3 in
					// tran1. The column number picks the cell, and the item name is whatever each
					// service expects.
					objServiceExecutor.SetServiceDataSource("checkbox", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "8", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_date_01_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "12", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_01_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "13", "ITKPR_G1");
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_02_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "14", "ITKPR_G2");
					objServiceExecutor.SetServiceDataSource("itk_grid_text_01_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "9", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_02_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "10", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_03_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "11", string.Empty);
					objServiceExecutor.SetServiceDataSource("lineno", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					// The single segment for this service carries only guid, taken from
					// txtguidhide.
					objServiceExecutor.SetSegmentContext("ampl_tsk_plnmat_sseg", "2", false, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.None, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					// le__hdrseg is the only segment given the string 3 as its second argument. In
					// this branch and in ser_fet, ser_get, ser_sub, tran1, tran2 and tran3, it
					// binds the same fourteen itk header controls, each under its own name and
					// each marked Required, as is the segment itself.
					objServiceExecutor.SetSegmentContext("le__hdrseg", "3", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("itk_date_01", FlowAttribute.Required, "amplanmntacplanent", "itk_date_01", "itk_date_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_date_02", FlowAttribute.Required, "amplanmntacplanent", "itk_date_02", "itk_date_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_01", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_01", "itk_datetime_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_02", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_02", "itk_datetime_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_longtext_01", FlowAttribute.Required, "amplanmntacplanent", "itk_longtext_01", "itk_longtext_01", string.Empty);
					// The four numeric header controls each carry their own code, ITKPR_1 to
					// ITKPR_4, in the sixth argument; the text, date and long-text headers leave
					// it empty.
					objServiceExecutor.SetServiceDataSource("itk_numeric_01", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_01", "itk_numeric_01", "ITKPR_1");
					objServiceExecutor.SetServiceDataSource("itk_numeric_02", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_02", "itk_numeric_02", "ITKPR_2");
					objServiceExecutor.SetServiceDataSource("itk_numeric_03", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_03", "itk_numeric_03", "ITKPR_3");
					objServiceExecutor.SetServiceDataSource("itk_numeric_04", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_04", "itk_numeric_04", "ITKPR_4");
					objServiceExecutor.SetServiceDataSource("itk_text_01", FlowAttribute.Required, "amplanmntacplanent", "itk_text_01", "itk_text_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_02", FlowAttribute.Required, "amplanmntacplanent", "itk_text_02", "itk_text_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_03", FlowAttribute.Required, "amplanmntacplanent", "itk_text_03", "itk_text_03", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_04", FlowAttribute.Required, "amplanmntacplanent", "itk_text_04", "itk_text_04", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_05", FlowAttribute.Required, "amplanmntacplanent", "itk_text_05", "itk_text_05", string.Empty);
					// jallanix_state_segment uses the string 1 and binds hidden control
					// hdnhdnrt_stcontrol, the same control ProcessState reads after the run. Its
					// value is therefore both sent to the service here and passed along with the
					// output afterwards.
					objServiceExecutor.SetSegmentContext("jallanix_state_segment", "1", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("hdnrt_stcontrol", FlowAttribute.Required, "amplanmntacplanent", "hdnhdnrt_stcontrol", "hdnhdnrt_stcontrol", string.Empty);
					// Runs after all the bindings above. If any Set call threw, execution would
					// already have jumped to the catch, so the service is never run with a partial
					// setup.
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// On success the output is processed under task banmainscamplanlk, set at
						// the top of this branch.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						// Runs on both the success and the false-return paths of this branch.
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_reqdefrl_lnk_ser".ToLower())
				{
					// Selected for ampl_reqdefrl_lnk_ser.
					sTaskName = "banmainscampla7lk";
					// Binds slot rows, work-unit rows and two guids; there are no header or state
					// segments in this service.
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_reqdefrl_lnk_ser", "amplanmntacplan", "amplanmntacplanent");
					// lineno, pckgno and taskseqno come from columns 1, 11 and 12 of mlslotmlt,
					// the same three columns read by chkprt and prtpkgtskcard.
					objServiceExecutor.SetSegmentContext("ampl_chkprt_slt_mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("lineno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "11", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskseqno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "12", string.Empty);
					// The same mseg segment as in ampl_discinfo_lnk_ser. lineno is therefore bound
					// twice in this service, once per segment, to column 1 of two different grids.
					objServiceExecutor.SetSegmentContext("mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("lineno", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					// The segment is Required while guid inside it is None and guid1 is Required,
					// because the attribute is set separately on the segment and on each item.
					objServiceExecutor.SetSegmentContext("sseg", "2", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.None, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					// guid1 reads hidden control hdnguid2. Several branches bind that control as
					// guid1, and prtpkgtskcard binds it as ingguid.
					objServiceExecutor.SetServiceDataSource("guid1", FlowAttribute.Required, "amplanmntacplanent", "hdnguid2", "hdnguid2", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					// Returns false without throwing if the service run failed.
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_asgn_tsk_ser".ToLower())
				{
					// Selected for ampl_sumplan_asgn_tsk_ser.
					sTaskName = "banmainscamplcptr";
					// This is one of the widest bindings: two line-number segments, the full
					// work-unit grid, the full slot grid and a long single segment of search and
					// range fields.
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_asgn_tsk_ser", "amplanmntacplan", "amplanmntacplanent");
					// Uses the spelling ampl_mlslotmlt_mseg for the slot line-number segment; the
					// item is again lineno1 from column 1 of mlslotmlt.
					objServiceExecutor.SetSegmentContext("ampl_mlslotmlt_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno1", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					objServiceExecutor.SetSegmentContext("ampl_mlwudtl_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno3", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					// mlt_mseg maps mlwumlt by column: lineno 1, planstartdatemlt 2,
					// plannedstarttime 3, planenddatemlt 4, plannedendtime 5, wccodemlt 6 and
					// planningcomments 7.
					objServiceExecutor.SetSegmentContext("mlt_mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("lineno", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					// modeflag is the only grid binding in this method whose column is given by
					// name instead of by number; it appears here and in ser_sub.
					objServiceExecutor.SetServiceDataSource("modeflag", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "modeflag", string.Empty);
					objServiceExecutor.SetServiceDataSource("planenddatemlt", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "4", string.Empty);
					objServiceExecutor.SetServiceDataSource("plannedendtime", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "5", string.Empty);
					objServiceExecutor.SetServiceDataSource("plannedstarttime", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "3", string.Empty);
					objServiceExecutor.SetServiceDataSource("planningcomments", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "7", string.Empty);
					objServiceExecutor.SetServiceDataSource("planstartdatemlt", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "2", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccodemlt", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "6", string.Empty);
					// slot_mseg reads mlslotmlt columns 1 to 12, 14 to 26, 29, 31, 38 to 40 and
					// 45. The same columns feed the same item names in ser_sub's slot_mseg, which
					// also adds the itk grid columns 52 to 57.
					objServiceExecutor.SetSegmentContext("slot_mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("assunasspckg", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "20", string.Empty);
					objServiceExecutor.SetServiceDataSource("assunasstask", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "19", string.Empty);
					objServiceExecutor.SetServiceDataSource("checkbox1", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "18", string.Empty);
					objServiceExecutor.SetServiceDataSource("comments", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "25", string.Empty);
					objServiceExecutor.SetServiceDataSource("conscomm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "26", string.Empty);
					objServiceExecutor.SetServiceDataSource("flightno2", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "29", string.Empty);
					objServiceExecutor.SetServiceDataSource("grpname", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "2", string.Empty);
					// lineno1 is bound to column 1 of mlslotmlt both in ampl_mlslotmlt_mseg above,
					// with SendToBackend, and here, with None; each segment carries its own
					// binding.
					objServiceExecutor.SetServiceDataSource("lineno1", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgenddt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "39", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgendtm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "40", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "11", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgstdt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "31", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgsttm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "38", string.Empty);
					objServiceExecutor.SetServiceDataSource("planacregno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "22", string.Empty);
					objServiceExecutor.SetServiceDataSource("planflightno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "23", string.Empty);
					objServiceExecutor.SetServiceDataSource("plantsk", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "24", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotext", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "10", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotfromdt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "5", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotfromtm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "6", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "4", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotshortdesc", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "45", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotstd", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "9", string.Empty);
					objServiceExecutor.SetServiceDataSource("slottodt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "7", string.Empty);
					objServiceExecutor.SetServiceDataSource("slottotm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "8", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskenddt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "16", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskendtm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "17", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskseqno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "12", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskstdt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "14", string.Empty);
					objServiceExecutor.SetServiceDataSource("tasksttm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "15", string.Empty);
					objServiceExecutor.SetServiceDataSource("tsklineno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "21", string.Empty);
					// wccode1 here is grid column 3, while in sseg below wccode1 comes from combo
					// cmbwccode1: the same item name with different sources in different segments.
					objServiceExecutor.SetServiceDataSource("wccode1", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "3", string.Empty);
					// sseg is Required as a segment, but most of its items are None. Only
					// frmtodate, guid, guid1, nrcrds, pkgsltganttrefon and todate are Required.
					objServiceExecutor.SetSegmentContext("sseg", "2", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("addsrchon2vl", FlowAttribute.None, "amplanmntacplanent", "dspaddsrchon2vl", "dspaddsrchon2vl", string.Empty);
					objServiceExecutor.SetServiceDataSource("addsrchval", FlowAttribute.None, "amplanmntacplanent", "txtaddsrchval", "txtaddsrchval", string.Empty);
					objServiceExecutor.SetServiceDataSource("allall", FlowAttribute.None, "amplanmntacplanent", "chkallall", "chkallall", string.Empty);
					objServiceExecutor.SetServiceDataSource("defmaintitem", FlowAttribute.None, "amplanmntacplanent", "chkdefmaintitem", "chkdefmaintitem", string.Empty);
					objServiceExecutor.SetServiceDataSource("deftype1", FlowAttribute.None, "amplanmntacplanent", "txtdeftype1", "txtdeftype1", string.Empty);
					// designparamcode10 reads combo cmbaddsrchon2 through view hdesignparamcode10
					// rather than the combo's own name. ser_ini binds the same combo twice, once
					// through each view.
					objServiceExecutor.SetServiceDataSource("designparamcode10", FlowAttribute.None, "amplanmntacplanent", "cmbaddsrchon2", "hdesignparamcode10", string.Empty);
					objServiceExecutor.SetServiceDataSource("dtformat", FlowAttribute.None, "amplanmntacplanent", "txtdtformat", "txtdtformat", string.Empty);
					objServiceExecutor.SetServiceDataSource("dtvalue", FlowAttribute.None, "amplanmntacplanent", "txtdtvalue", "txtdtvalue", string.Empty);
					// frmtodate comes from txtfrmdate and todate from txttodate. Across the
					// branches that bind them, both are Required except in tran4, where every item
					// is None.
					objServiceExecutor.SetServiceDataSource("frmtodate", FlowAttribute.Required, "amplanmntacplanent", "txtfrmdate", "txtfrmdate", string.Empty);
					objServiceExecutor.SetServiceDataSource("fromtodt", FlowAttribute.None, "amplanmntacplanent", "txtfromtodt", "txtfromtodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("function", FlowAttribute.None, "amplanmntacplanent", "txtctxt_component", "txtctxt_component", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.Required, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid1", FlowAttribute.Required, "amplanmntacplanent", "hdnguid2", "hdnguid2", string.Empty);
					// hdispopt1 reads cmbdispopt1 through view hdesignparamcode06, the same source
					// that ser_fet, ser_get and ser_ini bind as designparamcode06.
					objServiceExecutor.SetServiceDataSource("hdispopt1", FlowAttribute.None, "amplanmntacplanent", "cmbdispopt1", "hdesignparamcode06", string.Empty);
					objServiceExecutor.SetServiceDataSource("item", FlowAttribute.None, "amplanmntacplanent", "txtprt", "txtprt", string.Empty);
					objServiceExecutor.SetServiceDataSource("maintenanceobjectsdef", FlowAttribute.None, "amplanmntacplanent", "txtmaintitem", "txtmaintitem", string.Empty);
					objServiceExecutor.SetServiceDataSource("mel", FlowAttribute.None, "amplanmntacplanent", "chkmel", "chkmel", string.Empty);
					// nrcrds is read from txthidenrcrds and is Required. Only this branch and
					// ser_sub bind it.
					objServiceExecutor.SetServiceDataSource("nrcrds", FlowAttribute.Required, "amplanmntacplanent", "txthidenrcrds", "txthidenrcrds", string.Empty);
					objServiceExecutor.SetServiceDataSource("packgno", FlowAttribute.None, "amplanmntacplanent", "hdnpackgno", "hdnpackgno", string.Empty);
					objServiceExecutor.SetServiceDataSource("pkgsltganttrefon", FlowAttribute.Required, "amplanmntacplanent", "hdnpkgsltganttrefon", "hdnpkgsltganttrefon", string.Empty);
					objServiceExecutor.SetServiceDataSource("plandetails", FlowAttribute.None, "amplanmntacplanent", "txtplandetails", "txtplandetails", string.Empty);
					// remdaysfcfhle is the single-control binding whose sixth argument is
					// NUMERICPAR. The same binding appears in ser_get and ser_sub.
					objServiceExecutor.SetServiceDataSource("remdaysfcfhle", FlowAttribute.None, "amplanmntacplanent", "txtremday", "txtremday", "NUMERICPAR");
					objServiceExecutor.SetServiceDataSource("timeformat", FlowAttribute.None, "amplanmntacplanent", "txttimeformat", "txttimeformat", string.Empty);
					objServiceExecutor.SetServiceDataSource("todate", FlowAttribute.Required, "amplanmntacplanent", "txttodate", "txttodate", string.Empty);
					objServiceExecutor.SetServiceDataSource("wc_slot_sp_flag", FlowAttribute.None, "amplanmntacplanent", "hdnwc_slot_sp_flag", "hdnwc_slot_sp_flag", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode1", FlowAttribute.None, "amplanmntacplanent", "cmbwccode1", "cmbwccode1", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode3", FlowAttribute.None, "amplanmntacplanent", "cmbwccode3", "cmbwccode3", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainscamplcptr for this service.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					// Returns false without throwing if the service run failed.
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_chkprt_lnk_ser".ToLower())
				{
					// Selected for ampl_sumplan_chkprt_lnk_ser.
					sTaskName = "banmainscampla2lk";
					// Binds the selected slot rows, the work-unit checkbox column, the two guids
					// and the two line-number segments, which here come last.
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_chkprt_lnk_ser", "amplanmntacplan", "amplanmntacplanent");
					// The same segment and three slot columns as in ampl_reqdefrl_lnk_ser.
					objServiceExecutor.SetSegmentContext("ampl_chkprt_slt_mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("lineno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "11", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskseqno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "12", string.Empty);
					// ampl_chkprt_sseg is Required as a segment, yet guid inside it is None and
					// guid1 is SendToBackend.
					objServiceExecutor.SetSegmentContext("ampl_chkprt_sseg", "2", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.None, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid1", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdnguid2", "hdnguid2", string.Empty);
					// ampl_chkprt_wudtl_mseg takes checkbox from column 8 and lineno1 from column
					// 1 of mlwumlt. lineno1 therefore comes from a different grid here than in
					// ampl_mlsltmlt_mseg just below.
					objServiceExecutor.SetSegmentContext("ampl_chkprt_wudtl_mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("checkbox", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "8", string.Empty);
					objServiceExecutor.SetServiceDataSource("lineno1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					// These are the same two line-number segments as in the frcwu branch, listed
					// after the other segments in this service.
					objServiceExecutor.SetSegmentContext("ampl_mlsltmlt_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno1", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					objServiceExecutor.SetSegmentContext("ampl_mlwudtl_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno3", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainscampla2lk.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_progload_ser_fet".ToLower())
				{
					// Selected for ampl_sumplan_progload_ser_fet.
					sTaskName = "banmainscproglotr";
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_progload_ser_fet", "amplanmntacplan", "amplanmntacplanent");
					// This service reads no grid. Its single segment takes group1lineno to
					// group4lineno from hidden controls hdngplineno1 to hdngplineno4, guid from
					// txtguidhide and lineno from hdnlinenumber. Nothing in this method fills
					// those hidden controls, so they must already hold the wanted values when the
					// service is called.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_progload_sseg", "2", false, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("group1lineno", FlowAttribute.None, "amplanmntacplanent", "hdngplineno1", "hdngplineno1", string.Empty);
					objServiceExecutor.SetServiceDataSource("group2lineno", FlowAttribute.None, "amplanmntacplanent", "hdngplineno2", "hdngplineno2", string.Empty);
					objServiceExecutor.SetServiceDataSource("group3lineno", FlowAttribute.None, "amplanmntacplanent", "hdngplineno3", "hdngplineno3", string.Empty);
					objServiceExecutor.SetServiceDataSource("group4lineno", FlowAttribute.None, "amplanmntacplanent", "hdngplineno4", "hdngplineno4", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.None, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					objServiceExecutor.SetServiceDataSource("lineno", FlowAttribute.None, "amplanmntacplanent", "hdnlinenumber", "hdnlinenumber", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainscproglotr.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_prtpkgtskcard_ser".ToLower())
				{
					// Selected for ampl_sumplan_prtpkgtskcard_ser.
					sTaskName = "banmainscamplnttr";
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_prtpkgtskcard_ser", "amplanmntacplan", "amplanmntacplanent");
					// ampl_sumplan_mrseg sends only lineno1 from column 1 of mlslotmlt.
					// ampl_sumplan_mseg, set next, reads the same column again as lineno, together
					// with pckgno from 11 and taskseqno from 12.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_mrseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno1", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					objServiceExecutor.SetSegmentContext("ampl_sumplan_mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("lineno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "11", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskseqno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "12", string.Empty);
					// The segment and guid are Required, while the second guid is SendToBackend.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_sseg", "2", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.Required, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					// ingguid reads hdnguid2, the control other branches bind as guid1; only the
					// item name differs.
					objServiceExecutor.SetServiceDataSource("ingguid", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdnguid2", "hdnguid2", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainscamplnttr.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_ser_fet".ToLower())
				{
					// This task name is not what reaches ProcessState below, which gets
					// tskstdscreeninit for this service.
					sTaskName = "amplanmntacplanfth";
					// Binds the itk header, the state control and a wide set of search and range
					// fields; there are no grid segments in this service.
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_ser_fet", "amplanmntacplan", "amplanmntacplanent");
					objServiceExecutor.SetSegmentContext("le__hdrseg", "3", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("itk_date_01", FlowAttribute.Required, "amplanmntacplanent", "itk_date_01", "itk_date_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_date_02", FlowAttribute.Required, "amplanmntacplanent", "itk_date_02", "itk_date_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_01", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_01", "itk_datetime_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_02", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_02", "itk_datetime_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_longtext_01", FlowAttribute.Required, "amplanmntacplanent", "itk_longtext_01", "itk_longtext_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_numeric_01", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_01", "itk_numeric_01", "ITKPR_1");
					objServiceExecutor.SetServiceDataSource("itk_numeric_02", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_02", "itk_numeric_02", "ITKPR_2");
					objServiceExecutor.SetServiceDataSource("itk_numeric_03", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_03", "itk_numeric_03", "ITKPR_3");
					objServiceExecutor.SetServiceDataSource("itk_numeric_04", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_04", "itk_numeric_04", "ITKPR_4");
					objServiceExecutor.SetServiceDataSource("itk_text_01", FlowAttribute.Required, "amplanmntacplanent", "itk_text_01", "itk_text_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_02", FlowAttribute.Required, "amplanmntacplanent", "itk_text_02", "itk_text_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_03", FlowAttribute.Required, "amplanmntacplanent", "itk_text_03", "itk_text_03", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_04", FlowAttribute.Required, "amplanmntacplanent", "itk_text_04", "itk_text_04", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_05", FlowAttribute.Required, "amplanmntacplanent", "itk_text_05", "itk_text_05", string.Empty);
					objServiceExecutor.SetSegmentContext("jallanix_state_segment", "1", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("hdnrt_stcontrol", FlowAttribute.Required, "amplanmntacplanent", "hdnhdnrt_stcontrol", "hdnhdnrt_stcontrol", string.Empty);
					// In this sseg nearly every item is SendToBackend; only function, read from
					// txtctxt_component, is Required.
					objServiceExecutor.SetSegmentContext("sseg", "2", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("allall", FlowAttribute.SendToBackend, "amplanmntacplanent", "chkallall", "chkallall", string.Empty);
					// cmbhdnwccode is read from control cmbcmbhdnwccode and cmbhidepackagetype
					// from cmbcmbhidepackagetype. These control names are used exactly as written
					// in every branch that binds them.
					objServiceExecutor.SetServiceDataSource("cmbhdnwccode", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbcmbhdnwccode", "cmbcmbhdnwccode", string.Empty);
					objServiceExecutor.SetServiceDataSource("cmbhidepackagetype", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbcmbhidepackagetype", "cmbcmbhidepackagetype", string.Empty);
					objServiceExecutor.SetServiceDataSource("defmaintitem", FlowAttribute.SendToBackend, "amplanmntacplanent", "chkdefmaintitem", "chkdefmaintitem", string.Empty);
					// designparamcode04 to designparamcode10 each read one combo through its
					// h-prefixed view: cmbplnele, cmbmaintitem, cmbdispopt1, cmbplnstatus, cmbprt,
					// cmbremday and cmbaddsrchon2, in that order. ser_get binds the same seven,
					// and ser_ini binds each one beside the combo's own value.
					objServiceExecutor.SetServiceDataSource("designparamcode04", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbplnele", "hdesignparamcode04", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode05", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbmaintitem", "hdesignparamcode05", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode06", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbdispopt1", "hdesignparamcode06", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode07", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbplnstatus", "hdesignparamcode07", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode08", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbprt", "hdesignparamcode08", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode09", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbremday", "hdesignparamcode09", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode10", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbaddsrchon2", "hdesignparamcode10", string.Empty);
					objServiceExecutor.SetServiceDataSource("dtformat", FlowAttribute.SendToBackend, "amplanmntacplanent", "txtdtformat", "txtdtformat", string.Empty);
					// Besides dtformat, this branch sends dtformathide, dtformatint and
					// timeformatint, which no other branch binds.
					objServiceExecutor.SetServiceDataSource("dtformathide", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdndtformathide", "hdndtformathide", string.Empty);
					objServiceExecutor.SetServiceDataSource("dtformatint", FlowAttribute.SendToBackend, "amplanmntacplanent", "txtdtformatint", "txtdtformatint", string.Empty);
					objServiceExecutor.SetServiceDataSource("dtvalue", FlowAttribute.SendToBackend, "amplanmntacplanent", "txtdtvalue", "txtdtvalue", string.Empty);
					objServiceExecutor.SetServiceDataSource("flgtschedule", FlowAttribute.SendToBackend, "amplanmntacplanent", "chkflgtschedule", "chkflgtschedule", string.Empty);
					objServiceExecutor.SetServiceDataSource("frmtodate", FlowAttribute.SendToBackend, "amplanmntacplanent", "txtfrmdate", "txtfrmdate", string.Empty);
					objServiceExecutor.SetServiceDataSource("fromtodt", FlowAttribute.SendToBackend, "amplanmntacplanent", "txtfromtodt", "txtfromtodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("function", FlowAttribute.Required, "amplanmntacplanent", "txtctxt_component", "txtctxt_component", string.Empty);
					// The four gantt range items come from hidden controls and are SendToBackend.
					// The same four appear, always as SendToBackend, in ser_get, tran1 and tran5.
					objServiceExecutor.SetServiceDataSource("gantt1tsfromdt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt1tsfromdt", "hdngantt1tsfromdt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt1tstodt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt1tstodt", "hdngantt1tstodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt2tsfromdt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt2tsfromdt", "hdngantt2tsfromdt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt2tstodt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt2tstodt", "hdngantt2tstodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("mel", FlowAttribute.SendToBackend, "amplanmntacplanent", "chkmel", "chkmel", string.Empty);
					objServiceExecutor.SetServiceDataSource("packgno", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdnpackgno", "hdnpackgno", string.Empty);
					// packgtype reads hdnpackgtype, while tran1 binds a different hidden control,
					// hdntxthidepackagetype, under the item name pckgtype.
					objServiceExecutor.SetServiceDataSource("packgtype", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdnpackgtype", "hdnpackgtype", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskno1", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdntaskno1", "hdntaskno1", string.Empty);
					objServiceExecutor.SetServiceDataSource("timeformat", FlowAttribute.SendToBackend, "amplanmntacplanent", "txttimeformat", "txttimeformat", string.Empty);
					objServiceExecutor.SetServiceDataSource("timeformatint", FlowAttribute.SendToBackend, "amplanmntacplanent", "txttimeformatint", "txttimeformatint", string.Empty);
					objServiceExecutor.SetServiceDataSource("todate", FlowAttribute.SendToBackend, "amplanmntacplanent", "txttodate", "txttodate", string.Empty);
					// Both hidden package-type controls are sent here: hdntxthideallpackagetype
					// and hdntxthidepackagetype.
					objServiceExecutor.SetServiceDataSource("txthideallpackagetype", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdntxthideallpackagetype", "hdntxthideallpackagetype", string.Empty);
					objServiceExecutor.SetServiceDataSource("txthidepackagetype", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdntxthidepackagetype", "hdntxthidepackagetype", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode1", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbwccode1", "cmbwccode1", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode3", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbwccode3", "cmbwccode3", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// The task name given to ProcessState is the literal tskstdscreeninit, as
						// in ser_ini, and not this branch's sTaskName. Changing sTaskName above
						// would not change what ProcessState receives.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, "tskstdscreeninit", m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					// Returns false without throwing if the service run failed.
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_ser_get".ToLower())
				{
					// Selected for ampl_sumplan_ser_get.
					sTaskName = "banmainscampla3tr";
					// Binds the itk header, the state control and a single segment of search,
					// range and gantt fields; there are no grid segments in this service.
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_ser_get", "amplanmntacplan", "amplanmntacplanent");
					objServiceExecutor.SetSegmentContext("le__hdrseg", "3", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("itk_date_01", FlowAttribute.Required, "amplanmntacplanent", "itk_date_01", "itk_date_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_date_02", FlowAttribute.Required, "amplanmntacplanent", "itk_date_02", "itk_date_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_01", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_01", "itk_datetime_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_02", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_02", "itk_datetime_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_longtext_01", FlowAttribute.Required, "amplanmntacplanent", "itk_longtext_01", "itk_longtext_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_numeric_01", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_01", "itk_numeric_01", "ITKPR_1");
					objServiceExecutor.SetServiceDataSource("itk_numeric_02", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_02", "itk_numeric_02", "ITKPR_2");
					objServiceExecutor.SetServiceDataSource("itk_numeric_03", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_03", "itk_numeric_03", "ITKPR_3");
					objServiceExecutor.SetServiceDataSource("itk_numeric_04", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_04", "itk_numeric_04", "ITKPR_4");
					objServiceExecutor.SetServiceDataSource("itk_text_01", FlowAttribute.Required, "amplanmntacplanent", "itk_text_01", "itk_text_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_02", FlowAttribute.Required, "amplanmntacplanent", "itk_text_02", "itk_text_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_03", FlowAttribute.Required, "amplanmntacplanent", "itk_text_03", "itk_text_03", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_04", FlowAttribute.Required, "amplanmntacplanent", "itk_text_04", "itk_text_04", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_05", FlowAttribute.Required, "amplanmntacplanent", "itk_text_05", "itk_text_05", string.Empty);
					objServiceExecutor.SetSegmentContext("jallanix_state_segment", "1", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("hdnrt_stcontrol", FlowAttribute.Required, "amplanmntacplanent", "hdnhdnrt_stcontrol", "hdnhdnrt_stcontrol", string.Empty);
					// This sseg mixes all three attributes. The gantt ranges and guid1 are
					// SendToBackend; frmtodate, guid, pkgsltganttrefon and todate are Required;
					// every other item is None.
					objServiceExecutor.SetSegmentContext("sseg", "2", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("addsrchon2vl", FlowAttribute.None, "amplanmntacplanent", "dspaddsrchon2vl", "dspaddsrchon2vl", string.Empty);
					objServiceExecutor.SetServiceDataSource("addsrchval", FlowAttribute.None, "amplanmntacplanent", "txtaddsrchval", "txtaddsrchval", string.Empty);
					objServiceExecutor.SetServiceDataSource("allall", FlowAttribute.None, "amplanmntacplanent", "chkallall", "chkallall", string.Empty);
					objServiceExecutor.SetServiceDataSource("defmaintitem", FlowAttribute.None, "amplanmntacplanent", "chkdefmaintitem", "chkdefmaintitem", string.Empty);
					objServiceExecutor.SetServiceDataSource("deftype1", FlowAttribute.None, "amplanmntacplanent", "txtdeftype1", "txtdeftype1", string.Empty);
					// The same seven designparamcode bindings as in ser_fet, but with None instead
					// of SendToBackend.
					objServiceExecutor.SetServiceDataSource("designparamcode04", FlowAttribute.None, "amplanmntacplanent", "cmbplnele", "hdesignparamcode04", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode05", FlowAttribute.None, "amplanmntacplanent", "cmbmaintitem", "hdesignparamcode05", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode06", FlowAttribute.None, "amplanmntacplanent", "cmbdispopt1", "hdesignparamcode06", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode07", FlowAttribute.None, "amplanmntacplanent", "cmbplnstatus", "hdesignparamcode07", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode08", FlowAttribute.None, "amplanmntacplanent", "cmbprt", "hdesignparamcode08", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode09", FlowAttribute.None, "amplanmntacplanent", "cmbremday", "hdesignparamcode09", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode10", FlowAttribute.None, "amplanmntacplanent", "cmbaddsrchon2", "hdesignparamcode10", string.Empty);
					objServiceExecutor.SetServiceDataSource("dtvalue", FlowAttribute.None, "amplanmntacplanent", "txtdtvalue", "txtdtvalue", string.Empty);
					objServiceExecutor.SetServiceDataSource("flgtschedule", FlowAttribute.None, "amplanmntacplanent", "chkflgtschedule", "chkflgtschedule", string.Empty);
					objServiceExecutor.SetServiceDataSource("frmtodate", FlowAttribute.Required, "amplanmntacplanent", "txtfrmdate", "txtfrmdate", string.Empty);
					objServiceExecutor.SetServiceDataSource("fromtodt", FlowAttribute.None, "amplanmntacplanent", "txtfromtodt", "txtfromtodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt1tsfromdt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt1tsfromdt", "hdngantt1tsfromdt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt1tstodt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt1tstodt", "hdngantt1tstodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt2tsfromdt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt2tsfromdt", "hdngantt2tsfromdt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt2tstodt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt2tstodt", "hdngantt2tstodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.Required, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid1", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdnguid2", "hdnguid2", string.Empty);
					objServiceExecutor.SetServiceDataSource("item", FlowAttribute.None, "amplanmntacplanent", "txtprt", "txtprt", string.Empty);
					objServiceExecutor.SetServiceDataSource("maintenanceobjectsdef", FlowAttribute.None, "amplanmntacplanent", "txtmaintitem", "txtmaintitem", string.Empty);
					objServiceExecutor.SetServiceDataSource("mel", FlowAttribute.None, "amplanmntacplanent", "chkmel", "chkmel", string.Empty);
					objServiceExecutor.SetServiceDataSource("pkgsltganttrefon", FlowAttribute.Required, "amplanmntacplanent", "hdnpkgsltganttrefon", "hdnpkgsltganttrefon", string.Empty);
					objServiceExecutor.SetServiceDataSource("plandetails", FlowAttribute.None, "amplanmntacplanent", "txtplandetails", "txtplandetails", string.Empty);
					// planningelement reads cmbplnele directly, while designparamcode04 above
					// reads it through hdesignparamcode04, so one combo feeds two items.
					objServiceExecutor.SetServiceDataSource("planningelement", FlowAttribute.None, "amplanmntacplanent", "cmbplnele", "cmbplnele", string.Empty);
					objServiceExecutor.SetServiceDataSource("remdaysfcfhle", FlowAttribute.None, "amplanmntacplanent", "txtremday", "txtremday", "NUMERICPAR");
					objServiceExecutor.SetServiceDataSource("todate", FlowAttribute.Required, "amplanmntacplanent", "txttodate", "txttodate", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode1", FlowAttribute.None, "amplanmntacplanent", "cmbwccode1", "cmbwccode1", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode3", FlowAttribute.None, "amplanmntacplanent", "cmbwccode3", "cmbwccode3", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainscampla3tr.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_ser_ini".ToLower())
				{
					// As in ser_fet, this task name is not what reaches ProcessState below.
					sTaskName = "amplanmntacplanini";
					// Binds only combo controls, one small segment per combo group, with no grid,
					// header or state segment.
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_ser_ini", "amplanmntacplan", "amplanmntacplanent");
					// Every segment here uses the string 1, true in the third argument,
					// SendToBackend, and true in the fifth argument. No other branch sets that
					// fifth argument to true.
					objServiceExecutor.SetSegmentContext("addsrch_mseg", "1", true, FlowAttribute.SendToBackend, true);
					// Most segments here pair a combo's h-prefixed view with its own value:
					// designparamcode06 and dispopt1 both come from cmbdispopt1.
					objServiceExecutor.SetServiceDataSource("designparamcode06", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbdispopt1", "hdesignparamcode06", string.Empty);
					objServiceExecutor.SetServiceDataSource("dispopt1", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbdispopt1", "cmbdispopt1", string.Empty);
					// addsrchon2 and designparamcode10 both come from cmbaddsrchon2, through its
					// own name and through hdesignparamcode10.
					objServiceExecutor.SetSegmentContext("addsrch_pkgsrch_cbseg", "1", true, FlowAttribute.SendToBackend, true);
					objServiceExecutor.SetServiceDataSource("addsrchon2", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbaddsrchon2", "cmbaddsrchon2", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode10", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbaddsrchon2", "hdesignparamcode10", string.Empty);
					// ampl_wc_hdrmseg, pckgtype_cbseg, wccode_cbseg and wccode_pkgsrch_cbseg each
					// bind a single combo by its own name, without an h-prefixed view item.
					objServiceExecutor.SetSegmentContext("ampl_wc_hdrmseg", "1", true, FlowAttribute.SendToBackend, true);
					objServiceExecutor.SetServiceDataSource("wccode1", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbwccode1", "cmbwccode1", string.Empty);
					objServiceExecutor.SetSegmentContext("mnitem_cbseg", "1", true, FlowAttribute.SendToBackend, true);
					objServiceExecutor.SetServiceDataSource("designparamcode05", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbmaintitem", "hdesignparamcode05", string.Empty);
					objServiceExecutor.SetServiceDataSource("maintitem", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbmaintitem", "cmbmaintitem", string.Empty);
					objServiceExecutor.SetSegmentContext("part_cbseg", "1", true, FlowAttribute.SendToBackend, true);
					objServiceExecutor.SetServiceDataSource("designparamcode08", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbprt", "hdesignparamcode08", string.Empty);
					objServiceExecutor.SetServiceDataSource("partno", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbprt", "cmbprt", string.Empty);
					objServiceExecutor.SetSegmentContext("pckgtype_cbseg", "1", true, FlowAttribute.SendToBackend, true);
					objServiceExecutor.SetServiceDataSource("cmbhidepackagetype", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbcmbhidepackagetype", "cmbcmbhidepackagetype", string.Empty);
					objServiceExecutor.SetSegmentContext("pelmnt_cbseg", "1", true, FlowAttribute.SendToBackend, true);
					objServiceExecutor.SetServiceDataSource("designparamcode04", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbplnele", "hdesignparamcode04", string.Empty);
					objServiceExecutor.SetServiceDataSource("planningelement", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbplnele", "cmbplnele", string.Empty);
					objServiceExecutor.SetSegmentContext("psts_cbseg", "1", true, FlowAttribute.SendToBackend, true);
					objServiceExecutor.SetServiceDataSource("designparamcode07", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbplnstatus", "hdesignparamcode07", string.Empty);
					objServiceExecutor.SetServiceDataSource("planningstatus", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbplnstatus", "cmbplnstatus", string.Empty);
					objServiceExecutor.SetSegmentContext("rdays_cbseg", "1", true, FlowAttribute.SendToBackend, true);
					objServiceExecutor.SetServiceDataSource("designparamcode09", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbremday", "hdesignparamcode09", string.Empty);
					// The item here is remdaysfhfc, read from cmbremday; the text-box value from
					// txtremday is bound elsewhere as remdaysfcfhle.
					objServiceExecutor.SetServiceDataSource("remdaysfhfc", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbremday", "cmbremday", string.Empty);
					objServiceExecutor.SetSegmentContext("wccode_cbseg", "1", true, FlowAttribute.SendToBackend, true);
					objServiceExecutor.SetServiceDataSource("cmbhdnwccode", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbcmbhdnwccode", "cmbcmbhdnwccode", string.Empty);
					objServiceExecutor.SetSegmentContext("wccode_pkgsrch_cbseg", "1", true, FlowAttribute.SendToBackend, true);
					objServiceExecutor.SetServiceDataSource("wccode3", FlowAttribute.SendToBackend, "amplanmntacplanent", "cmbwccode3", "cmbwccode3", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState receives the literal tskstdscreeninit, the same value
						// ser_fet passes.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, "tskstdscreeninit", m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_ser_sub".ToLower())
				{
					// Selected for ampl_sumplan_ser_sub.
					sTaskName = "amplanmntacplansub";
					// The widest service in this method: line numbers, the itk header, the full
					// work-unit grid with its itk columns, the state control, the full slot grid
					// with its itk columns and the long search segment.
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_ser_sub", "amplanmntacplan", "amplanmntacplanent");
					// The same two line-number segments, with the same spellings, as in asgn_tsk.
					objServiceExecutor.SetSegmentContext("ampl_mlslotmlt_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno1", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					objServiceExecutor.SetSegmentContext("ampl_mlwudtl_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno3", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					// The standard fourteen itk header bindings, identical to those in the other
					// header-carrying branches.
					objServiceExecutor.SetSegmentContext("le__hdrseg", "3", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("itk_date_01", FlowAttribute.Required, "amplanmntacplanent", "itk_date_01", "itk_date_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_date_02", FlowAttribute.Required, "amplanmntacplanent", "itk_date_02", "itk_date_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_01", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_01", "itk_datetime_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_02", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_02", "itk_datetime_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_longtext_01", FlowAttribute.Required, "amplanmntacplanent", "itk_longtext_01", "itk_longtext_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_numeric_01", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_01", "itk_numeric_01", "ITKPR_1");
					objServiceExecutor.SetServiceDataSource("itk_numeric_02", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_02", "itk_numeric_02", "ITKPR_2");
					objServiceExecutor.SetServiceDataSource("itk_numeric_03", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_03", "itk_numeric_03", "ITKPR_3");
					objServiceExecutor.SetServiceDataSource("itk_numeric_04", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_04", "itk_numeric_04", "ITKPR_4");
					objServiceExecutor.SetServiceDataSource("itk_text_01", FlowAttribute.Required, "amplanmntacplanent", "itk_text_01", "itk_text_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_02", FlowAttribute.Required, "amplanmntacplanent", "itk_text_02", "itk_text_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_03", FlowAttribute.Required, "amplanmntacplanent", "itk_text_03", "itk_text_03", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_04", FlowAttribute.Required, "amplanmntacplanent", "itk_text_04", "itk_text_04", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_05", FlowAttribute.Required, "amplanmntacplanent", "itk_text_05", "itk_text_05", string.Empty);
					// mlt_mseg here has everything asgn_tsk binds from mlwumlt, plus the itk grid
					// columns 9 to 14. Column 8, the checkbox, is not bound in this segment.
					objServiceExecutor.SetSegmentContext("mlt_mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("itk_grid_date_01_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "12", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_01_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "13", "ITKPR_G1");
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_02_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "14", "ITKPR_G2");
					objServiceExecutor.SetServiceDataSource("itk_grid_text_01_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "9", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_02_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "10", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_03_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "11", string.Empty);
					objServiceExecutor.SetServiceDataSource("lineno", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					objServiceExecutor.SetServiceDataSource("modeflag", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "modeflag", string.Empty);
					objServiceExecutor.SetServiceDataSource("planenddatemlt", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "4", string.Empty);
					objServiceExecutor.SetServiceDataSource("plannedendtime", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "5", string.Empty);
					objServiceExecutor.SetServiceDataSource("plannedstarttime", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "3", string.Empty);
					objServiceExecutor.SetServiceDataSource("planningcomments", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "7", string.Empty);
					objServiceExecutor.SetServiceDataSource("planstartdatemlt", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "2", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccodemlt", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "6", string.Empty);
					// Here the state segment sits between the two grid segments. Its position
					// among the segments differs from branch to branch while its contents stay the
					// same.
					objServiceExecutor.SetSegmentContext("jallanix_state_segment", "1", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("hdnrt_stcontrol", FlowAttribute.Required, "amplanmntacplanent", "hdnhdnrt_stcontrol", "hdnhdnrt_stcontrol", string.Empty);
					// slot_mseg binds the same slot columns as in asgn_tsk, plus the itk grid
					// columns 52 to 57.
					objServiceExecutor.SetSegmentContext("slot_mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("assunasspckg", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "20", string.Empty);
					objServiceExecutor.SetServiceDataSource("assunasstask", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "19", string.Empty);
					objServiceExecutor.SetServiceDataSource("checkbox1", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "18", string.Empty);
					objServiceExecutor.SetServiceDataSource("comments", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "25", string.Empty);
					objServiceExecutor.SetServiceDataSource("conscomm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "26", string.Empty);
					objServiceExecutor.SetServiceDataSource("flightno2", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "29", string.Empty);
					objServiceExecutor.SetServiceDataSource("grpname", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "2", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_date_01_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "55", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_01_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "56", "ITKPR_G1");
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_02_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "57", "ITKPR_G2");
					objServiceExecutor.SetServiceDataSource("itk_grid_text_01_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "52", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_02_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "53", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_03_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "54", string.Empty);
					objServiceExecutor.SetServiceDataSource("lineno1", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgenddt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "39", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgendtm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "40", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "11", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgstdt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "31", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgsttm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "38", string.Empty);
					objServiceExecutor.SetServiceDataSource("planacregno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "22", string.Empty);
					objServiceExecutor.SetServiceDataSource("planflightno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "23", string.Empty);
					objServiceExecutor.SetServiceDataSource("plantsk", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "24", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotext", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "10", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotfromdt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "5", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotfromtm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "6", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "4", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotshortdesc", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "45", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotstd", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "9", string.Empty);
					objServiceExecutor.SetServiceDataSource("slottodt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "7", string.Empty);
					objServiceExecutor.SetServiceDataSource("slottotm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "8", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskenddt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "16", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskendtm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "17", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskseqno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "12", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskstdt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "14", string.Empty);
					objServiceExecutor.SetServiceDataSource("tasksttm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "15", string.Empty);
					objServiceExecutor.SetServiceDataSource("tsklineno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "21", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode1", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "3", string.Empty);
					// This sseg has the same items with the same attributes as asgn_tsk's sseg, so
					// keeping the two services identical means editing both lists.
					objServiceExecutor.SetSegmentContext("sseg", "2", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("addsrchon2vl", FlowAttribute.None, "amplanmntacplanent", "dspaddsrchon2vl", "dspaddsrchon2vl", string.Empty);
					objServiceExecutor.SetServiceDataSource("addsrchval", FlowAttribute.None, "amplanmntacplanent", "txtaddsrchval", "txtaddsrchval", string.Empty);
					objServiceExecutor.SetServiceDataSource("allall", FlowAttribute.None, "amplanmntacplanent", "chkallall", "chkallall", string.Empty);
					objServiceExecutor.SetServiceDataSource("defmaintitem", FlowAttribute.None, "amplanmntacplanent", "chkdefmaintitem", "chkdefmaintitem", string.Empty);
					objServiceExecutor.SetServiceDataSource("deftype1", FlowAttribute.None, "amplanmntacplanent", "txtdeftype1", "txtdeftype1", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode10", FlowAttribute.None, "amplanmntacplanent", "cmbaddsrchon2", "hdesignparamcode10", string.Empty);
					objServiceExecutor.SetServiceDataSource("dtformat", FlowAttribute.None, "amplanmntacplanent", "txtdtformat", "txtdtformat", string.Empty);
					objServiceExecutor.SetServiceDataSource("dtvalue", FlowAttribute.None, "amplanmntacplanent", "txtdtvalue", "txtdtvalue", string.Empty);
					objServiceExecutor.SetServiceDataSource("frmtodate", FlowAttribute.Required, "amplanmntacplanent", "txtfrmdate", "txtfrmdate", string.Empty);
					objServiceExecutor.SetServiceDataSource("fromtodt", FlowAttribute.None, "amplanmntacplanent", "txtfromtodt", "txtfromtodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("function", FlowAttribute.None, "amplanmntacplanent", "txtctxt_component", "txtctxt_component", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.Required, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid1", FlowAttribute.Required, "amplanmntacplanent", "hdnguid2", "hdnguid2", string.Empty);
					objServiceExecutor.SetServiceDataSource("hdispopt1", FlowAttribute.None, "amplanmntacplanent", "cmbdispopt1", "hdesignparamcode06", string.Empty);
					objServiceExecutor.SetServiceDataSource("item", FlowAttribute.None, "amplanmntacplanent", "txtprt", "txtprt", string.Empty);
					objServiceExecutor.SetServiceDataSource("maintenanceobjectsdef", FlowAttribute.None, "amplanmntacplanent", "txtmaintitem", "txtmaintitem", string.Empty);
					objServiceExecutor.SetServiceDataSource("mel", FlowAttribute.None, "amplanmntacplanent", "chkmel", "chkmel", string.Empty);
					// nrcrds is Required here as in asgn_tsk, the only two services that send it.
					objServiceExecutor.SetServiceDataSource("nrcrds", FlowAttribute.Required, "amplanmntacplanent", "txthidenrcrds", "txthidenrcrds", string.Empty);
					objServiceExecutor.SetServiceDataSource("packgno", FlowAttribute.None, "amplanmntacplanent", "hdnpackgno", "hdnpackgno", string.Empty);
					objServiceExecutor.SetServiceDataSource("pkgsltganttrefon", FlowAttribute.Required, "amplanmntacplanent", "hdnpkgsltganttrefon", "hdnpkgsltganttrefon", string.Empty);
					objServiceExecutor.SetServiceDataSource("plandetails", FlowAttribute.None, "amplanmntacplanent", "txtplandetails", "txtplandetails", string.Empty);
					objServiceExecutor.SetServiceDataSource("remdaysfcfhle", FlowAttribute.None, "amplanmntacplanent", "txtremday", "txtremday", "NUMERICPAR");
					objServiceExecutor.SetServiceDataSource("timeformat", FlowAttribute.None, "amplanmntacplanent", "txttimeformat", "txttimeformat", string.Empty);
					objServiceExecutor.SetServiceDataSource("todate", FlowAttribute.Required, "amplanmntacplanent", "txttodate", "txttodate", string.Empty);
					objServiceExecutor.SetServiceDataSource("wc_slot_sp_flag", FlowAttribute.None, "amplanmntacplanent", "hdnwc_slot_sp_flag", "hdnwc_slot_sp_flag", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode1", FlowAttribute.None, "amplanmntacplanent", "cmbwccode1", "cmbwccode1", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode3", FlowAttribute.None, "amplanmntacplanent", "cmbwccode3", "cmbwccode3", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task amplanmntacplansub.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_slprgload_ser_fet".ToLower())
				{
					// Selected for ampl_sumplan_slprgload_ser_fet.
					sTaskName = "banmainscproglatr";
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_slprgload_ser_fet", "amplanmntacplan", "amplanmntacplanent");
					// Every input comes from a hidden control, under item names that other
					// branches read from slot grid columns: grpname is column 2 elsewhere, pckgno
					// 11, slotno 4 and wccode1 3. Nothing in this method fills these hidden
					// controls, so they must be set before the call.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_slprgload_sseg", "2", false, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("grpname", FlowAttribute.None, "amplanmntacplanent", "hdngpnumber", "hdngpnumber", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.None, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgno", FlowAttribute.None, "amplanmntacplanent", "hdnpackagenumber", "hdnpackagenumber", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotno", FlowAttribute.None, "amplanmntacplanent", "hdnslotnumber", "hdnslotnumber", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode1", FlowAttribute.None, "amplanmntacplanent", "hdnworkcenterno", "hdnworkcenterno", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainscproglatr.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_tran1_ser".ToLower())
				{
					// Selected for ampl_sumplan_tran1_ser.
					sTaskName = "banmainsccrtpcktr";
					// Binds the line numbers, the aircraft grid, the work-unit grid, a single
					// segment of range and gantt fields, the itk header and the state control.
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_tran1_ser", "amplanmntacplan", "amplanmntacplanent");
					objServiceExecutor.SetSegmentContext("ampl_mlslotmlt_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno1", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					objServiceExecutor.SetSegmentContext("ampl_mlwudtl_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno3", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					// ampl_sumplan_tran1_mlt3seg is the only segment in this method that reads
					// grid mlmltacdet: aircraftcodemlt from column 2, checkbox from 16 and lineno
					// from 1.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_tran1_mlt3seg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("aircraftcodemlt", FlowAttribute.None, "amplanmntacplanent", "mlmltacdet", "2", string.Empty);
					objServiceExecutor.SetServiceDataSource("checkbox", FlowAttribute.None, "amplanmntacplanent", "mlmltacdet", "16", string.Empty);
					objServiceExecutor.SetServiceDataSource("lineno", FlowAttribute.None, "amplanmntacplanent", "mlmltacdet", "1", string.Empty);
					// This segment reads mlwumlt under names that differ from mlt_mseg:
					// plannedstartdate for column 2, plannedenddate for 4, workcenter for 6,
					// planningcomments3 for 7 and checkbox3 for 8.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_tran1_mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("checkbox3", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "8", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_date_01_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "12", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_01_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "13", "ITKPR_G1");
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_02_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "14", "ITKPR_G2");
					objServiceExecutor.SetServiceDataSource("itk_grid_text_01_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "9", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_02_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "10", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_03_wumlt1", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "11", string.Empty);
					// lineno3 is bound to column 1 of mlwumlt both in ampl_mlwudtl_mseg, with
					// SendToBackend, and here, with None.
					objServiceExecutor.SetServiceDataSource("lineno3", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					objServiceExecutor.SetServiceDataSource("plannedenddate", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "4", string.Empty);
					objServiceExecutor.SetServiceDataSource("plannedendtime", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "5", string.Empty);
					objServiceExecutor.SetServiceDataSource("plannedstartdate", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "2", string.Empty);
					objServiceExecutor.SetServiceDataSource("plannedstarttime", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "3", string.Empty);
					objServiceExecutor.SetServiceDataSource("planningcomments3", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "7", string.Empty);
					objServiceExecutor.SetServiceDataSource("workcenter", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "6", string.Empty);
					// frmtodate, function, guid and todate are Required, the gantt ranges are
					// SendToBackend, and the remaining items are None.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_tran1_sseg", "2", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("addsrchon2vl", FlowAttribute.None, "amplanmntacplanent", "dspaddsrchon2vl", "dspaddsrchon2vl", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode10", FlowAttribute.None, "amplanmntacplanent", "cmbaddsrchon2", "hdesignparamcode10", string.Empty);
					objServiceExecutor.SetServiceDataSource("dtvalue", FlowAttribute.None, "amplanmntacplanent", "txtdtvalue", "txtdtvalue", string.Empty);
					objServiceExecutor.SetServiceDataSource("frmtodate", FlowAttribute.Required, "amplanmntacplanent", "txtfrmdate", "txtfrmdate", string.Empty);
					objServiceExecutor.SetServiceDataSource("fromtodt", FlowAttribute.None, "amplanmntacplanent", "txtfromtodt", "txtfromtodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("function", FlowAttribute.Required, "amplanmntacplanent", "txtctxt_component", "txtctxt_component", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt1tsfromdt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt1tsfromdt", "hdngantt1tsfromdt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt1tstodt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt1tstodt", "hdngantt1tstodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt2tsfromdt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt2tsfromdt", "hdngantt2tsfromdt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt2tstodt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt2tstodt", "hdngantt2tstodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.Required, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid1", FlowAttribute.None, "amplanmntacplanent", "hdnguid2", "hdnguid2", string.Empty);
					objServiceExecutor.SetServiceDataSource("packgno", FlowAttribute.None, "amplanmntacplanent", "hdnpackgno", "hdnpackgno", string.Empty);
					// pckgtype reads hdntxthidepackagetype, the control that ser_fet binds as
					// txthidepackagetype.
					objServiceExecutor.SetServiceDataSource("pckgtype", FlowAttribute.None, "amplanmntacplanent", "hdntxthidepackagetype", "hdntxthidepackagetype", string.Empty);
					objServiceExecutor.SetServiceDataSource("pkgsltganttrefon", FlowAttribute.None, "amplanmntacplanent", "hdnpkgsltganttrefon", "hdnpkgsltganttrefon", string.Empty);
					objServiceExecutor.SetServiceDataSource("todate", FlowAttribute.Required, "amplanmntacplanent", "txttodate", "txttodate", string.Empty);
					objServiceExecutor.SetServiceDataSource("wc_slot_sp_flag", FlowAttribute.None, "amplanmntacplanent", "hdnwc_slot_sp_flag", "hdnwc_slot_sp_flag", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode3", FlowAttribute.None, "amplanmntacplanent", "cmbwccode3", "cmbwccode3", string.Empty);
					// In this branch the header and state segments come after the single segment.
					objServiceExecutor.SetSegmentContext("le__hdrseg", "3", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("itk_date_01", FlowAttribute.Required, "amplanmntacplanent", "itk_date_01", "itk_date_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_date_02", FlowAttribute.Required, "amplanmntacplanent", "itk_date_02", "itk_date_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_01", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_01", "itk_datetime_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_02", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_02", "itk_datetime_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_longtext_01", FlowAttribute.Required, "amplanmntacplanent", "itk_longtext_01", "itk_longtext_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_numeric_01", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_01", "itk_numeric_01", "ITKPR_1");
					objServiceExecutor.SetServiceDataSource("itk_numeric_02", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_02", "itk_numeric_02", "ITKPR_2");
					objServiceExecutor.SetServiceDataSource("itk_numeric_03", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_03", "itk_numeric_03", "ITKPR_3");
					objServiceExecutor.SetServiceDataSource("itk_numeric_04", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_04", "itk_numeric_04", "ITKPR_4");
					objServiceExecutor.SetServiceDataSource("itk_text_01", FlowAttribute.Required, "amplanmntacplanent", "itk_text_01", "itk_text_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_02", FlowAttribute.Required, "amplanmntacplanent", "itk_text_02", "itk_text_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_03", FlowAttribute.Required, "amplanmntacplanent", "itk_text_03", "itk_text_03", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_04", FlowAttribute.Required, "amplanmntacplanent", "itk_text_04", "itk_text_04", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_05", FlowAttribute.Required, "amplanmntacplanent", "itk_text_05", "itk_text_05", string.Empty);
					objServiceExecutor.SetSegmentContext("jallanix_state_segment", "1", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("hdnrt_stcontrol", FlowAttribute.Required, "amplanmntacplanent", "hdnhdnrt_stcontrol", "hdnhdnrt_stcontrol", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainsccrtpcktr.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_tran2_ser".ToLower())
				{
					// Selected for ampl_sumplan_tran2_ser.
					sTaskName = "banmainscamplattr";
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_tran2_ser", "amplanmntacplan", "amplanmntacplanent");
					// Only the slot line-number segment is sent here; this service does not bind
					// the work-unit line-number segment.
					objServiceExecutor.SetSegmentContext("ampl_mlsltmlt_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno1", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					// ampl_sumplan_slot_mseg reads acregno2 from column 28 and pckgno from 11 of
					// mlslotmlt, plus the itk grid columns 52 to 57.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_slot_mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("acregno2", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "28", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_date_01_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "55", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_01_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "56", "ITKPR_G1");
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_02_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "57", "ITKPR_G2");
					objServiceExecutor.SetServiceDataSource("itk_grid_text_01_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "52", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_02_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "53", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_03_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "54", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "11", string.Empty);
					// These are the tran1 single-segment items without pckgtype and the gantt
					// ranges, and guid1 is Required here instead of None.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_tran2_sseg", "2", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("addsrchon2vl", FlowAttribute.None, "amplanmntacplanent", "dspaddsrchon2vl", "dspaddsrchon2vl", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode10", FlowAttribute.None, "amplanmntacplanent", "cmbaddsrchon2", "hdesignparamcode10", string.Empty);
					objServiceExecutor.SetServiceDataSource("dtvalue", FlowAttribute.None, "amplanmntacplanent", "txtdtvalue", "txtdtvalue", string.Empty);
					objServiceExecutor.SetServiceDataSource("frmtodate", FlowAttribute.Required, "amplanmntacplanent", "txtfrmdate", "txtfrmdate", string.Empty);
					objServiceExecutor.SetServiceDataSource("fromtodt", FlowAttribute.None, "amplanmntacplanent", "txtfromtodt", "txtfromtodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("function", FlowAttribute.Required, "amplanmntacplanent", "txtctxt_component", "txtctxt_component", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.Required, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid1", FlowAttribute.Required, "amplanmntacplanent", "hdnguid2", "hdnguid2", string.Empty);
					objServiceExecutor.SetServiceDataSource("packgno", FlowAttribute.None, "amplanmntacplanent", "hdnpackgno", "hdnpackgno", string.Empty);
					objServiceExecutor.SetServiceDataSource("pkgsltganttrefon", FlowAttribute.None, "amplanmntacplanent", "hdnpkgsltganttrefon", "hdnpkgsltganttrefon", string.Empty);
					objServiceExecutor.SetServiceDataSource("todate", FlowAttribute.Required, "amplanmntacplanent", "txttodate", "txttodate", string.Empty);
					objServiceExecutor.SetServiceDataSource("wc_slot_sp_flag", FlowAttribute.None, "amplanmntacplanent", "hdnwc_slot_sp_flag", "hdnwc_slot_sp_flag", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode3", FlowAttribute.None, "amplanmntacplanent", "cmbwccode3", "cmbwccode3", string.Empty);
					objServiceExecutor.SetSegmentContext("le__hdrseg", "3", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("itk_date_01", FlowAttribute.Required, "amplanmntacplanent", "itk_date_01", "itk_date_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_date_02", FlowAttribute.Required, "amplanmntacplanent", "itk_date_02", "itk_date_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_01", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_01", "itk_datetime_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_02", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_02", "itk_datetime_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_longtext_01", FlowAttribute.Required, "amplanmntacplanent", "itk_longtext_01", "itk_longtext_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_numeric_01", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_01", "itk_numeric_01", "ITKPR_1");
					objServiceExecutor.SetServiceDataSource("itk_numeric_02", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_02", "itk_numeric_02", "ITKPR_2");
					objServiceExecutor.SetServiceDataSource("itk_numeric_03", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_03", "itk_numeric_03", "ITKPR_3");
					objServiceExecutor.SetServiceDataSource("itk_numeric_04", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_04", "itk_numeric_04", "ITKPR_4");
					objServiceExecutor.SetServiceDataSource("itk_text_01", FlowAttribute.Required, "amplanmntacplanent", "itk_text_01", "itk_text_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_02", FlowAttribute.Required, "amplanmntacplanent", "itk_text_02", "itk_text_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_03", FlowAttribute.Required, "amplanmntacplanent", "itk_text_03", "itk_text_03", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_04", FlowAttribute.Required, "amplanmntacplanent", "itk_text_04", "itk_text_04", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_05", FlowAttribute.Required, "amplanmntacplanent", "itk_text_05", "itk_text_05", string.Empty);
					objServiceExecutor.SetSegmentContext("jallanix_state_segment", "1", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("hdnrt_stcontrol", FlowAttribute.Required, "amplanmntacplanent", "hdnhdnrt_stcontrol", "hdnhdnrt_stcontrol", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainscamplattr.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_tran3_ser".ToLower())
				{
					// Selected for ampl_sumplan_tran3_ser.
					sTaskName = "banmainscamplamtr";
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_tran3_ser", "amplanmntacplan", "amplanmntacplanent");
					// The same slot line-number segment as in tran2.
					objServiceExecutor.SetSegmentContext("ampl_mlsltmlt_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno1", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					// This segment names column 3 of mlslotmlt wccode2, where slot_mseg calls it
					// wccode1. packagetype comes from column 51, which no other binding in this
					// method reads.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_tran3_slotseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("acregno2", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "28", string.Empty);
					objServiceExecutor.SetServiceDataSource("flightno2", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "29", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_date_01_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "55", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_01_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "56", "ITKPR_G1");
					objServiceExecutor.SetServiceDataSource("itk_grid_numeric_02_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "57", "ITKPR_G2");
					objServiceExecutor.SetServiceDataSource("itk_grid_text_01_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "52", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_02_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "53", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_grid_text_03_slotml", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "54", string.Empty);
					objServiceExecutor.SetServiceDataSource("packagetype", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "51", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgenddt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "39", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgendtm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "40", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "11", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgstdt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "31", string.Empty);
					objServiceExecutor.SetServiceDataSource("pckgsttm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "38", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotfromdt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "5", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotfromtm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "6", string.Empty);
					objServiceExecutor.SetServiceDataSource("slotno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "4", string.Empty);
					objServiceExecutor.SetServiceDataSource("slottodt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "7", string.Empty);
					objServiceExecutor.SetServiceDataSource("slottotm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "8", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskenddt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "16", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskendtm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "17", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskseqno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "12", string.Empty);
					objServiceExecutor.SetServiceDataSource("taskstdt", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "14", string.Empty);
					objServiceExecutor.SetServiceDataSource("tasksttm", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "15", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode2", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "3", string.Empty);
					// launrelpckg, read from hdnlaunrelpckg and marked SendToBackend, is bound
					// only in this service. The other items here are Required.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_tran3_sseg", "2", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("frmtodate", FlowAttribute.Required, "amplanmntacplanent", "txtfrmdate", "txtfrmdate", string.Empty);
					objServiceExecutor.SetServiceDataSource("function", FlowAttribute.Required, "amplanmntacplanent", "txtctxt_component", "txtctxt_component", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.Required, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid1", FlowAttribute.Required, "amplanmntacplanent", "hdnguid2", "hdnguid2", string.Empty);
					objServiceExecutor.SetServiceDataSource("launrelpckg", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdnlaunrelpckg", "hdnlaunrelpckg", string.Empty);
					objServiceExecutor.SetServiceDataSource("todate", FlowAttribute.Required, "amplanmntacplanent", "txttodate", "txttodate", string.Empty);
					objServiceExecutor.SetSegmentContext("le__hdrseg", "3", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("itk_date_01", FlowAttribute.Required, "amplanmntacplanent", "itk_date_01", "itk_date_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_date_02", FlowAttribute.Required, "amplanmntacplanent", "itk_date_02", "itk_date_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_01", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_01", "itk_datetime_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_datetime_02", FlowAttribute.Required, "amplanmntacplanent", "itk_datetime_02", "itk_datetime_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_longtext_01", FlowAttribute.Required, "amplanmntacplanent", "itk_longtext_01", "itk_longtext_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_numeric_01", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_01", "itk_numeric_01", "ITKPR_1");
					objServiceExecutor.SetServiceDataSource("itk_numeric_02", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_02", "itk_numeric_02", "ITKPR_2");
					objServiceExecutor.SetServiceDataSource("itk_numeric_03", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_03", "itk_numeric_03", "ITKPR_3");
					objServiceExecutor.SetServiceDataSource("itk_numeric_04", FlowAttribute.Required, "amplanmntacplanent", "itk_numeric_04", "itk_numeric_04", "ITKPR_4");
					objServiceExecutor.SetServiceDataSource("itk_text_01", FlowAttribute.Required, "amplanmntacplanent", "itk_text_01", "itk_text_01", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_02", FlowAttribute.Required, "amplanmntacplanent", "itk_text_02", "itk_text_02", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_03", FlowAttribute.Required, "amplanmntacplanent", "itk_text_03", "itk_text_03", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_04", FlowAttribute.Required, "amplanmntacplanent", "itk_text_04", "itk_text_04", string.Empty);
					objServiceExecutor.SetServiceDataSource("itk_text_05", FlowAttribute.Required, "amplanmntacplanent", "itk_text_05", "itk_text_05", string.Empty);
					objServiceExecutor.SetSegmentContext("jallanix_state_segment", "1", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("hdnrt_stcontrol", FlowAttribute.Required, "amplanmntacplanent", "hdnhdnrt_stcontrol", "hdnhdnrt_stcontrol", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainscamplamtr.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_tran4_ser".ToLower())
				{
					// Selected for ampl_sumplan_tran4_ser.
					sTaskName = "banmainscamplactr";
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_tran4_ser", "amplanmntacplan", "amplanmntacplanent");
					// This branch reuses the segment name ampl_sumplan_tran1_sseg but sets the
					// segment and every item to None. It binds no grid, header or state segment,
					// so it is the smallest setup apart from the progload and slprgload services.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_tran1_sseg", "2", false, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("addsrchon2vl", FlowAttribute.None, "amplanmntacplanent", "dspaddsrchon2vl", "dspaddsrchon2vl", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode10", FlowAttribute.None, "amplanmntacplanent", "cmbaddsrchon2", "hdesignparamcode10", string.Empty);
					objServiceExecutor.SetServiceDataSource("dtvalue", FlowAttribute.None, "amplanmntacplanent", "txtdtvalue", "txtdtvalue", string.Empty);
					objServiceExecutor.SetServiceDataSource("frmtodate", FlowAttribute.None, "amplanmntacplanent", "txtfrmdate", "txtfrmdate", string.Empty);
					objServiceExecutor.SetServiceDataSource("fromtodt", FlowAttribute.None, "amplanmntacplanent", "txtfromtodt", "txtfromtodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.None, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid1", FlowAttribute.None, "amplanmntacplanent", "hdnguid2", "hdnguid2", string.Empty);
					objServiceExecutor.SetServiceDataSource("packgno", FlowAttribute.None, "amplanmntacplanent", "hdnpackgno", "hdnpackgno", string.Empty);
					objServiceExecutor.SetServiceDataSource("pkgsltganttrefon", FlowAttribute.None, "amplanmntacplanent", "hdnpkgsltganttrefon", "hdnpkgsltganttrefon", string.Empty);
					objServiceExecutor.SetServiceDataSource("todate", FlowAttribute.None, "amplanmntacplanent", "txttodate", "txttodate", string.Empty);
					objServiceExecutor.SetServiceDataSource("wc_slot_sp_flag", FlowAttribute.None, "amplanmntacplanent", "hdnwc_slot_sp_flag", "hdnwc_slot_sp_flag", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode3", FlowAttribute.None, "amplanmntacplanent", "cmbwccode3", "cmbwccode3", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainscamplactr.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_tran5_ser".ToLower())
				{
					// Selected for ampl_sumplan_tran5_ser.
					sTaskName = "banmainscamplaptr";
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_tran5_ser", "amplanmntacplan", "amplanmntacplanent");
					// Unlike tran1 and tran2, dtvalue and fromtodt are Required here, together
					// with frmtodate, guid, guid1, pkgsltganttrefon and todate.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_tran5_sseg", "2", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("addsrchon2vl", FlowAttribute.None, "amplanmntacplanent", "dspaddsrchon2vl", "dspaddsrchon2vl", string.Empty);
					objServiceExecutor.SetServiceDataSource("designparamcode10", FlowAttribute.None, "amplanmntacplanent", "cmbaddsrchon2", "hdesignparamcode10", string.Empty);
					objServiceExecutor.SetServiceDataSource("dtvalue", FlowAttribute.Required, "amplanmntacplanent", "txtdtvalue", "txtdtvalue", string.Empty);
					objServiceExecutor.SetServiceDataSource("frmtodate", FlowAttribute.Required, "amplanmntacplanent", "txtfrmdate", "txtfrmdate", string.Empty);
					objServiceExecutor.SetServiceDataSource("fromtodt", FlowAttribute.Required, "amplanmntacplanent", "txtfromtodt", "txtfromtodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt1tsfromdt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt1tsfromdt", "hdngantt1tsfromdt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt1tstodt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt1tstodt", "hdngantt1tstodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt2tsfromdt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt2tsfromdt", "hdngantt2tsfromdt", string.Empty);
					objServiceExecutor.SetServiceDataSource("gantt2tstodt", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdngantt2tstodt", "hdngantt2tstodt", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.Required, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid1", FlowAttribute.Required, "amplanmntacplanent", "hdnguid2", "hdnguid2", string.Empty);
					objServiceExecutor.SetServiceDataSource("packgno", FlowAttribute.None, "amplanmntacplanent", "hdnpackgno", "hdnpackgno", string.Empty);
					objServiceExecutor.SetServiceDataSource("pkgsltganttrefon", FlowAttribute.Required, "amplanmntacplanent", "hdnpkgsltganttrefon", "hdnpkgsltganttrefon", string.Empty);
					objServiceExecutor.SetServiceDataSource("todate", FlowAttribute.Required, "amplanmntacplanent", "txttodate", "txttodate", string.Empty);
					objServiceExecutor.SetServiceDataSource("wc_slot_sp_flag", FlowAttribute.None, "amplanmntacplanent", "hdnwc_slot_sp_flag", "hdnwc_slot_sp_flag", string.Empty);
					objServiceExecutor.SetServiceDataSource("wccode3", FlowAttribute.None, "amplanmntacplanent", "cmbwccode3", "cmbwccode3", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainscamplaptr.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "ampl_sumplan_tran6_ser".ToLower())
				{
					// Selected for ampl_sumplan_tran6_ser.
					sTaskName = "banmainscampla1tr";
					objServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_tran6_ser", "amplanmntacplan", "amplanmntacplanent");
					// Only the work-unit line-number segment is sent here.
					objServiceExecutor.SetSegmentContext("ampl_mlwudtl_mseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno3", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					// This segment reads plan dates and times from mlwumlt columns 2 to 5. Columns
					// 3 and 5 are named plansttime and planendtime here, where other services call
					// them plannedstarttime and plannedendtime.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_tran6_mlt1_mseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("lineno", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "1", string.Empty);
					objServiceExecutor.SetServiceDataSource("planenddatemlt", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "4", string.Empty);
					objServiceExecutor.SetServiceDataSource("planendtime", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "5", string.Empty);
					objServiceExecutor.SetServiceDataSource("planstartdatemlt", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "2", string.Empty);
					objServiceExecutor.SetServiceDataSource("plansttime", FlowAttribute.None, "amplanmntacplanent", "mlwumlt", "3", string.Empty);
					// The single segment and its guid are both None in this service.
					objServiceExecutor.SetSegmentContext("ampl_sumplan_tran6_sseg", "2", false, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.None, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainscampla1tr.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else if(sServiceName.ToLower() == "amplan_msp_intg_lnkser".ToLower())
				{
					// Selected for amplan_msp_intg_lnkser.
					sTaskName = "banmainscamplmntr";
					objServiceExecutor.SetExecutionContext("basamplan", "amplan_msp_intg_lnkser", "amplanmntacplan", "amplanmntacplanent");
					// This segment sends pckgno from column 11 of mlslotmlt.
					objServiceExecutor.SetSegmentContext("amplan_msp_intg_lnkmseg", "2", true, FlowAttribute.None, false);
					objServiceExecutor.SetServiceDataSource("pckgno", FlowAttribute.None, "amplanmntacplanent", "mlslotmlt", "11", string.Empty);
					// The segment and guid are Required. The hidden username, password, project
					// id, transaction and instance controls, oucode from txtoucodehide and
					// ctxt_component are SendToBackend.
					objServiceExecutor.SetSegmentContext("amplan_msp_intg_lnksseg", "2", false, FlowAttribute.Required, false);
					objServiceExecutor.SetServiceDataSource("csouinstance", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdncsouinstance", "hdncsouinstance", string.Empty);
					objServiceExecutor.SetServiceDataSource("ctxt_component", FlowAttribute.SendToBackend, "amplanmntacplanent", "txtctxt_component", "txtctxt_component", string.Empty);
					objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.Required, "amplanmntacplanent", "txtguidhide", "txtguidhide", string.Empty);
					objServiceExecutor.SetServiceDataSource("oucode", FlowAttribute.SendToBackend, "amplanmntacplanent", "txtoucodehide", "txtoucodehide", string.Empty);
					objServiceExecutor.SetServiceDataSource("password", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdnpassword", "hdnpassword", string.Empty);
					objServiceExecutor.SetServiceDataSource("projectid", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdnprojectid", "hdnprojectid", string.Empty);
					objServiceExecutor.SetServiceDataSource("transact", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdntransact", "hdntransact", string.Empty);
					objServiceExecutor.SetServiceDataSource("username", FlowAttribute.SendToBackend, "amplanmntacplanent", "hdnusername", "hdnusername", string.Empty);
					// Sends lineno1 from column 1 of mlslotmlt, like the line-number segments of
					// other branches but under this service's own segment name.
					objServiceExecutor.SetSegmentContext("amplan_msp_intg_mmseg", "2", true, FlowAttribute.SendToBackend, false);
					objServiceExecutor.SetServiceDataSource("lineno1", FlowAttribute.SendToBackend, "amplanmntacplanent", "mlslotmlt", "1", string.Empty);
					blnSuccess = objServiceExecutor.ExecuteService();
					XmlOutput = objServiceExecutor.GetLastOutMTD();
					if ((blnSuccess == true)) {
						// ProcessState runs under task banmainscamplmntr.
						ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanent", XmlOutput, sServiceName, sTaskName, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					
					if(bActEx) {
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return blnSuccess;
				}
				else
				{
					// An unmatched name, including one changed by the start hook, throws here
					// inside the try. The catch then runs the error hook, fills the message and
					// rethrows an Exception whose message is Invalid Service.
					throw new Exception("Invalid Service");
				}
			}
			catch(Exception e) {
				// Every failure in this method ends here: a missing session manager, a null
				// service name (ToLower throws), an exception from the executor or ProcessState,
				// or an unknown name.
				if(bActEx) {
					// The error hook receives both the name and the exception by reference, so it
					// can replace either. The message and the inner exception below come from
					// whatever e holds after the hook.
					objActEx.ExecuteService_ErrHdlr(ref sServiceName, ref e);
				}
				// Records the failure under code ILBO0019. For an unknown name xyz the context
				// reads amplanmntacplanent : ExecuteService(sServiceName = "xyz"), and a null name
				// is concatenated as an empty string.
				FillMessageObject("amplanmntacplanent : ExecuteService(sServiceName = \"" + sServiceName + "\")", "ILBO0019", e.Message);
				// Throws a new Exception with the same message and the caught one as its
				// InnerException, so callers reach the original stack trace only through
				// InnerException.
				throw new Exception(e.Message, e);
			}
		}
	}
}
