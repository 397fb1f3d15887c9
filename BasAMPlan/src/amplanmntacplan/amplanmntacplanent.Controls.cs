/*
 * Binds the screen's controls to the runtime for the amplanmntacplanent page class.
 * InitializeControls gives each control field its ID and control type and sets the checkbox on/off
 * values. AddViewInfo registers the data views each control exposes, with a data type and, for
 * numeric views, a precision read from the session's context object. ResetControls clears the
 * controls and reruns InitializeControls, GetControl maps an ID back to its field, and GetDataItem
 * and GetDataItemInstances pass link data lookups to control extensions or a dynamic link. Most
 * methods share the bActEx/objActEx hook pair over htContextItems and report failures through
 * FillMessageObject with an ILBO000n code before rethrowing.
 */
using System;
using System.Web;

using Ramco.VW.RT.Web.Core;
using Ramco.VW.RT.Web.Controls;
namespace amplanmntacplan
{
    partial class amplanmntacplanent : IILBO, IContext
    {
        /// <summary>
        /// Gives each control field the ID and ControlType the runtime knows it by, then sets the
        /// on/off values of the four checkboxes. All IDs are lower case, which GetControl relies on
        /// because it lowercases the requested ID before matching these same strings. ResetControls
        /// calls this method again after clearing, so anything added here is also reapplied on
        /// every reset.
        /// </summary>
        private void InitializeControls()
        {
            // The start hook runs outside the try block, so an exception thrown by the extension
            // here escapes without the ILBO0001 report below. It receives htContextItems by ref,
            // so it can replace the table that the later hooks see.
            if (bActEx)
            {
                objActEx.InitializeControls_Start(ref htContextItems);
            }

            // One handler covers everything from the first SetIdentity call to the end hook. A
            // failure in any call stops the sequence, and the controls later in the list are not
            // set up.
            try
            {
                // Registered as a hidden control. It gets no view in AddViewInfo, is the last
                // control cleared in ResetControls, and is still reachable by this same ID through
                // GetControl.
                plfrt_glv_ctrlpublish.SetIdentity("plfrt_glv_ctrlpublish", ControlType.HIDDEN);
                // Checkbox controls; their on/off values are assigned at the end of the try block,
                // after every identity is in place.
                m_conchkallall.SetIdentity("chkallall", ControlType.CHECKBOX);
                m_conchkdefmaintitem.SetIdentity("chkdefmaintitem", ControlType.CHECKBOX);
                m_conchkflgtschedule.SetIdentity("chkflgtschedule", ControlType.CHECKBOX);
                m_conchkmel.SetIdentity("chkmel", ControlType.CHECKBOX);
                m_concmbaddsrchon2.SetIdentity("cmbaddsrchon2", ControlType.COMBOBOX);
                // The ID string, not the field name, is what GetControl matches: asking for
                // "cmbcmbhdnwccode" returns hiddenWorkCenterCombo. Renaming the field means
                // changing the matching return in GetControl too, and changing only the ID string
                // here would make the two disagree.
                hiddenWorkCenterCombo.SetIdentity("cmbcmbhdnwccode", ControlType.COMBOBOX);
                m_concmbcmbhidepackagetype.SetIdentity("cmbcmbhidepackagetype", ControlType.COMBOBOX);
                m_concmbdispopt1.SetIdentity("cmbdispopt1", ControlType.COMBOBOX);
                m_concmbmaintitem.SetIdentity("cmbmaintitem", ControlType.COMBOBOX);
                m_concmbplnele.SetIdentity("cmbplnele", ControlType.COMBOBOX);
                m_concmbplnstatus.SetIdentity("cmbplnstatus", ControlType.COMBOBOX);
                m_concmbprt.SetIdentity("cmbprt", ControlType.COMBOBOX);
                m_concmbremday.SetIdentity("cmbremday", ControlType.COMBOBOX);
                m_concmbwccode1.SetIdentity("cmbwccode1", ControlType.COMBOBOX);
                m_concmbwccode3.SetIdentity("cmbwccode3", ControlType.COMBOBOX);
                // Hidden controls hold values kept on the page without being displayed; most of
                // the controls below are of this type.
                m_condspaddsrchon2vl.SetIdentity("dspaddsrchon2vl", ControlType.HIDDEN);
                m_conhdncsouinstance.SetIdentity("hdncsouinstance", ControlType.HIDDEN);
                m_conhdndtformathide.SetIdentity("hdndtformathide", ControlType.HIDDEN);
                m_conhdngantt1acregno.SetIdentity("hdngantt1acregno", ControlType.HIDDEN);
                m_conhdngantt1taskno.SetIdentity("hdngantt1taskno", ControlType.HIDDEN);
                m_conhdngantt1tsfromdt.SetIdentity("hdngantt1tsfromdt", ControlType.HIDDEN);
                m_conhdngantt1tstodt.SetIdentity("hdngantt1tstodt", ControlType.HIDDEN);
                m_conhdngantt2tsfromdt.SetIdentity("hdngantt2tsfromdt", ControlType.HIDDEN);
                m_conhdngantt2tstodt.SetIdentity("hdngantt2tstodt", ControlType.HIDDEN);
                m_conhdngplineno1.SetIdentity("hdngplineno1", ControlType.HIDDEN);
                m_conhdngplineno2.SetIdentity("hdngplineno2", ControlType.HIDDEN);
                m_conhdngplineno3.SetIdentity("hdngplineno3", ControlType.HIDDEN);
                m_conhdngplineno4.SetIdentity("hdngplineno4", ControlType.HIDDEN);
                m_conhdngpnumber.SetIdentity("hdngpnumber", ControlType.HIDDEN);
                m_conhdnguid2.SetIdentity("hdnguid2", ControlType.HIDDEN);
                m_conhdnhdnexecdoctype.SetIdentity("hdnhdnexecdoctype", ControlType.HIDDEN);
                m_conhdnhdngantt4wcno.SetIdentity("hdnhdngantt4wcno", ControlType.HIDDEN);
                m_conhdnhdnrt_stcontrol.SetIdentity("hdnhdnrt_stcontrol", ControlType.HIDDEN);
                // As with hiddenWorkCenterCombo, the field name differs from its ID; GetControl
                // finds this field under "hdnhdntxtflag".
                hiddenTextFlagEdit.SetIdentity("hdnhdntxtflag", ControlType.HIDDEN);
                m_conhdnlaunrelpckg.SetIdentity("hdnlaunrelpckg", ControlType.HIDDEN);
                m_conhdnlinenumber.SetIdentity("hdnlinenumber", ControlType.HIDDEN);
                m_conhdnmaintobject.SetIdentity("hdnmaintobject", ControlType.HIDDEN);
                m_conhdnpackagenumber.SetIdentity("hdnpackagenumber", ControlType.HIDDEN);
                m_conhdnpackgno.SetIdentity("hdnpackgno", ControlType.HIDDEN);
                m_conhdnpackgtype.SetIdentity("hdnpackgtype", ControlType.HIDDEN);
                m_conhdnpartnohide.SetIdentity("hdnpartnohide", ControlType.HIDDEN);
                m_conhdnpassword.SetIdentity("hdnpassword", ControlType.HIDDEN);
                m_conhdnpkgsltganttrefon.SetIdentity("hdnpkgsltganttrefon", ControlType.HIDDEN);
                m_conhdnprojectid.SetIdentity("hdnprojectid", ControlType.HIDDEN);
                m_conhdnserialnohide.SetIdentity("hdnserialnohide", ControlType.HIDDEN);
                m_conhdnslotnumber.SetIdentity("hdnslotnumber", ControlType.HIDDEN);
                m_conhdnsrccompcode.SetIdentity("hdnsrccompcode", ControlType.HIDDEN);
                m_conhdntaskno1.SetIdentity("hdntaskno1", ControlType.HIDDEN);
                m_conhdntransact.SetIdentity("hdntransact", ControlType.HIDDEN);
                m_conhdntxtguidhide.SetIdentity("hdntxtguidhide", ControlType.HIDDEN);
                m_conhdntxthideallpackagetype.SetIdentity("hdntxthideallpackagetype", ControlType.HIDDEN);
                m_conhdntxthidepackageno.SetIdentity("hdntxthidepackageno", ControlType.HIDDEN);
                m_conhdntxthidepackagetype.SetIdentity("hdntxthidepackagetype", ControlType.HIDDEN);
                m_conhdnusername.SetIdentity("hdnusername", ControlType.HIDDEN);
                m_conhdnwc_slot_flag.SetIdentity("hdnwc_slot_flag", ControlType.HIDDEN);
                m_conhdnwc_slot_sp_flag.SetIdentity("hdnwc_slot_sp_flag", ControlType.HIDDEN);
                m_conhdnworkcenterno.SetIdentity("hdnworkcenterno", ControlType.HIDDEN);
                m_conhidhbacno.SetIdentity("hidhbacno", ControlType.HIDDEN);
                m_conhidhbchngdet.SetIdentity("hidhbchngdet", ControlType.HIDDEN);
                // The field hiddenWorkCenterEdit is registered under "hidhbwc". Like hidhbacno and
                // hidhbchngdet, it has no data view in AddViewInfo.
                hiddenWorkCenterEdit.SetIdentity("hidhbwc", ControlType.HIDDEN);
                m_conitk_date_01.SetIdentity("itk_date_01", ControlType.HIDDEN);
                m_conitk_date_02.SetIdentity("itk_date_02", ControlType.HIDDEN);
                m_conitk_datetime_01.SetIdentity("itk_datetime_01", ControlType.HIDDEN);
                m_conitk_datetime_02.SetIdentity("itk_datetime_02", ControlType.HIDDEN);
                // One of two TEXTBOX controls in this set, the other being itk_text_01. The
                // remaining itk_text, itk_numeric and itk_date controls are hidden, even though
                // AddViewInfo gives them typed views.
                m_conitk_longtext_01.SetIdentity("itk_longtext_01", ControlType.TEXTBOX);
                m_conitk_numeric_01.SetIdentity("itk_numeric_01", ControlType.HIDDEN);
                m_conitk_numeric_02.SetIdentity("itk_numeric_02", ControlType.HIDDEN);
                m_conitk_numeric_03.SetIdentity("itk_numeric_03", ControlType.HIDDEN);
                m_conitk_numeric_04.SetIdentity("itk_numeric_04", ControlType.HIDDEN);
                // The only itk_ control of type COMBOBOX; AddViewInfo also gives it a second view,
                // itk_select_link_hv.
                m_conitk_select_link.SetIdentity("itk_select_link", ControlType.COMBOBOX);
                m_conitk_text_01.SetIdentity("itk_text_01", ControlType.TEXTBOX);
                m_conitk_text_02.SetIdentity("itk_text_02", ControlType.HIDDEN);
                m_conitk_text_03.SetIdentity("itk_text_03", ControlType.HIDDEN);
                m_conitk_text_04.SetIdentity("itk_text_04", ControlType.HIDDEN);
                m_conitk_text_05.SetIdentity("itk_text_05", ControlType.HIDDEN);
                // The four MULTILINE controls are multi-row controls; their columns are registered
                // by numeric string keys in AddViewInfo, not here.
                m_conmlmltacdet.SetIdentity("mlmltacdet", ControlType.MULTILINE);
                m_conmlslotmlt.SetIdentity("mlslotmlt", ControlType.MULTILINE);
                workUnitDetailsMultiline.SetIdentity("mltwudtls", ControlType.MULTILINE);
                workUnitMultiline.SetIdentity("mlwumlt", ControlType.MULTILINE);
                m_contxtaddsrchval.SetIdentity("txtaddsrchval", ControlType.HIDDEN);
                m_contxtctxt_component.SetIdentity("txtctxt_component", ControlType.HIDDEN);
                m_contxtdeftype1.SetIdentity("txtdeftype1", ControlType.HIDDEN);
                // txtdtformat and txttimeformat are the only DISPLAYONLY controls. Each has a
                // hidden counterpart ending in "int" (txtdtformatint, txttimeformatint) registered
                // near it.
                m_contxtdtformat.SetIdentity("txtdtformat", ControlType.DISPLAYONLY);
                m_contxtdtformatint.SetIdentity("txtdtformatint", ControlType.HIDDEN);
                m_contxtdtvalue.SetIdentity("txtdtvalue", ControlType.HIDDEN);
                m_contxtfrmdate.SetIdentity("txtfrmdate", ControlType.HIDDEN);
                m_contxtfromtodt.SetIdentity("txtfromtodt", ControlType.HIDDEN);
                m_contxtguidhide.SetIdentity("txtguidhide", ControlType.HIDDEN);
                m_contxthideacseqno.SetIdentity("txthideacseqno", ControlType.HIDDEN);
                m_contxthidecaptionplannindtls.SetIdentity("txthidecaptionplannindtls", ControlType.HIDDEN);
                m_contxthidecaptionplansummarydtls.SetIdentity("txthidecaptionplansummarydtls", ControlType.HIDDEN);
                m_contxthidecaptionwudtls.SetIdentity("txthidecaptionwudtls", ControlType.HIDDEN);
                m_contxthidenrcrds.SetIdentity("txthidenrcrds", ControlType.HIDDEN);
                m_contxtmaintitem.SetIdentity("txtmaintitem", ControlType.HIDDEN);
                m_contxtoucodehide.SetIdentity("txtoucodehide", ControlType.HIDDEN);
                m_contxtplandetails.SetIdentity("txtplandetails", ControlType.HIDDEN);
                m_contxtprt.SetIdentity("txtprt", ControlType.HIDDEN);
                m_contxtremday.SetIdentity("txtremday", ControlType.HIDDEN);
                m_contxttimeformat.SetIdentity("txttimeformat", ControlType.DISPLAYONLY);
                m_contxttimeformatint.SetIdentity("txttimeformatint", ControlType.HIDDEN);
                m_contxttodate.SetIdentity("txttodate", ControlType.HIDDEN);
                // Each checkbox maps its on state to "1" and its off state to "0". These values
                // are set after the identities, and because ResetControls reruns this method after
                // Clear, they are in place again after every reset.
                m_conchkallall.SetContextValue("CCT_ON_STATE_VALUE", "1");
                m_conchkallall.SetContextValue("CCT_OFF_STATE_VALUE", "0");
                m_conchkdefmaintitem.SetContextValue("CCT_ON_STATE_VALUE", "1");
                m_conchkdefmaintitem.SetContextValue("CCT_OFF_STATE_VALUE", "0");
                m_conchkflgtschedule.SetContextValue("CCT_ON_STATE_VALUE", "1");
                m_conchkflgtschedule.SetContextValue("CCT_OFF_STATE_VALUE", "0");
                m_conchkmel.SetContextValue("CCT_ON_STATE_VALUE", "1");
                m_conchkmel.SetContextValue("CCT_OFF_STATE_VALUE", "0");
                // The end hook sits inside the try block, so if it throws, the error handler hook
                // and the ILBO0001 report below still run.
                if (bActEx)
                {
                    objActEx.InitializeControls_End(ref htContextItems);
                }
            }
            catch (Exception ex)
            {
                // The handler hook gets the exception by ref, so an extension can swap it; the
                // message reported and rethrown below comes from whatever ex holds after the hook
                // returns.
                if (bActEx)
                {
                    objActEx.InitializeControls_ErrHdlr(ref htContextItems, ref ex);
                }
                // Records the failure with its location text and code ILBO0001. When this runs
                // inside ResetControls, that method catches the rethrow and reports it again under
                // its own code.
                FillMessageObject("amplanmntacplanent : InitializeControls()", "ILBO0001", ex.Message);
                // The new exception keeps the same message and carries the caught one as
                // InnerException, but its own stack trace starts here.
                throw (new Exception(ex.Message, ex));
            }
        }

        #region AddViewInfo
        /// <summary>
        /// Registers the data views each control exposes: a view name, a flag, a data type of char,
        /// date or numeric, an empty fourth argument and, for numeric views only, a precision
        /// string. Unlike the other methods here it has no bActEx hooks. Not every control from
        /// InitializeControls gets a view; hdngantt1acregno, hdnmaintobject and the txthidecaption
        /// controls, for example, have none. The three rvwrt_ controls get views here without any
        /// SetIdentity call.
        /// </summary>
        private void AddViewInfo()
        {
            try
            {
                // Reads the session manager from the ASP.NET session of the current request under
                // "SessionManager". If there is no current HttpContext or session, a
                // NullReferenceException is reported below as ILBO0003. A missing entry leads to
                // the same error on the next line, and an entry of the wrong type throws
                // InvalidCastException.
                ISessionManager oSessionManager = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                // The context object supplies the numeric precisions below; it is fetched once and
                // reused for every numeric view.
                IContext oContext = oSessionManager.GetContextObject();

                // Each single-value control gets one view named after its own ID, with the flag
                // set to true.
                m_conchkallall.AddView("chkallall", true, "char", string.Empty, string.Empty);
                m_conchkdefmaintitem.AddView("chkdefmaintitem", true, "char", string.Empty, string.Empty);
                m_conchkflgtschedule.AddView("chkflgtschedule", true, "char", string.Empty, string.Empty);
                m_conchkmel.AddView("chkmel", true, "char", string.Empty, string.Empty);
                m_concmbaddsrchon2.AddView("cmbaddsrchon2", true, "char", string.Empty, string.Empty);
                // Combo boxes that have a second view register it under a separate name with the
                // flag set to false. cmbaddsrchon2 pairs with hdesignparamcode10 here, and
                // cmbdispopt1, cmbmaintitem, cmbplnele, cmbplnstatus, cmbprt and cmbremday each
                // pair with their own hdesignparamcode view below.
                m_concmbaddsrchon2.AddView("hdesignparamcode10", false, "char", string.Empty, string.Empty);
                hiddenWorkCenterCombo.AddView("cmbcmbhdnwccode", true, "char", string.Empty, string.Empty);
                m_concmbcmbhidepackagetype.AddView("cmbcmbhidepackagetype", true, "char", string.Empty, string.Empty);
                m_concmbdispopt1.AddView("cmbdispopt1", true, "char", string.Empty, string.Empty);
                m_concmbdispopt1.AddView("hdesignparamcode06", false, "char", string.Empty, string.Empty);
                m_concmbmaintitem.AddView("cmbmaintitem", true, "char", string.Empty, string.Empty);
                m_concmbmaintitem.AddView("hdesignparamcode05", false, "char", string.Empty, string.Empty);
                m_concmbplnele.AddView("cmbplnele", true, "char", string.Empty, string.Empty);
                m_concmbplnele.AddView("hdesignparamcode04", false, "char", string.Empty, string.Empty);
                m_concmbplnstatus.AddView("cmbplnstatus", true, "char", string.Empty, string.Empty);
                m_concmbplnstatus.AddView("hdesignparamcode07", false, "char", string.Empty, string.Empty);
                m_concmbprt.AddView("cmbprt", true, "char", string.Empty, string.Empty);
                m_concmbprt.AddView("hdesignparamcode08", false, "char", string.Empty, string.Empty);
                m_concmbremday.AddView("cmbremday", true, "char", string.Empty, string.Empty);
                m_concmbremday.AddView("hdesignparamcode09", false, "char", string.Empty, string.Empty);
                // cmbwccode1 and cmbwccode3 get only their own view, with no hdesignparamcode
                // pair.
                m_concmbwccode1.AddView("cmbwccode1", true, "char", string.Empty, string.Empty);
                m_concmbwccode3.AddView("cmbwccode3", true, "char", string.Empty, string.Empty);
                m_condspaddsrchon2vl.AddView("dspaddsrchon2vl", true, "char", string.Empty, string.Empty);
                m_conhdncsouinstance.AddView("hdncsouinstance", true, "char", string.Empty, string.Empty);
                m_conhdndtformathide.AddView("hdndtformathide", true, "char", string.Empty, string.Empty);
                m_conhdngantt1tsfromdt.AddView("hdngantt1tsfromdt", true, "char", string.Empty, string.Empty);
                m_conhdngantt1tstodt.AddView("hdngantt1tstodt", true, "char", string.Empty, string.Empty);
                m_conhdngantt2tsfromdt.AddView("hdngantt2tsfromdt", true, "char", string.Empty, string.Empty);
                m_conhdngantt2tstodt.AddView("hdngantt2tstodt", true, "char", string.Empty, string.Empty);
                m_conhdngplineno1.AddView("hdngplineno1", true, "char", string.Empty, string.Empty);
                m_conhdngplineno2.AddView("hdngplineno2", true, "char", string.Empty, string.Empty);
                m_conhdngplineno3.AddView("hdngplineno3", true, "char", string.Empty, string.Empty);
                m_conhdngplineno4.AddView("hdngplineno4", true, "char", string.Empty, string.Empty);
                m_conhdngpnumber.AddView("hdngpnumber", true, "char", string.Empty, string.Empty);
                m_conhdnguid2.AddView("hdnguid2", true, "char", string.Empty, string.Empty);
                m_conhdnhdnrt_stcontrol.AddView("hdnhdnrt_stcontrol", true, "char", string.Empty, string.Empty);
                m_conhdnlaunrelpckg.AddView("hdnlaunrelpckg", true, "char", string.Empty, string.Empty);
                m_conhdnlinenumber.AddView("hdnlinenumber", true, "char", string.Empty, string.Empty);
                m_conhdnpackagenumber.AddView("hdnpackagenumber", true, "char", string.Empty, string.Empty);
                m_conhdnpackgno.AddView("hdnpackgno", true, "char", string.Empty, string.Empty);
                m_conhdnpackgtype.AddView("hdnpackgtype", true, "char", string.Empty, string.Empty);
                m_conhdnpassword.AddView("hdnpassword", true, "char", string.Empty, string.Empty);
                m_conhdnpkgsltganttrefon.AddView("hdnpkgsltganttrefon", true, "char", string.Empty, string.Empty);
                m_conhdnprojectid.AddView("hdnprojectid", true, "char", string.Empty, string.Empty);
                m_conhdnslotnumber.AddView("hdnslotnumber", true, "char", string.Empty, string.Empty);
                m_conhdntaskno1.AddView("hdntaskno1", true, "char", string.Empty, string.Empty);
                m_conhdntransact.AddView("hdntransact", true, "char", string.Empty, string.Empty);
                m_conhdntxthideallpackagetype.AddView("hdntxthideallpackagetype", true, "char", string.Empty, string.Empty);
                m_conhdntxthidepackagetype.AddView("hdntxthidepackagetype", true, "char", string.Empty, string.Empty);
                m_conhdnusername.AddView("hdnusername", true, "char", string.Empty, string.Empty);
                m_conhdnwc_slot_sp_flag.AddView("hdnwc_slot_sp_flag", true, "char", string.Empty, string.Empty);
                m_conhdnworkcenterno.AddView("hdnworkcenterno", true, "char", string.Empty, string.Empty);
                // The four itk_date and itk_datetime controls all use the date type; date and
                // datetime views are registered alike, with no extra format argument.
                m_conitk_date_01.AddView("itk_date_01", true, "date", string.Empty, string.Empty);
                m_conitk_date_02.AddView("itk_date_02", true, "date", string.Empty, string.Empty);
                m_conitk_datetime_01.AddView("itk_datetime_01", true, "date", string.Empty, string.Empty);
                m_conitk_datetime_02.AddView("itk_datetime_02", true, "date", string.Empty, string.Empty);
                m_conitk_longtext_01.AddView("itk_longtext_01", true, "char", string.Empty, string.Empty);
                // Each itk_numeric control takes its precision from its own context key,
                // SCT_ITKPR_1_PRECISION through SCT_ITKPR_4_PRECISION. The (string) cast passes a
                // null context value through as null. Any other non-string value throws
                // InvalidCastException, which ends the whole registration and is reported as
                // ILBO0003.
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
                // Multi-row controls register one view per column, keyed by a column number
                // written as a string. The numbers need not be contiguous: mlmltacdet registers
                // only 1, 2, 16 and 19 to 24.
                m_conmlmltacdet.AddView("1", true, "char", string.Empty, string.Empty);
                m_conmlmltacdet.AddView("2", true, "char", string.Empty, string.Empty);
                m_conmlmltacdet.AddView("16", true, "char", string.Empty, string.Empty);
                m_conmlmltacdet.AddView("19", true, "char", string.Empty, string.Empty);
                m_conmlmltacdet.AddView("20", true, "char", string.Empty, string.Empty);
                m_conmlmltacdet.AddView("21", true, "char", string.Empty, string.Empty);
                m_conmlmltacdet.AddView("22", true, "char", string.Empty, string.Empty);
                m_conmlmltacdet.AddView("23", true, "char", string.Empty, string.Empty);
                m_conmlmltacdet.AddView("24", true, "char", string.Empty, string.Empty);
                // mlslotmlt registers columns 1 to 12, 14 to 26, 28, 29, 31, 38 to 40, 45 and 51
                // to 57. All are char except 55, which is a date, and 56 and 57, which are
                // numeric.
                m_conmlslotmlt.AddView("1", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("2", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("3", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("4", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("5", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("6", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("7", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("8", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("9", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("10", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("11", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("12", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("14", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("15", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("16", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("17", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("18", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("19", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("20", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("21", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("22", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("23", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("24", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("25", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("26", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("28", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("29", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("31", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("38", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("39", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("40", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("45", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("51", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("52", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("53", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("54", true, "char", string.Empty, string.Empty);
                m_conmlslotmlt.AddView("55", true, "date", string.Empty, string.Empty);
                // Columns 56 and 57 take the shared SCT_ITKPR_G1_PRECISION and
                // SCT_ITKPR_G2_PRECISION values, the same keys workUnitMultiline uses for its
                // columns 13 and 14, so a change to either key affects both multi-row controls.
                m_conmlslotmlt.AddView("56", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_G1_PRECISION"));
                m_conmlslotmlt.AddView("57", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_G2_PRECISION"));
                // workUnitDetailsMultiline registers only columns 89 to 94, all of type char.
                workUnitDetailsMultiline.AddView("89", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("90", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("91", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("92", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("93", true, "char", string.Empty, string.Empty);
                workUnitDetailsMultiline.AddView("94", true, "char", string.Empty, string.Empty);
                // workUnitMultiline registers columns 1 to 14 in order: 2, 4 and 12 are dates, 13
                // and 14 are numeric, and the rest are char.
                workUnitMultiline.AddView("1", true, "char", string.Empty, string.Empty);
                workUnitMultiline.AddView("2", true, "date", string.Empty, string.Empty);
                workUnitMultiline.AddView("3", true, "char", string.Empty, string.Empty);
                workUnitMultiline.AddView("4", true, "date", string.Empty, string.Empty);
                workUnitMultiline.AddView("5", true, "char", string.Empty, string.Empty);
                workUnitMultiline.AddView("6", true, "char", string.Empty, string.Empty);
                workUnitMultiline.AddView("7", true, "char", string.Empty, string.Empty);
                workUnitMultiline.AddView("8", true, "char", string.Empty, string.Empty);
                workUnitMultiline.AddView("9", true, "char", string.Empty, string.Empty);
                workUnitMultiline.AddView("10", true, "char", string.Empty, string.Empty);
                workUnitMultiline.AddView("11", true, "char", string.Empty, string.Empty);
                workUnitMultiline.AddView("12", true, "date", string.Empty, string.Empty);
                workUnitMultiline.AddView("13", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_G1_PRECISION"));
                workUnitMultiline.AddView("14", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_G2_PRECISION"));
                // modeflag is registered on workUnitMultiline with the flag false, alongside the
                // numbered columns, which all use true.
                workUnitMultiline.AddView("modeflag", false, "char", string.Empty, string.Empty);
                // The three rvwrt_ views are registered with the flag false. These controls have
                // no SetIdentity or Clear call in this file, but GetControl still returns them by
                // ID.
                m_conrvwrt_cctxt_component.AddView("rvwrt_cctxt_component", false, "char", string.Empty, string.Empty);
                m_conrvwrt_cctxt_ou.AddView("rvwrt_cctxt_ou", false, "char", string.Empty, string.Empty);
                m_conrvwrt_lctxt_ou.AddView("rvwrt_lctxt_ou", false, "char", string.Empty, string.Empty);
                m_contxtaddsrchval.AddView("txtaddsrchval", true, "char", string.Empty, string.Empty);
                m_contxtctxt_component.AddView("txtctxt_component", true, "char", string.Empty, string.Empty);
                m_contxtdeftype1.AddView("txtdeftype1", true, "char", string.Empty, string.Empty);
                m_contxtdtformat.AddView("txtdtformat", true, "char", string.Empty, string.Empty);
                m_contxtdtformatint.AddView("txtdtformatint", true, "char", string.Empty, string.Empty);
                m_contxtdtvalue.AddView("txtdtvalue", true, "char", string.Empty, string.Empty);
                // txtfrmdate and txttodate use the date type, while txtfromtodt, registered
                // between them, is char.
                m_contxtfrmdate.AddView("txtfrmdate", true, "date", string.Empty, string.Empty);
                m_contxtfromtodt.AddView("txtfromtodt", true, "char", string.Empty, string.Empty);
                m_contxtguidhide.AddView("txtguidhide", true, "char", string.Empty, string.Empty);
                m_contxthidenrcrds.AddView("txthidenrcrds", true, "char", string.Empty, string.Empty);
                m_contxtmaintitem.AddView("txtmaintitem", true, "char", string.Empty, string.Empty);
                m_contxtoucodehide.AddView("txtoucodehide", true, "char", string.Empty, string.Empty);
                m_contxtplandetails.AddView("txtplandetails", true, "char", string.Empty, string.Empty);
                m_contxtprt.AddView("txtprt", true, "char", string.Empty, string.Empty);
                // txtremday is the only single-value numeric view outside the itk_ controls; its
                // precision comes from SCT_NUMERICPAR_PRECISION.
                m_contxtremday.AddView("txtremday", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_NUMERICPAR_PRECISION"));
                m_contxttimeformat.AddView("txttimeformat", true, "char", string.Empty, string.Empty);
                m_contxttimeformatint.AddView("txttimeformatint", true, "char", string.Empty, string.Empty);
                m_contxttodate.AddView("txttodate", true, "date", string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                // Reported under ILBO0003; unlike the other handlers in this file, no extension
                // error hook runs first.
                FillMessageObject("amplanmntacplanent : AddViewInfo()", "ILBO0003", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// Clears the controls set up in InitializeControls, then reruns InitializeControls to
        /// restore their identities and checkbox on/off values. With bActEx set, the hooks run on
        /// success in the order ResetControls_Start, InitializeControls_Start,
        /// InitializeControls_End, ResetControls_End.
        /// </summary>
        public void ResetControls()
        {
            // As in InitializeControls, the start hook runs before the try block, so its
            // exceptions are not reported here.
            if (bActEx)
            {
                objActEx.ResetControls_Start(ref htContextItems);
            }

            try
            {

                // The clear order follows the identity order in InitializeControls, except for
                // plfrt_glv_ctrlpublish, which is set up first there and cleared last here.
                m_conchkallall.Clear();
                m_conchkdefmaintitem.Clear();
                m_conchkflgtschedule.Clear();
                m_conchkmel.Clear();
                m_concmbaddsrchon2.Clear();
                hiddenWorkCenterCombo.Clear();
                m_concmbcmbhidepackagetype.Clear();
                m_concmbdispopt1.Clear();
                m_concmbmaintitem.Clear();
                m_concmbplnele.Clear();
                m_concmbplnstatus.Clear();
                m_concmbprt.Clear();
                m_concmbremday.Clear();
                m_concmbwccode1.Clear();
                m_concmbwccode3.Clear();
                m_condspaddsrchon2vl.Clear();
                m_conhdncsouinstance.Clear();
                m_conhdndtformathide.Clear();
                m_conhdngantt1acregno.Clear();
                m_conhdngantt1taskno.Clear();
                m_conhdngantt1tsfromdt.Clear();
                m_conhdngantt1tstodt.Clear();
                m_conhdngantt2tsfromdt.Clear();
                m_conhdngantt2tstodt.Clear();
                m_conhdngplineno1.Clear();
                m_conhdngplineno2.Clear();
                m_conhdngplineno3.Clear();
                m_conhdngplineno4.Clear();
                m_conhdngpnumber.Clear();
                m_conhdnguid2.Clear();
                m_conhdnhdnexecdoctype.Clear();
                m_conhdnhdngantt4wcno.Clear();
                m_conhdnhdnrt_stcontrol.Clear();
                hiddenTextFlagEdit.Clear();
                m_conhdnlaunrelpckg.Clear();
                m_conhdnlinenumber.Clear();
                m_conhdnmaintobject.Clear();
                m_conhdnpackagenumber.Clear();
                m_conhdnpackgno.Clear();
                m_conhdnpackgtype.Clear();
                m_conhdnpartnohide.Clear();
                m_conhdnpassword.Clear();
                m_conhdnpkgsltganttrefon.Clear();
                m_conhdnprojectid.Clear();
                m_conhdnserialnohide.Clear();
                m_conhdnslotnumber.Clear();
                m_conhdnsrccompcode.Clear();
                m_conhdntaskno1.Clear();
                m_conhdntransact.Clear();
                m_conhdntxtguidhide.Clear();
                m_conhdntxthideallpackagetype.Clear();
                m_conhdntxthidepackageno.Clear();
                m_conhdntxthidepackagetype.Clear();
                m_conhdnusername.Clear();
                m_conhdnwc_slot_flag.Clear();
                m_conhdnwc_slot_sp_flag.Clear();
                m_conhdnworkcenterno.Clear();
                m_conhidhbacno.Clear();
                m_conhidhbchngdet.Clear();
                hiddenWorkCenterEdit.Clear();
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
                m_conmlmltacdet.Clear();
                m_conmlslotmlt.Clear();
                workUnitDetailsMultiline.Clear();
                workUnitMultiline.Clear();
                m_contxtaddsrchval.Clear();
                m_contxtctxt_component.Clear();
                m_contxtdeftype1.Clear();
                m_contxtdtformat.Clear();
                m_contxtdtformatint.Clear();
                m_contxtdtvalue.Clear();
                m_contxtfrmdate.Clear();
                m_contxtfromtodt.Clear();
                m_contxtguidhide.Clear();
                m_contxthideacseqno.Clear();
                m_contxthidecaptionplannindtls.Clear();
                m_contxthidecaptionplansummarydtls.Clear();
                m_contxthidecaptionwudtls.Clear();
                m_contxthidenrcrds.Clear();
                m_contxtmaintitem.Clear();
                m_contxtoucodehide.Clear();
                m_contxtplandetails.Clear();
                m_contxtprt.Clear();
                m_contxtremday.Clear();
                m_contxttimeformat.Clear();
                m_contxttimeformatint.Clear();
                m_contxttodate.Clear();
                plfrt_glv_ctrlpublish.Clear();
                // Must follow the Clear calls, so every control ends the reset with its identity
                // and checkbox on/off values applied again. If InitializeControls fails, it
                // reports ILBO0001 and throws. The catch below then reports the same message as
                // ILBO0002 and wraps it a second time, so unless a hook replaces it, the original
                // exception sits two InnerException levels down.
                this.InitializeControls();
                // The reset end hook fires only after the nested InitializeControls has finished,
                // including its own end hook.
                if (bActEx)
                {
                    objActEx.ResetControls_End(ref htContextItems);
                }
            }
            catch (Exception ex)
            {
                // Runs the reset error hook, which can replace ex by ref, before the ILBO0002
                // report.
                if (bActEx)
                {
                    objActEx.ResetControls_ErrHdlr(ref htContextItems, ref ex);
                }
                FillMessageObject("amplanmntacplanent : ResetControls()", "ILBO0002", ex.Message);
                throw (new Exception(ex.Message, ex));
            }
        }
        /// <summary>
        /// Returns the control object for an ID, matching case-insensitively because the ID is
        /// lowercased first: "ChkMel" and "chkmel" both return m_conchkmel. An unknown ID is
        /// reported as ILBO0004 and then thrown as an exception with the message "Invalid
        /// ControlID".
        /// </summary>
        public IControl GetControl(string sControlID)
        {

            // The start hook gets the ID by ref, so an extension can change which ID is looked up;
            // the changed ID is also the one shown in the error report below.
            if (bActEx)
            {
                objActEx.GetControl_Start(ref htContextItems, ref sControlID);
            }
            // Each matching case returns immediately; only the default case, or a failure before
            // the switch, reaches the catch.
            try
            {
                // Calling ToLower on a null ID throws a NullReferenceException. The catch reports
                // it as ILBO0004, and the null ID appears as empty text inside the quotes.
                switch (sControlID.ToLower())
                {
                    case "chkallall":
                        return m_conchkallall;
                    case "chkdefmaintitem":
                        return m_conchkdefmaintitem;
                    case "chkflgtschedule":
                        return m_conchkflgtschedule;
                    case "chkmel":
                        return m_conchkmel;
                    case "cmbaddsrchon2":
                        return m_concmbaddsrchon2;
                    // Renamed fields map from their IDs here just as in InitializeControls, as
                    // with "cmbcmbhdnwccode" and hiddenWorkCenterCombo. A control with no case in
                    // this switch cannot be fetched through GetControl.
                    case "cmbcmbhdnwccode":
                        return hiddenWorkCenterCombo;
                    case "cmbcmbhidepackagetype":
                        return m_concmbcmbhidepackagetype;
                    case "cmbdispopt1":
                        return m_concmbdispopt1;
                    case "cmbmaintitem":
                        return m_concmbmaintitem;
                    case "cmbplnele":
                        return m_concmbplnele;
                    case "cmbplnstatus":
                        return m_concmbplnstatus;
                    case "cmbprt":
                        return m_concmbprt;
                    case "cmbremday":
                        return m_concmbremday;
                    case "cmbwccode1":
                        return m_concmbwccode1;
                    case "cmbwccode3":
                        return m_concmbwccode3;
                    case "dspaddsrchon2vl":
                        return m_condspaddsrchon2vl;
                    case "hdncsouinstance":
                        return m_conhdncsouinstance;
                    case "hdndtformathide":
                        return m_conhdndtformathide;
                    case "hdngantt1acregno":
                        return m_conhdngantt1acregno;
                    case "hdngantt1taskno":
                        return m_conhdngantt1taskno;
                    case "hdngantt1tsfromdt":
                        return m_conhdngantt1tsfromdt;
                    case "hdngantt1tstodt":
                        return m_conhdngantt1tstodt;
                    case "hdngantt2tsfromdt":
                        return m_conhdngantt2tsfromdt;
                    case "hdngantt2tstodt":
                        return m_conhdngantt2tstodt;
                    case "hdngplineno1":
                        return m_conhdngplineno1;
                    case "hdngplineno2":
                        return m_conhdngplineno2;
                    case "hdngplineno3":
                        return m_conhdngplineno3;
                    case "hdngplineno4":
                        return m_conhdngplineno4;
                    case "hdngpnumber":
                        return m_conhdngpnumber;
                    case "hdnguid2":
                        return m_conhdnguid2;
                    case "hdnhdnexecdoctype":
                        return m_conhdnhdnexecdoctype;
                    case "hdnhdngantt4wcno":
                        return m_conhdnhdngantt4wcno;
                    case "hdnhdnrt_stcontrol":
                        return m_conhdnhdnrt_stcontrol;
                    case "hdnhdntxtflag":
                        return hiddenTextFlagEdit;
                    case "hdnlaunrelpckg":
                        return m_conhdnlaunrelpckg;
                    case "hdnlinenumber":
                        return m_conhdnlinenumber;
                    case "hdnmaintobject":
                        return m_conhdnmaintobject;
                    case "hdnpackagenumber":
                        return m_conhdnpackagenumber;
                    case "hdnpackgno":
                        return m_conhdnpackgno;
                    case "hdnpackgtype":
                        return m_conhdnpackgtype;
                    case "hdnpartnohide":
                        return m_conhdnpartnohide;
                    case "hdnpassword":
                        return m_conhdnpassword;
                    case "hdnpkgsltganttrefon":
                        return m_conhdnpkgsltganttrefon;
                    case "hdnprojectid":
                        return m_conhdnprojectid;
                    case "hdnserialnohide":
                        return m_conhdnserialnohide;
                    case "hdnslotnumber":
                        return m_conhdnslotnumber;
                    case "hdnsrccompcode":
                        return m_conhdnsrccompcode;
                    case "hdntaskno1":
                        return m_conhdntaskno1;
                    case "hdntransact":
                        return m_conhdntransact;
                    case "hdntxtguidhide":
                        return m_conhdntxtguidhide;
                    case "hdntxthideallpackagetype":
                        return m_conhdntxthideallpackagetype;
                    case "hdntxthidepackageno":
                        return m_conhdntxthidepackageno;
                    case "hdntxthidepackagetype":
                        return m_conhdntxthidepackagetype;
                    case "hdnusername":
                        return m_conhdnusername;
                    case "hdnwc_slot_flag":
                        return m_conhdnwc_slot_flag;
                    case "hdnwc_slot_sp_flag":
                        return m_conhdnwc_slot_sp_flag;
                    case "hdnworkcenterno":
                        return m_conhdnworkcenterno;
                    case "hidhbacno":
                        return m_conhidhbacno;
                    case "hidhbchngdet":
                        return m_conhidhbchngdet;
                    case "hidhbwc":
                        return hiddenWorkCenterEdit;
                    case "itk_date_01":
                        return m_conitk_date_01;
                    case "itk_date_02":
                        return m_conitk_date_02;
                    case "itk_datetime_01":
                        return m_conitk_datetime_01;
                    case "itk_datetime_02":
                        return m_conitk_datetime_02;
                    case "itk_longtext_01":
                        return m_conitk_longtext_01;
                    case "itk_numeric_01":
                        return m_conitk_numeric_01;
                    case "itk_numeric_02":
                        return m_conitk_numeric_02;
                    case "itk_numeric_03":
                        return m_conitk_numeric_03;
                    case "itk_numeric_04":
                        return m_conitk_numeric_04;
                    case "itk_select_link":
                        return m_conitk_select_link;
                    case "itk_text_01":
                        return m_conitk_text_01;
                    case "itk_text_02":
                        return m_conitk_text_02;
                    case "itk_text_03":
                        return m_conitk_text_03;
                    case "itk_text_04":
                        return m_conitk_text_04;
                    case "itk_text_05":
                        return m_conitk_text_05;
                    case "mlmltacdet":
                        return m_conmlmltacdet;
                    case "mlslotmlt":
                        return m_conmlslotmlt;
                    case "mltwudtls":
                        return workUnitDetailsMultiline;
                    case "mlwumlt":
                        return workUnitMultiline;
                    case "txtaddsrchval":
                        return m_contxtaddsrchval;
                    case "txtctxt_component":
                        return m_contxtctxt_component;
                    case "txtdeftype1":
                        return m_contxtdeftype1;
                    case "txtdtformat":
                        return m_contxtdtformat;
                    case "txtdtformatint":
                        return m_contxtdtformatint;
                    case "txtdtvalue":
                        return m_contxtdtvalue;
                    case "txtfrmdate":
                        return m_contxtfrmdate;
                    case "txtfromtodt":
                        return m_contxtfromtodt;
                    case "txtguidhide":
                        return m_contxtguidhide;
                    case "txthideacseqno":
                        return m_contxthideacseqno;
                    case "txthidecaptionplannindtls":
                        return m_contxthidecaptionplannindtls;
                    case "txthidecaptionplansummarydtls":
                        return m_contxthidecaptionplansummarydtls;
                    case "txthidecaptionwudtls":
                        return m_contxthidecaptionwudtls;
                    case "txthidenrcrds":
                        return m_contxthidenrcrds;
                    case "txtmaintitem":
                        return m_contxtmaintitem;
                    case "txtoucodehide":
                        return m_contxtoucodehide;
                    case "txtplandetails":
                        return m_contxtplandetails;
                    case "txtprt":
                        return m_contxtprt;
                    case "txtremday":
                        return m_contxtremday;
                    case "txttimeformat":
                        return m_contxttimeformat;
                    case "txttimeformatint":
                        return m_contxttimeformatint;
                    case "txttodate":
                        return m_contxttodate;
                    // plfrt_glv_ctrlpublish and the three rvwrt_ controls follow the alphabetical
                    // run of IDs above; the rvwrt_ ones are known here even though
                    // InitializeControls never sets them up.
                    case "plfrt_glv_ctrlpublish":
                        return plfrt_glv_ctrlpublish;
                    case "rvwrt_cctxt_component":
                        return m_conrvwrt_cctxt_component;
                    case "rvwrt_cctxt_ou":
                        return m_conrvwrt_cctxt_ou;
                    case "rvwrt_lctxt_ou":
                        return m_conrvwrt_lctxt_ou;
                    // The throw is caught by this method's own handler. Unless the error hook
                    // replaces the exception, callers receive a wrapping exception whose message
                    // is still "Invalid ControlID".
                    default:
                        throw (new Exception("Invalid ControlID"));
                }
            }
            catch (Exception ex)
            {
                if (bActEx)
                {
                    objActEx.GetControl_ErrHdlr(ref htContextItems, ref sControlID, ref ex);
                }
                // The location text embeds the requested ID, for example GetControl(sControlID =
                // "xyz"), so the report shows which lookup failed.
                FillMessageObject("amplanmntacplanent : GetControl(sControlID = \"" + sControlID + "\")", "ILBO0004", ex.Message);
                throw (new Exception(ex.Message, ex));
            }
        }
        /// <summary>
        /// Answers a link's request for one instance of a data item. Control extensions take
        /// priority: when controlExtensionsReady is set, the dynamic link is never asked, even if
        /// bLink is also set. With neither flag set, the result is an empty string rather than an
        /// error. Both sources receive this page object together with the namespace and name of its
        /// runtime type.
        /// </summary>
        public string GetDataItem(string sLinkID, string sDataItemName, long nInstance)
        {

            try
            {
                // Here the start hook is inside the try block, so its exceptions are reported as
                // ILBO0005, unlike the start hooks in InitializeControls, ResetControls and
                // GetControl. This method has no end hook.
                if (bActEx)
                {
                    objActEx.GetDataItem_Start(ref sLinkID, ref sDataItemName, ref nInstance, ref htContextItems);
                }
                if (controlExtensionsReady)
                {
                    // GetType() returns the runtime type, so for an instance of this class the
                    // arguments are amplanmntacplan and amplanmntacplanent; the link ID, item name
                    // and nInstance are passed on unchanged.
                    return controlExtensions.GetCEDataItem(this, GetType().Namespace, GetType().Name, sLinkID, sDataItemName, nInstance);
                }
                else if (bLink)
                {
                    // Dynamic link fallback, called with the same arguments as the
                    // control-extension lookup.
                    return oDlink.GetDynamicLinkDataItem(this, GetType().Namespace, GetType().Name, sLinkID, sDataItemName, nInstance);
                }
                else
                {
                    // With no source for link data, the method returns an empty string, not null.
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                // The error hook gets all three request arguments and the exception by ref, so it
                // can change what the report below shows.
                if (bActEx)
                {
                    objActEx.GetDataItem_ErrHdlr(ref sLinkID, ref sDataItemName, ref nInstance, ref htContextItems, ref ex);
                }
                // The report embeds the link ID, the item name and the instance number, so a
                // failing lookup for instance 3 reads nInstance = 3 in the location text.
                FillMessageObject("amplanmntacplanent : GetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\", nInstance = " + nInstance + ")", "ILBO0005", ex.Message);
                throw (new Exception(ex.Message, ex));
            }
        }
        /// <summary>
        /// Returns how many instances a link data item has, using the same priority as GetDataItem:
        /// control extensions first, then the dynamic link, otherwise 0. It has a start hook, but
        /// unlike GetDataItem its catch calls no error hook.
        /// </summary>
        public long GetDataItemInstances(string sLinkID, string sDataItemName)
        {

            try
            {
                // The start hook runs inside the try block, so a failure in it is reported as
                // ILBO0006.
                if (bActEx)
                {
                    objActEx.GetDataItemInstances_Start(ref sLinkID, ref sDataItemName, ref htContextItems);
                }
                if (controlExtensionsReady)
                {
                    // The instance-count method on the extension is called with the same page,
                    // namespace and type name as in GetDataItem, minus the instance number.
                    return controlExtensions.GetCEDataItemIntstances(this, GetType().Namespace, GetType().Name, sLinkID, sDataItemName);
                }
                else if (bLink)
                {
                    return oDlink.GetDynamicLinkDataItemIntstances(this, GetType().Namespace, GetType().Name, sLinkID, sDataItemName);
                }
                else
                {
                    // With neither source available the count is 0, so a loop bounded by this
                    // count runs zero times.
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Reported as ILBO0006 and rethrown wrapped with the same message, without calling
                // any extension error hook.
                FillMessageObject("amplanmntacplanent : GetDataItemInstances(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\")", "ILBO0006", ex.Message);
                throw (new Exception(ex.Message, ex));
            }
        }
    }
}
