/*
 * Runs one web screen of a maintenance-planning activity. It owns a fixed set of edit, combo and
 * multiline controls, copies posted values into them, renders their values back as XML, and runs
 * three named services whose inputs and outputs are bound to those controls. The host drives it
 * through construction, PreProcess1 to PreProcess3, UpdateScreenData, ExecuteService and
 * GetScreenData or GetTaskData, and each of these reads the per-session manager from the HTTP
 * session. Shared state lives in htContextItems and ctrlState. When an optional callout assembly
 * loads, objActEx gets hooks at the start, end and error path of most steps.
 */
using System;
using System.Collections;
using System.Web;
using System.Xml;
using Ramco.VW.RT.Web.Core;
using Jallanix.Ui.Norvano.Utility;
using Jallanix.Itk.Norvano.Callout;
using Jallanix.Ramco.WebCallout.Interface;

namespace amplanmntacplan
{
    [Serializable]
    internal partial class amplanmntacplnrelpck : IILBO, IContext
    {
        #region 'Constructor'

        /// <summary>
        /// Creates every control object, then loads the link and extension tables and the callout
        /// flags before the screen is set up. The later steps (AddViewInfo, SetContextValue,
        /// InitializeControls) already call hooks on objActEx when bActEx is set, so the flags must
        /// be known first. AddViewInfo reads the SessionManager from HttpContext.Current.Session,
        /// so construction needs an active request with a session. Any failure in the setup half is
        /// rethrown as a new Exception that carries the original as InnerException.
        /// </summary>
        public amplanmntacplnrelpck()
        {
            // The objects are created up front so that AddViewInfo, InitializeControls and
            // ResetControls can call them without null checks.
            m_conrvwrt_cctxt_component = new Ramco.VW.RT.Web.Controls.Edit();
            m_conrvwrt_cctxt_ou = new Ramco.VW.RT.Web.Controls.Edit();
            m_conrvwrt_lctxt_ou = new Ramco.VW.RT.Web.Controls.Edit();
            m_conhdnguid = new Ramco.VW.RT.Web.Controls.Edit();
            m_conhdnguidhide = new Ramco.VW.RT.Web.Controls.Edit();
            m_conhdnhdnrt_stcontrol = new Ramco.VW.RT.Web.Controls.Edit();
            m_conhdnoucodehide = new Ramco.VW.RT.Web.Controls.Edit();
            m_conhdnprj_hdn_ctrl = new Ramco.VW.RT.Web.Controls.Edit();
            m_conhdnsrccompcode = new Ramco.VW.RT.Web.Controls.Edit();
            m_conhdntxtdtformat = new Ramco.VW.RT.Web.Controls.Edit();
            m_conhdntxtdtformatinthide = new Ramco.VW.RT.Web.Controls.Edit();
            m_conhdntxttimestamp = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_date_01 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_date_02 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_datetime_01 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_datetime_02 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_longtext_01 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_numeric_01 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_numeric_02 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_numeric_03 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_numeric_04 = new Ramco.VW.RT.Web.Controls.Edit();
            // itk_select_link is the only Combo and mlmltpckgdet the only Multiline; every other
            // control is an Edit object.
            m_conitk_select_link = new Ramco.VW.RT.Web.Controls.Combo();
            m_conitk_text_01 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_text_02 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_text_03 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_text_04 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conitk_text_05 = new Ramco.VW.RT.Web.Controls.Edit();
            m_conmlmltpckgdet = new Ramco.VW.RT.Web.Controls.Multiline();
            // These fields start as null or false. They get real values just below, and objActEx
            // stays null whenever the callout type cannot be created.
            objActEx = null;
            htContextItems = new Hashtable();
            oAppCallOut = null;
            ctrlState = null;
            plfrt_glv_ctrlpublish = new Ramco.VW.RT.Web.Controls.Edit();
            oCE = null;
            bCE = false;
            oDlink = null;
            bLink = false;
            // DynamicLink and ControlExtensions are always created. bLink and bCE record whether
            // their tables loaded for this screen. The data-item and task-data methods check those
            // flags, while GetScreenData only checks oDlink for null and calls oCE regardless.
            oDlink = new DynamicLink();
            bLink = oDlink.InitializeLinkData("BasAMPlan", "amplanmntacplan", "amplanmntacplnrelpck");
            oCE = new ControlExtensions();
            bCE = oCE.InitializeCETable("BasAMPlan", "amplanmntacplan", "amplanmntacplnrelpck", string.Empty);
            string strCallOut = string.Empty;
            oAppCallOut = new ApplicationCallOut();
            // The callout string is read as positional flags. The first character switches on the
            // server-side extension and the second the client-side one, each compared with "y"
            // ignoring case. For example, "yN" sets bActEx and leaves bClientEx false. A null or
            // empty string leaves both flags false.
            strCallOut = oAppCallOut.GetApplicationCallOut("BasAMPlan", "amplanmntacplan", string.Empty, "amplanmntacplnrelpck", 0 , null);
            if (!String.IsNullOrEmpty(strCallOut))
            { 
                // Once the string is non-empty, the second character is read unconditionally as
                // well, so a non-empty value needs at least two characters for Substring(1, 1) to
                // succeed.
                if (String.Compare(strCallOut.Substring(0, 1), "y", true) == 0)
                {
                    bActEx = true;
                    try
                    {
                        // The extension is created by assembly and type name, then unwrapped and
                        // cast. A missing assembly, a missing type or a type that is not an
                        // IIlboCallOut lands in the catch and switches bActEx off, so no hook is
                        // ever called on a null objActEx.
                        objActEx = (IIlboCallOut)(System.Activator.CreateInstance("amplanmntacplan_", "amplanmntacplan_.amplanmntacplnrelpck")).Unwrap();
                    }
                    catch (Exception)
                    {
                        bActEx = false;
                    }
                }
                if (String.Compare(strCallOut.Substring(1, 1), "y", true) == 0)
                {
                    bClientEx = true;
                }
            }
            // The reader is disposed as soon as the two flags are taken; no later method calls it.
            oAppCallOut.Dispose();
            if (this.bActEx)
            {
                // htContextItems is passed by ref to this and every other hook that takes it, so
                // an extension may replace the whole table, not only its entries. At this point
                // ctrlState and the views do not exist yet.
                this.objActEx.Constructor_Start(ref this.htContextItems);
            }

            try
            {

                // ctrlState must exist before any service runs or any screen XML is built, because
                // ExecuteService, GetScreenData and GetTaskData use it without a null check.
                ctrlState = new ControlState();
                // Views are registered before identities are set. The hook right after this lets
                // an extension adjust views while identities are still unset.
                AddViewInfo();

                if (this.bActEx)
                {
                    this.objActEx.Constructor_After_AddViewInfo(ref this.htContextItems);
                }

                // None of these six keys is one of the three that SetContextValue redirects to
                // controls. All of them land in htContextItems, and GetContextValue returns them
                // unchanged.
                this.SetContextValue("ICT_COMPONENTNAME", "BasAMPlan");
                this.SetContextValue("ICT_COMPONENTDESCRIPTION", "Aircraft Maintenance Planning");
                this.SetContextValue("ICT_ACTIVITYNAME", "amplanmntacplan");
                this.SetContextValue("ICT_ACTIVITYDESCRIPTION", "Plan Aircraft Maintenance");
                this.SetContextValue("ICT_ILBOCODE", "amplanmntacplnrelpck");
                this.SetContextValue("ICT_ILBODESCRIPTION", "Release Package");

                // Identities are applied here and again by ResetControls after it clears the
                // controls, so a reset never leaves a control without its ID.
                InitializeControls();

                if (this.bActEx)
                {
                    this.objActEx.Constructor_After_InitializeControls(ref this.htContextItems);
                }

                if (this.bActEx)
                {
                    this.objActEx.Constructor_End(ref this.htContextItems);
                }
            }
            catch (Exception ex)
            {
                // A failure in view or identity setup is rewrapped with the same message and the
                // original as InnerException, so the constructor never returns a half-built
                // object.
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion 'Constructor'
        #region 'Local variable declarations'

        /// <summary>
        /// True only when the callout string enabled the extension and objActEx was created. Every
        /// call on objActEx in this class is guarded by this flag.
        /// </summary>
        private bool bActEx;
        /// <summary>
        /// Its only effect in this class is the callout element that GetScreenData appends to the
        /// screen XML.
        /// </summary>
        private bool bClientEx;
        /// <summary>
        /// The three rvwrt controls back the context keys ICT_PARENTCOMPONENT, ICT_PARENTOU and
        /// ICT_LAUNCHINGOU. GetContextValue and SetContextValue read and write them instead of
        /// htContextItems.
        /// </summary>
        private Ramco.VW.RT.Web.Controls.Edit m_conrvwrt_cctxt_component;
        private Ramco.VW.RT.Web.Controls.Edit m_conrvwrt_cctxt_ou;
        private Ramco.VW.RT.Web.Controls.Edit m_conrvwrt_lctxt_ou;
        /// <summary>
        /// Every service binds this as the guid field of segment sseg. GetScreenData renders it;
        /// GetTaskData does not.
        /// </summary>
        private Ramco.VW.RT.Web.Controls.Edit m_conhdnguid;
        private Ramco.VW.RT.Web.Controls.Edit m_conhdnguidhide;
        /// <summary>
        /// This value is sent to the fetch and transfer services in a state segment. After every
        /// successful service, its value is passed to ctrlState.ProcessState.
        /// </summary>
        private Ramco.VW.RT.Web.Controls.Edit m_conhdnhdnrt_stcontrol;
        private Ramco.VW.RT.Web.Controls.Edit m_conhdnoucodehide;
        private Ramco.VW.RT.Web.Controls.Edit m_conhdnprj_hdn_ctrl;
        private Ramco.VW.RT.Web.Controls.Edit m_conhdnsrccompcode;
        private Ramco.VW.RT.Web.Controls.Edit m_conhdntxtdtformat;
        private Ramco.VW.RT.Web.Controls.Edit m_conhdntxtdtformatinthide;
        private Ramco.VW.RT.Web.Controls.Edit m_conhdntxttimestamp;
        /// <summary>
        /// The header fields are two dates, two datetimes, one long text, four numerics and five
        /// texts. Both the fetch and transfer services send all fourteen as service input of
        /// segment le__hdrseg.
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
        /// GetScreenData fills the list from the dynamic-link task table. Task keys go to the view
        /// itk_select_link_hv and task texts to itk_select_link, under the same index.
        /// </summary>
        private Ramco.VW.RT.Web.Controls.Combo m_conitk_select_link;
        private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_01;
        private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_02;
        private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_03;
        private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_04;
        private Ramco.VW.RT.Web.Controls.Edit m_conitk_text_05;
        /// <summary>
        /// A grid with seventeen column views named "1" to "17". ExecuteService binds service
        /// fields to these names; for example, column 2 is pckgno and column 3 is primwccode.
        /// </summary>
        private Ramco.VW.RT.Web.Controls.Multiline m_conmlmltpckgdet;
        /// <summary>
        /// Null unless the callout type loaded, so reach it only behind bActEx.
        /// </summary>
        private IIlboCallOut objActEx;
        /// <summary>
        /// Stores every context key except the three redirected ones. A key that was never set
        /// reads back as null.
        /// </summary>
        private Hashtable htContextItems;
        private ApplicationCallOut oAppCallOut;
        /// <summary>
        /// PreProcess1 clears it, ProcessState updates it after each successful service, and
        /// GetScreenData and GetTaskData write its state into the outgoing XML. Clear sets it to
        /// null.
        /// </summary>
        private ControlState ctrlState;
        /// <summary>
        /// It gets an identity, accepts posted data in UpdateScreenData and is cleared on reset. It
        /// has no view and is not rendered by GetScreenData or GetTaskData.
        /// </summary>
        private Ramco.VW.RT.Web.Controls.Edit plfrt_glv_ctrlpublish;
        private ControlExtensions oCE;
        /// <summary>
        /// When bCE is set, GetDataItem and GetDataItemInstances answer from the extension table
        /// and never reach the dynamic link.
        /// </summary>
        private bool bCE;
        private DynamicLink oDlink;
        /// <summary>
        /// True only if the dynamic-link table loaded. It gates data-item access and task-data
        /// output, but not the task list in GetScreenData.
        /// </summary>
        private bool bLink;

        #endregion 'Local variable declarations'
        #region 'Clear'

        /// <summary>
        /// Releases ctrlState and the dynamic-link helper and sets both to null, which ends the
        /// object's use. A later GetScreenData, GetTaskData or ExecuteService reaches ctrlState
        /// without a null check and throws. A second call does nothing, because each branch checks
        /// for null first.
        /// </summary>
        public void Clear()
        {
            if (null != ctrlState)
            {
                ctrlState.Clear();
                ctrlState = null;
            }

            if (null != oDlink)
            {
                oDlink.Clear();
                oDlink = null;
            }
        }

        #endregion 'Clear'
        #region 'InitializeControls()'

        /// <summary>
        /// Gives each control the client ID and control type that the page and GetControl use for
        /// it. itk_longtext_01 and itk_text_01 are typed TextBox, the other edits Edit, and the
        /// three rvwrt controls get no identity here. A failure is recorded as ILBO0001 and
        /// rethrown wrapped.
        /// </summary>
        private void InitializeControls()
        {
            if (this.bActEx)
            {
                this.objActEx.InitializeControls_Start(ref this.htContextItems);
            }
            try
            {
                // plfrt_glv_ctrlpublish is given its identity first, and its client ID carries no
                // hdn or itk prefix, unlike the m_con fields.
                plfrt_glv_ctrlpublish.SetIdentity("plfrt_glv_ctrlpublish", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conhdnguid.SetIdentity("hdnguid", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conhdnguidhide.SetIdentity("hdnguidhide", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conhdnhdnrt_stcontrol.SetIdentity("hdnhdnrt_stcontrol", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conhdnoucodehide.SetIdentity("hdnoucodehide", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conhdnprj_hdn_ctrl.SetIdentity("hdnprj_hdn_ctrl", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conhdnsrccompcode.SetIdentity("hdnsrccompcode", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conhdntxtdtformat.SetIdentity("hdntxtdtformat", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conhdntxtdtformatinthide.SetIdentity("hdntxtdtformatinthide", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conhdntxttimestamp.SetIdentity("hdntxttimestamp", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conitk_date_01.SetIdentity("itk_date_01", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conitk_date_02.SetIdentity("itk_date_02", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conitk_datetime_01.SetIdentity("itk_datetime_01", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conitk_datetime_02.SetIdentity("itk_datetime_02", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conitk_longtext_01.SetIdentity("itk_longtext_01", Ramco.VW.RT.Web.Controls.ControlType.TextBox);
                m_conitk_numeric_01.SetIdentity("itk_numeric_01", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conitk_numeric_02.SetIdentity("itk_numeric_02", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conitk_numeric_03.SetIdentity("itk_numeric_03", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conitk_numeric_04.SetIdentity("itk_numeric_04", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conitk_select_link.SetIdentity("itk_select_link", Ramco.VW.RT.Web.Controls.ControlType.Combo);
                m_conitk_text_01.SetIdentity("itk_text_01", Ramco.VW.RT.Web.Controls.ControlType.TextBox);
                m_conitk_text_02.SetIdentity("itk_text_02", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conitk_text_03.SetIdentity("itk_text_03", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conitk_text_04.SetIdentity("itk_text_04", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                m_conitk_text_05.SetIdentity("itk_text_05", Ramco.VW.RT.Web.Controls.ControlType.Edit);
                // The grid is identified last. The End hook below runs only if every identity was
                // set without an exception.
                m_conmlmltpckgdet.SetIdentity("mlmltpckgdet", Ramco.VW.RT.Web.Controls.ControlType.Multiline);
                if (this.bActEx)
                {
                    this.objActEx.InitializeControls_End(ref this.htContextItems);
                }
            }
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.InitializeControls_ErrHdlr(ref this.htContextItems, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : InitializeControls()", "ILBO0001", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion 'InitializeControls()'
        #region AddViewInfo
        /// <summary>
        /// Registers the data views each control exposes, with a data type and, for numerics, a
        /// precision taken from the session context. The single numerics read SCT_ITKPR_1_PRECISION
        /// to SCT_ITKPR_4_PRECISION. Grid columns 16 and 17 read the G1 and G2 keys, matching the
        /// ITKPR precision names ExecuteService passes for the same fields. A failure is recorded
        /// as ILBO0003.
        /// </summary>
        private void AddViewInfo()
        {
            try
            {
                // Needs HttpContext.Current and a session entry named SessionManager. If the entry
                // is absent, the cast yields null and the next call throws, so the failure
                // surfaces here.
                ISessionManager oSessionManager = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                IContext oContext = oSessionManager.GetContextObject();

                m_conhdnguid.AddView("hdnguid", true, "char", string.Empty, string.Empty);
                m_conhdnhdnrt_stcontrol.AddView("hdnhdnrt_stcontrol", true, "char", string.Empty, string.Empty);
                m_conitk_date_01.AddView("itk_date_01", true, "date", string.Empty, string.Empty);
                m_conitk_date_02.AddView("itk_date_02", true, "date", string.Empty, string.Empty);
                m_conitk_datetime_01.AddView("itk_datetime_01", true, "date", string.Empty, string.Empty);
                m_conitk_datetime_02.AddView("itk_datetime_02", true, "date", string.Empty, string.Empty);
                m_conitk_longtext_01.AddView("itk_longtext_01", true, "char", string.Empty, string.Empty);
                // The precision is cast to string. A null context value passes through as null,
                // while a non-string value throws InvalidCastException and aborts the remaining
                // views.
                m_conitk_numeric_01.AddView("itk_numeric_01", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_1_PRECISION"));
                m_conitk_numeric_02.AddView("itk_numeric_02", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_2_PRECISION"));
                m_conitk_numeric_03.AddView("itk_numeric_03", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_3_PRECISION"));
                m_conitk_numeric_04.AddView("itk_numeric_04", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_4_PRECISION"));
                // The combo has two views. itk_select_link takes the task texts, and
                // itk_select_link_hv, registered with false as its second argument, takes the
                // matching task keys.
                m_conitk_select_link.AddView("itk_select_link", true, "char", string.Empty, string.Empty);
                m_conitk_select_link.AddView("itk_select_link_hv", false, "char", string.Empty, string.Empty);
                m_conitk_text_01.AddView("itk_text_01", true, "char", string.Empty, string.Empty);
                m_conitk_text_02.AddView("itk_text_02", true, "char", string.Empty, string.Empty);
                m_conitk_text_03.AddView("itk_text_03", true, "char", string.Empty, string.Empty);
                m_conitk_text_04.AddView("itk_text_04", true, "char", string.Empty, string.Empty);
                m_conitk_text_05.AddView("itk_text_05", true, "char", string.Empty, string.Empty);
                // Grid columns are views named by number. Columns 1 to 14 are char, 15 is a date,
                // and 16 and 17 are numeric. GetScreenData's default layout hides 12 to 17.
                m_conmlmltpckgdet.AddView("1", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("2", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("3", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("4", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("5", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("6", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("7", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("8", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("9", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("10", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("11", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("12", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("13", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("14", true, "char", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("15", true, "date", string.Empty, string.Empty);
                m_conmlmltpckgdet.AddView("16", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_G1_PRECISION"));
                m_conmlmltpckgdet.AddView("17", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_G2_PRECISION"));
                // Like the combo's _hv view, these are registered with false as the second
                // argument. They hold only the redirected context values.
                m_conrvwrt_cctxt_component.AddView("rvwrt_cctxt_component", false, "char", string.Empty, string.Empty);
                m_conrvwrt_cctxt_ou.AddView("rvwrt_cctxt_ou", false, "char", string.Empty, string.Empty);
                m_conrvwrt_lctxt_ou.AddView("rvwrt_lctxt_ou", false, "char", string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                FillMessageObject("amplanmntacplnrelpck : AddViewInfo()", "ILBO0003", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion


        #region 'ResetControls'

        /// <summary>
        /// Clears every control's data, including the grid and plfrt_glv_ctrlpublish but not the
        /// three rvwrt controls, so the parent OU, parent component and launching OU survive a
        /// reset. InitializeControls then reapplies identities. If that throws, it records ILBO0001
        /// itself, and this method adds ILBO0002 before rethrowing, so one failure gives two
        /// messages.
        /// </summary>
        public void ResetControls()
        {
            if (this.bActEx)
            {
                // The Start hook runs before the try, so an exception from it skips both the
                // clearing and this method's error reporting.
                this.objActEx.ResetControls_Start(ref this.htContextItems);
            }

            try
            {
                m_conhdnguid.Clear();
                m_conhdnguidhide.Clear();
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
                // Clearing the grid drops all rows. The layout sent by GetScreenData is rebuilt on
                // each render and does not depend on this.
                m_conmlmltpckgdet.Clear();
                plfrt_glv_ctrlpublish.Clear();

                InitializeControls();

                if (this.bActEx)
                {
                    this.objActEx.ResetControls_End(ref this.htContextItems);
                }
            }
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.ResetControls_ErrHdlr(ref this.htContextItems, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : ResetControls()", "ILBO0002", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion 'ResetControls'
        #region 'GetControl()'

        /// <summary>
        /// Looks up a control by ID, ignoring case, because the ID is lowered first; for example,
        /// "ITK_TEXT_01" returns m_conitk_text_01. It covers the rvwrt controls too, unlike
        /// UpdateScreenData. An unknown ID throws "Invalid ControlID", and a null ID fails on
        /// ToLower; both are recorded as ILBO0004 with the ID and rethrown. The Start hook gets the
        /// ID by ref, so an extension can redirect the lookup.
        /// </summary>
        public Ramco.VW.RT.Web.Controls.IControl GetControl(string sControlID)
        {
            if (bActEx)
            {
                this.objActEx.GetControl_Start(ref this.htContextItems, ref sControlID);
            }
            try
            {
                // The case labels are all lower case, matching the lowered ID.
                switch (sControlID.ToLower())
                {
                    case "hdnguid":
                        {
                            return m_conhdnguid;
                        }
                    case "hdnguidhide":
                        {
                            return m_conhdnguidhide;
                        }
                    case "hdnhdnrt_stcontrol":
                        {
                            return m_conhdnhdnrt_stcontrol;
                        }
                    case "hdnoucodehide":
                        {
                            return m_conhdnoucodehide;
                        }
                    case "hdnprj_hdn_ctrl":
                        {
                            return m_conhdnprj_hdn_ctrl;
                        }
                    case "hdnsrccompcode":
                        {
                            return m_conhdnsrccompcode;
                        }
                    case "hdntxtdtformat":
                        {
                            return m_conhdntxtdtformat;
                        }
                    case "hdntxtdtformatinthide":
                        {
                            return m_conhdntxtdtformatinthide;
                        }
                    case "hdntxttimestamp":
                        {
                            return m_conhdntxttimestamp;
                        }
                    case "itk_date_01":
                        {
                            return m_conitk_date_01;
                        }
                    case "itk_date_02":
                        {
                            return m_conitk_date_02;
                        }
                    case "itk_datetime_01":
                        {
                            return m_conitk_datetime_01;
                        }
                    case "itk_datetime_02":
                        {
                            return m_conitk_datetime_02;
                        }
                    case "itk_longtext_01":
                        {
                            return m_conitk_longtext_01;
                        }
                    case "itk_numeric_01":
                        {
                            return m_conitk_numeric_01;
                        }
                    case "itk_numeric_02":
                        {
                            return m_conitk_numeric_02;
                        }
                    case "itk_numeric_03":
                        {
                            return m_conitk_numeric_03;
                        }
                    case "itk_numeric_04":
                        {
                            return m_conitk_numeric_04;
                        }
                    case "itk_select_link":
                        {
                            return m_conitk_select_link;
                        }
                    case "itk_text_01":
                        {
                            return m_conitk_text_01;
                        }
                    case "itk_text_02":
                        {
                            return m_conitk_text_02;
                        }
                    case "itk_text_03":
                        {
                            return m_conitk_text_03;
                        }
                    case "itk_text_04":
                        {
                            return m_conitk_text_04;
                        }
                    case "itk_text_05":
                        {
                            return m_conitk_text_05;
                        }
                    case "mlmltpckgdet":
                        {
                            return m_conmlmltpckgdet;
                        }
                    case "plfrt_glv_ctrlpublish":
                        {
                            return plfrt_glv_ctrlpublish;
                        }
                    case "rvwrt_cctxt_component":
                        {
                            return m_conrvwrt_cctxt_component;
                        }
                    case "rvwrt_cctxt_ou":
                        {
                            return m_conrvwrt_cctxt_ou;
                        }
                    case "rvwrt_lctxt_ou":
                        {
                            return m_conrvwrt_lctxt_ou;
                        }

                    default:
                        {
                            // This throw is caught just below, so callers see the message wrapped
                            // in a new Exception, not this instance.
                            throw new Exception("Invalid ControlID");
                        }
                }
            }
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.GetControl_ErrHdlr(ref this.htContextItems, ref sControlID, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : GetControl(sControlID = \"" + sControlID + "\")", "ILBO0004", ex.Message);
                throw new Exception(ex.Message, ex);
            }

        }

        #endregion 'GetControl()'
        #region 'GetDataItem'

        /// <summary>
        /// Answers a data item for a link ID. The extension table comes first: when bCE is set, its
        /// answer is returned and the dynamic link is never asked. Only with bCE false and bLink
        /// true does the dynamic link answer, and with neither flag set the result is an empty
        /// string. The Start hook receives every argument by ref, so it can rewrite the link, item
        /// name or instance before the lookup.
        /// </summary>
        public string GetDataItem(string sLinkID, string sDataItemName, Int64 nInstance)
        {
            try
            {
                if (this.bActEx)
                {
                    this.objActEx.GetDataItem_Start(ref sLinkID, ref sDataItemName, ref nInstance, ref this.htContextItems);
                }

                if(bCE)
                    return oCE.GetCEDataItem(this, "amplanmntacplan", "amplanmntacplnrelpck", sLinkID, sDataItemName, nInstance);
                if(bLink)
                    return oDlink.GetDynamicLinkDataItem(this, "amplanmntacplan", "amplanmntacplnrelpck", sLinkID, sDataItemName, nInstance);
                return string.Empty;

            }
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.GetDataItem_ErrHdlr(ref sLinkID, ref sDataItemName, ref nInstance, ref this.htContextItems, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : GetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\", nInstance = " + nInstance + ")", "ILBO0005", ex.Message);
                throw new Exception(ex.Message, ex);
            }

        }

        #endregion 'GetDataItem'
        #region 'GetDataItemInstances'

        /// <summary>
        /// Counts instances with the same order as GetDataItem: extension table, then dynamic link,
        /// else 0. Its error path records ILBO0006 but, unlike GetDataItem, calls no error hook on
        /// the extension.
        /// </summary>
        public Int64 GetDataItemInstances(string sLinkID, string sDataItemName)
        {
            try
            {
                if (this.bActEx)
                {
                    this.objActEx.GetDataItemInstances_Start(ref sLinkID, ref sDataItemName, ref this.htContextItems);
                }

                if(bCE)
                    return oCE.GetCEDataItemIntstances(this, "amplanmntacplan", "amplanmntacplnrelpck", sLinkID, sDataItemName);
                if(bLink)
                    return oDlink.GetDynamicLinkDataItemIntstances(this, "amplanmntacplan", "amplanmntacplnrelpck", sLinkID, sDataItemName);
                // Zero instances is also the answer when neither table loaded.
                return 0;
            }
            catch (Exception ex)
            {
                FillMessageObject("amplanmntacplnrelpck : GetDataItemInstances(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\")", "ILBO0006", ex.Message);
                throw new Exception(ex.Message, ex);
            }

        }

        #endregion 'GetDataItemInstances'
        #region 'SetDataItem'

        /// <summary>
        /// Unlike the getters, this writes to both stores when both flags are set: the extension
        /// table first, then the dynamic link. With neither flag set, the value is dropped without
        /// error. The recorded error text includes sValue verbatim.
        /// </summary>
        public void SetDataItem(string sLinkID, string sDataItemName, Int64 nInstance, string sValue)
        {
            try
            {
                if (this.bActEx)
                {
                    this.objActEx.SetDataItem_Start(ref sLinkID, ref sDataItemName, ref nInstance, ref sValue, ref this.htContextItems);
                }

                if(bCE)
                    oCE.SetCEDataItem(this, "amplanmntacplan", "amplanmntacplnrelpck", sLinkID, sDataItemName, nInstance, sValue);
                if(bLink)
                    oDlink.SetDynamicLinkDataItem(this, "amplanmntacplan", "amplanmntacplnrelpck", sLinkID, sDataItemName, nInstance, sValue);
            }
            catch (Exception ex)
            {
                FillMessageObject("amplanmntacplnrelpck : SetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\", nInstance = " + nInstance + ", sValue = \"" + sValue + "\")", "ILBO0007", ex.Message);
                throw new Exception(ex.Message, ex);
            }

        }

        #endregion 'SetDataItem'
        #region 'GetVariable'

        /// <summary>
        /// Always returns null, because no global variables are defined here. The extension is only
        /// told which name was asked for, and any value it works out is not returned.
        /// </summary>
        public Ramco.VW.RT.Web.Controls.IGlobalVariable GetVariable(string sVariable)
        {
            try
            {
                if (this.bActEx)
                {
                    this.objActEx.GetVariable(ref sVariable, ref this.htContextItems);
                }
                return null;
            }
            catch (Exception ex)
            {
                FillMessageObject("amplanmntacplnrelpck : GetVariable(sVariable = \"" + sVariable + "\")", "ILBO0008", ex.Message);
                throw new Exception(ex.Message, ex);
            }

        }

        #endregion 'GetVariable'
        #region 'UpdateScreenData()'

        /// <summary>
        /// Copies posted screen data into the controls. Only the empty tab name is accepted. It
        /// first stores the fc, ihsp and ivsp attributes of nodeScreenInfo into ICT_FOCUSCONTROL,
        /// ICT_ILBOHSP and ICT_ILBOVSP. It then walks the children of the first child node and
        /// hands each one to the control named by its n attribute. Failures are recorded as
        /// ILBO0010 with the whole node's XML.
        /// </summary>
        public void UpdateScreenData(string sTabName, XmlNode nodeScreenInfo)
        {
            XmlNode childNode;
            try
            {
                if (this.bActEx)
                {
                    this.objActEx.UpdateScreenData_Start(ref sTabName, ref nodeScreenInfo, ref this.htContextItems);
                }

                XmlNode ci;

                ISessionManager SessionManager;
                SessionManager = (ISessionManager)HttpContext.Current.Session["SessionManager"];

                IContext context;
                context = SessionManager.GetContextObject();

                string strCurrentTask = (string)(context.GetContextValue("SCT_CURRENT_TASK"));

                // The tab name is lowered, so any casing of the empty string matches; a null tab
                // name fails on ToLower.
                switch (sTabName.ToLower())
                {
                    case (""):
                        {
                            if (this.bActEx)
                            {
                                this.objActEx.UpdateScreenData_Inside_SelectCase_TabName(ref sTabName, ref nodeScreenInfo, ref this.htContextItems);
                            }
                            // If fc, ihsp or ivsp is missing, the indexer returns null and reading
                            // Value throws, which aborts the update before any control is touched.
                            // GetScreenData later emits these values and resets both ICT_ILBO
                            // entries to "0".
                            SetContextValue("ICT_FOCUSCONTROL", nodeScreenInfo.Attributes["fc"].Value);
                            SetContextValue("ICT_ILBOHSP", nodeScreenInfo.Attributes["ihsp"].Value);
                            SetContextValue("ICT_ILBOVSP", nodeScreenInfo.Attributes["ivsp"].Value);

                            break;
                        }
                    default:
                        {
                            // Reached for any non-empty tab name, before a single control is
                            // updated.
                            throw new Exception("Invalid TabName");
                        }
                }

                // Controls are read only from the first child node. On a node with no children,
                // ChildNodes[0] returns null and the loop throws.
                ci = nodeScreenInfo.ChildNodes[0];

                for (int iControlCount = 0; iControlCount < ci.ChildNodes.Count; iControlCount++)
                {
                    childNode = ci.ChildNodes[iControlCount];
                    // Names are matched here with case, and the three rvwrt controls are absent.
                    // Posting one of them, an unknown name or a child without an n attribute
                    // throws and stops the loop, but children already processed keep their new
                    // values.
                    switch (childNode.Attributes["n"].Value)
                    {
                        case "hdnguid":
                            {
                                m_conhdnguid.UpdateControlData(childNode) ;
                                break;
                            }
                        case "hdnguidhide":
                            {
                                m_conhdnguidhide.UpdateControlData(childNode) ;
                                break;
                            }
                        case "hdnhdnrt_stcontrol":
                            {
                                m_conhdnhdnrt_stcontrol.UpdateControlData(childNode) ;
                                break;
                            }
                        case "hdnoucodehide":
                            {
                                m_conhdnoucodehide.UpdateControlData(childNode) ;
                                break;
                            }
                        case "hdnprj_hdn_ctrl":
                            {
                                m_conhdnprj_hdn_ctrl.UpdateControlData(childNode) ;
                                break;
                            }
                        case "hdnsrccompcode":
                            {
                                m_conhdnsrccompcode.UpdateControlData(childNode) ;
                                break;
                            }
                        case "hdntxtdtformat":
                            {
                                m_conhdntxtdtformat.UpdateControlData(childNode) ;
                                break;
                            }
                        case "hdntxtdtformatinthide":
                            {
                                m_conhdntxtdtformatinthide.UpdateControlData(childNode) ;
                                break;
                            }
                        case "hdntxttimestamp":
                            {
                                m_conhdntxttimestamp.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_date_01":
                            {
                                m_conitk_date_01.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_date_02":
                            {
                                m_conitk_date_02.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_datetime_01":
                            {
                                m_conitk_datetime_01.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_datetime_02":
                            {
                                m_conitk_datetime_02.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_longtext_01":
                            {
                                m_conitk_longtext_01.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_numeric_01":
                            {
                                m_conitk_numeric_01.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_numeric_02":
                            {
                                m_conitk_numeric_02.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_numeric_03":
                            {
                                m_conitk_numeric_03.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_numeric_04":
                            {
                                m_conitk_numeric_04.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_select_link":
                            {
                                m_conitk_select_link.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_text_01":
                            {
                                m_conitk_text_01.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_text_02":
                            {
                                m_conitk_text_02.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_text_03":
                            {
                                m_conitk_text_03.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_text_04":
                            {
                                m_conitk_text_04.UpdateControlData(childNode) ;
                                break;
                            }
                        case "itk_text_05":
                            {
                                m_conitk_text_05.UpdateControlData(childNode) ;
                                break;
                            }
                        case "mlmltpckgdet":
                            {
                                m_conmlmltpckgdet.UpdateControlData(childNode) ;
                                break;
                            }
                        case "plfrt_glv_ctrlpublish":
                            {
                                plfrt_glv_ctrlpublish.UpdateControlData(childNode) ;
                                break;
                            }
                        default:
                            {
                                throw new Exception("Invalid ControlID");
                            }
                    }
                }

                // The End hook runs only when every child matched a control.
                if (this.bActEx)
                {
                    this.objActEx.UpdateScreenData_End(ref sTabName, ref nodeScreenInfo, ref this.htContextItems);
                }

            }
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.UpdateScreenData_ErrHdlr(ref sTabName, ref nodeScreenInfo, ref this.htContextItems, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : UpdateScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo =\"" + nodeScreenInfo.OuterXml + "\")", "ILBO0010", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion 'UpdateScreenData()'
        #region 'PreProcess1()'

        /// <summary>
        /// First preparation stage. It empties ctrlState without discarding it and asks the
        /// session's data broker to transfer this screen's data inward. PreProcess1 returns true
        /// unless a hook or ctrlState.Clear throws.
        /// </summary>
        public bool PreProcess1()
        {
            try
            {
                if (null != ctrlState)
                {
                    // Clear, not null: later services and renders still need the object.
                    ctrlState.Clear();
                }

                if (this.bActEx)
                {
                    this.objActEx.PreProcess1_Start(ref this.htContextItems);
                }

                try
                {
                    //---Updating Screen Level DB Call Information---//
                    IDataBroker dataBroker;
                    ISessionManager oSessionManager = (ISessionManager)HttpContext.Current.Session["SessionManager"];
                    dataBroker = oSessionManager.GetDataBroker();
                    // A failure in the broker lookup or the transfer is discarded by the empty
                    // catch below, so the stage carries on and still reports success.
                    dataBroker.Transfer(TransferDirection.In, "amplanmntacplan", "amplanmntacplnrelpck");
                }
                catch (Exception)
                {
                }
                if (this.bActEx)
                {
                    this.objActEx.PreProcess1_End(ref this.htContextItems);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.PreProcess1_ErrHdlr(ref this.htContextItems, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : PreProcess1()", "ILBO0011", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion 'PreProcess1()'
        #region 'PreProcess2()'

        /// <summary>
        /// Runs the ampl_sumplan_rel_ini service and returns its success flag. A false result is
        /// returned rather than thrown, and both the after-service and End hooks still run. A
        /// failure is recorded as ILBO0012, in addition to ExecuteService's own ILBO0019.
        /// </summary>
        public bool PreProcess2()
        {
            bool bRet = false;
            try
            {
                if (this.bActEx)
                {
                    this.objActEx.PreProcess2_Start(ref this.htContextItems);
                }

                Ramco.VW.RT.Web.Core.IDataBroker dataBroker;
                Ramco.VW.RT.Web.Core.ISessionManager oSessionManager = (Ramco.VW.RT.Web.Core.ISessionManager)HttpContext.Current.Session["SessionManager"];
              dataBroker = oSessionManager.GetDataBroker();
                
                   // ExecuteService records its own message on failure before this method adds
                   // another.
                   bRet = ExecuteService("ampl_sumplan_rel_ini");
                

                if (this.bActEx)
                {
                    this.objActEx.PreProcess2_After_ExecuteService(ref this.htContextItems);
                }

                if (this.bActEx)
                {
                    this.objActEx.PreProcess2_End(ref this.htContextItems);
                }

                return bRet;
            }
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.PreProcess2_ErrHdlr(ref this.htContextItems, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : PreProcess2()", "ILBO0012", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion 'PreProcess2()'
        #region 'PreProcess3()'

        /// <summary>
        /// Runs ampl_sumplan_rel_fet and returns its success flag. Unlike PreProcess2, it has only
        /// the after-service hook and no End hook.
        /// </summary>
        public bool PreProcess3()
        {
            bool bRet = false;
            try
            {
                if (this.bActEx)
                {
                    this.objActEx.PreProcess3_Start(ref this.htContextItems);
                }

                    // On success, ExecuteService has already passed the output to
                    // ctrlState.ProcessState before this returns.
                    bRet = ExecuteService("ampl_sumplan_rel_fet");
                

                if (this.bActEx)
                {
                    this.objActEx.PreProcess3_After_ExecuteService(ref this.htContextItems);
                }

                return bRet;
            }
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.PreProcess3_ErrHdlr(ref this.htContextItems, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : PreProcess3()", "ILBO0013", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion 'PreProcess3()'
        #region 'GetContextValue()'

        /// <summary>
        /// Three keys are answered from the rvwrt controls through GetControlValue. Every other key
        /// is looked up in htContextItems, where an absent key gives null rather than an exception.
        /// Keys are matched with case, so "ict_parentou" goes to the table, not the control.
        /// </summary>
        public object GetContextValue(string sContextName)
        {

            try
            {
                if (this.bActEx)
                {
                    this.objActEx.GetContextValue_Start(ref sContextName, ref this.htContextItems);
                }

                switch (sContextName)
                {
                    // This value lives in the rvwrt_cctxt_ou control, so ResetControls, which
                    // skips that control, leaves it in place.
                    case ("ICT_PARENTOU"):
                        {
                            return m_conrvwrt_cctxt_ou.GetControlValue("rvwrt_cctxt_ou");
                        }
                    case ("ICT_PARENTCOMPONENT"):
                        {
                            return m_conrvwrt_cctxt_component.GetControlValue("rvwrt_cctxt_component");
                        }
                    case ("ICT_LAUNCHINGOU"):
                        {
                            return m_conrvwrt_lctxt_ou.GetControlValue("rvwrt_lctxt_ou");
                        }
                    default:
                        {
                            // A null key reaches this branch and makes the Hashtable indexer throw
                            // ArgumentNullException, recorded as ILBO0014.
                            return this.htContextItems[sContextName];
                        }
                }
            }
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.GetContextValue_ErrHdlr(ref sContextName, ref this.htContextItems, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : GetContextValue(sContextName = \"" + sContextName + "\")", "ILBO0014", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion'GetContextValue()'
        #region 'SetContextValue()'

        /// <summary>
        /// Mirror of GetContextValue. The three redirected keys are written into their controls
        /// after a cast to string, so a non-string value throws InvalidCastException and is
        /// recorded as ILBO0015. Other keys add or overwrite an htContextItems entry. The
        /// constructor calls this before InitializeControls, so these hooks can fire during
        /// construction.
        /// </summary>
        public void SetContextValue(string sContextName, object sContextValue)
        {
            try
            {
                if (this.bActEx)
                {
                    this.objActEx.SetContextValue_Start(ref sContextName, ref sContextValue, ref this.htContextItems);
                }

                switch (sContextName)
                {
                    case ("ICT_PARENTOU"):
                        {
                            m_conrvwrt_cctxt_ou.SetControlValue("rvwrt_cctxt_ou", (string)(sContextValue));
                            break;
                        }
                    case ("ICT_PARENTCOMPONENT"):
                        {
                            m_conrvwrt_cctxt_component.SetControlValue("rvwrt_cctxt_component", (string)(sContextValue));
                            break;
                        }
                    case ("ICT_LAUNCHINGOU"):
                        {
                            m_conrvwrt_lctxt_ou.SetControlValue("rvwrt_lctxt_ou", (string)(sContextValue));
                            break;
                        }
                    default:
                        {
                            // A null value is stored as an entry whose value is null; reading it
                            // back gives null, the same as an absent key.
                            this.htContextItems[sContextName] = sContextValue;
                            break;

                        }
                }

                if (this.bActEx)
                {
                    this.objActEx.SetContextValue_End(ref sContextName, ref sContextValue, ref this.htContextItems);
                }
            }
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.SetContextValue_ErrHdlr(ref sContextName, ref sContextValue, ref this.htContextItems, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : SetContextValue(sContextName = \"" + sContextName + "\", sContextValue = " + sContextValue + ")", "ILBO0015", ex.Message);
                throw new Exception(ex.Message, ex);
            }

        }

        #endregion 'SetContextValue()'
        #region 'GetScreenData()'

        /// <summary>
        /// Builds the screen XML under nodeScreenInfo, supporting only the empty tab name. In
        /// order, it appends ii (status, active tab, task type, focus and scroll values),
        /// optionally dlink, then dti and ci. ctrlState then adds its state, control values are
        /// rendered into ci, and callout, st, glossary and controlextensions follow. Any other tab
        /// name throws "Invalid TabName" after ii, dti and ci were already appended, so
        /// nodeScreenInfo is left partly filled.
        /// </summary>
        public void GetScreenData(string sTabName, XmlNode nodeScreenInfo)
        {
            bool blnScreenInfo;
            try
            {
                if (this.bActEx)
                {
                    this.objActEx.GetScreenData_Start(ref sTabName, ref nodeScreenInfo, ref this.htContextItems);
                }

                XmlDocument xmldoc;
                XmlElement ii;
                XmlElement dti;
                XmlElement ci;

                // New elements are created in the document that owns nodeScreenInfo so they can be
                // appended to it.
                xmldoc = nodeScreenInfo.OwnerDocument;

                XmlDocument xmlDocDLinkTasks = new XmlDocument();

                IContext context;
                IAuthorizedActivitiesAndOULists AuthorizedInfo;

                ISessionManager oSessionManager = (ISessionManager)HttpContext.Current.Session["SessionManager"];
                context = oSessionManager.GetContextObject();
                AuthorizedInfo = oSessionManager.GetAuthorizedInfoObject();
                ii = xmldoc.CreateElement("ii");
                nodeScreenInfo.AppendChild(ii);
                ii.SetAttribute("dst", "0");
                // dst on ii and SCT_SETPAGE_STATUS in the session context are both set to "0" on
                // every call, whatever the tab.
                context.SetContextValue("SCT_SETPAGE_STATUS", "0");
                if (sTabName == string.Empty)
                {
                    ii.SetAttribute("at", (string)(GetContextValue("ICT_ACTIVE_TAB")));
                    // After a help task, and when a parent screen is recorded, this screen's
                    // ICT_HELPTASK_TYPE receives the session's last task type. That happens only
                    // when the session context itself has no ICT_HELPTASK_TYPE. The check reads
                    // the session context, while the write goes to this screen's own context.
                    if (((string)(context.GetContextValue("SCT_LASTTASK_TYPE")) == "HELP" && GetContextValue("ICT_PARENTILBO") != null))
                    {
                        if (context.GetContextValue("ICT_HELPTASK_TYPE") == null)
                        {
                            SetContextValue("ICT_HELPTASK_TYPE", context.GetContextValue("SCT_LASTTASK_TYPE"));
                        }
                    }
                    // On a help task, ii is marked HELP and the session's SCT_LASTTASK_TYPE is
                    // emptied, so the condition above no longer holds on the next call. Otherwise,
                    // this screen records NOTHELP.
                    if ((string)(GetContextValue("ICT_HELPTASK_TYPE")) == "HELP")
                    {
                        ii.SetAttribute("ttype", "HELP"); 
                        context.SetContextValue("SCT_LASTTASK_TYPE", "");
                    }
                    else
                    {
                        SetContextValue("ICT_HELPTASK_TYPE", "NOTHELP");
                        ii.SetAttribute("ttype", "NOTHELP");
                    }

                    // This checks only that oDlink is not null, not bLink, so the task list is
                    // built whenever the helper exists, that is, until Clear runs. A null
                    // SCT_LOGINLANGID makes ToString throw.
                    if (null != oDlink)
                    {
                        System.Collections.Hashtable htIlboTasks = oDlink.GetIlboTasks("BasAMPlan", "amplanmntacplan", "amplanmntacplnrelpck", context.GetContextValue("SCT_LOGINLANGID").ToString(), string.Empty);
                        if (null != htIlboTasks && htIlboTasks.Count > 0)
                        {
                            // The key array is one longer than the table and filled from index 1,
                            // leaving slot 0 null, so list indices start at 1. With three tasks,
                            // the array has length 4 and items 1, 2 and 3 are added to both combo
                            // views. Hashtable key order is not defined, so the numbering follows
                            // no particular order.
                            string[] sarrKeys = new string[htIlboTasks.Count + 1];
                            htIlboTasks.Keys.CopyTo(sarrKeys, 1);
                            int iLength = sarrKeys.Length;
                            for (int i = 1; i < iLength; i++)
                            {
                                m_conitk_select_link.AddListItem("itk_select_link_hv", i, sarrKeys[i].ToString());
                                m_conitk_select_link.AddListItem("itk_select_link", i, htIlboTasks[sarrKeys[i]].ToString());
                            }
                        }

                        System.Xml.XmlNode nodeDLinkTasks = oDlink.GetIlboTaskData("BasAMPlan", "amplanmntacplan", "amplanmntacplnrelpck", context.GetContextValue("SCT_LOGINLANGID").ToString(), string.Empty);
                        if (null != nodeDLinkTasks)
                        {
                            System.Xml.XmlElement dlink = nodeScreenInfo.OwnerDocument.CreateElement("dlink");
                            // Assigning OuterXml to InnerXml copies the task data into this
                            // document as the child of dlink, rather than moving the original
                            // node.
                            dlink.InnerXml = nodeDLinkTasks.OuterXml;
                            nodeScreenInfo.AppendChild(dlink);
                        }
                    }
                }
                // dti and ci are appended even for an unsupported tab, since the tab check comes
                // after them.
                dti = xmldoc.CreateElement("dti");
                nodeScreenInfo.AppendChild(dti);
                ci = xmldoc.CreateElement("ci");
                nodeScreenInfo.AppendChild(ci);
                // ctrlState adds its state for the screen, with an empty task name and the USER
                // level, through nodeScreenInfo by ref.
                blnScreenInfo = ctrlState.UpdateTaskDataState("amplanmntacplnrelpck", sTabName, string.Empty, "USER", ref nodeScreenInfo);
                switch (sTabName.ToLower())
                {
                    case (""):
                        {
                            // Focus and scroll values from the last UpdateScreenData are written
                            // out. Both ICT_ILBO values are then reset to "0", so each posted
                            // value is emitted once, and later renders send "0" until another post
                            // sets them.
                            ii.SetAttribute("fc", (string)(GetContextValue("ICT_FOCUSCONTROL")));
                            ii.SetAttribute("ihsp", (string)GetContextValue("ICT_ILBOHSP"));
                            SetContextValue("ICT_ILBOHSP", "0");
                            ii.SetAttribute("ivsp", (string)GetContextValue("ICT_ILBOVSP"));
                            SetContextValue("ICT_ILBOVSP", "0");
                            // A full render sends only these controls. hdnguidhide,
                            // hdnprj_hdn_ctrl, hdntxtdtformat, hdntxtdtformatinthide,
                            // hdntxttimestamp, plfrt_glv_ctrlpublish and the rvwrt controls accept
                            // data elsewhere but are not sent back here.
                            m_conhdnguid.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conhdnoucodehide.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conhdnsrccompcode.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_date_01.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_date_02.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_datetime_01.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_datetime_02.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_longtext_01.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_numeric_01.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_numeric_02.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_numeric_03.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_numeric_04.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_text_01.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_text_02.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_text_03.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_text_04.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_text_05.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conmlmltpckgdet.RenderAsXML(RenderType.XMLData, ci) ;
                            m_conitk_select_link.RenderAsXML(RenderType.XMLData, ci) ;

                            // The extras below sit in a catch that discards every error. A failure
                            // in the launch, glossary or extension lookup only omits the elements
                            // that would follow, and those already appended stay.
                            try
                            {
                                XmlElement ns;

                                // The element appears only when the second callout flag was "y",
                                // and its enabled attribute then reads "True" from bool.ToString.
                                if (this.bClientEx)
                                {
                                    ns = nodeScreenInfo.OwnerDocument.CreateElement("callout");
                                    ns.SetAttribute("enabled", this.bClientEx.ToString());
                                    nodeScreenInfo.AppendChild(ns);
                                }

                                string sMLaunch = string.Empty;
                                MLLaunchState ml = new MLLaunchState();
                                // Launch content is looked up per screen and tab, and the helper
                                // is cleared right after use.
                                sMLaunch = ml.GetLaunchContent("BasAMPlan", "amplanmntacplan", "amplanmntacplnrelpck", sTabName, null);
                                ml.Clear();

                                // With no stored launch content, a fixed layout hides grid columns
                                // 12 to 17. ExecuteService binds these columns to itk_grid_text_01
                                // to 03, itk_grid_date_01 and itk_grid_numeric_01 and 02.
                                if (String.IsNullOrEmpty(sMLaunch))
                                {
                                    sMLaunch = "<mlmltpckgdet><views><vw n='12' visible='n'/><vw n='13' visible='n'/><vw n='14' visible='n'/><vw n='15' visible='n'/><vw n='16' visible='n'/><vw n='17' visible='n'/></views></mlmltpckgdet>";
                                }

                                ns = nodeScreenInfo.OwnerDocument.CreateElement("st");
                                // st is always appended, holding either the stored layout or the
                                // default one. Setting InnerXml parses the string, so malformed
                                // content throws, lands in the catch and skips the glossary and
                                // extensions.
                                ns.InnerXml = sMLaunch;
                                nodeScreenInfo.AppendChild(ns);


                                string sGlossaryNode = string.Empty;
                                Glossary oGlossary = new Glossary();
                                // Glossary text is looked up per login language, and the element
                                // is added only for a non-empty result.
                                sGlossaryNode = oGlossary.GetGlossaryContent("BasAMPlan", "amplanmntacplan", "amplanmntacplnrelpck", sTabName, (string)context.GetContextValue("SCT_LOGINLANGID"), null);
                                oGlossary.Clear();
                                if (!string.IsNullOrEmpty(sGlossaryNode))
                                {
                                    ns = nodeScreenInfo.OwnerDocument.CreateElement("glossary");
                                    ns.InnerXml = sGlossaryNode;
                                    nodeScreenInfo.AppendChild(ns);
                                }

                                string sExtensionNode = string.Empty;
                                // oCE is asked whatever bCE says, and the element is added only
                                // for a non-empty result.
                                sExtensionNode = this.oCE.GetCEIconDetails("1", "BasAMPlan", "amplanmntacplan", "amplanmntacplnrelpck", string.Empty);
                                if (!string.IsNullOrEmpty(sExtensionNode))
                                {
                                    ns = nodeScreenInfo.OwnerDocument.CreateElement("controlextensions");
                                    ns.InnerXml = sExtensionNode;
                                    nodeScreenInfo.AppendChild(ns);
                                }
                            }

                            catch (Exception)
                            {
                            }
                            break;
                        }
                    default:
                        {
                            // Reached after ii, dti and ci are in place and ctrlState has written
                            // its state.
                            throw new Exception("Invalid TabName");
                        }
                }

                if (this.bActEx)
                {
                    this.objActEx.GetScreenData_End(ref sTabName, ref nodeScreenInfo, ref this.htContextItems);
                }
            }
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.GetScreenData_ErrHdlr(ref sTabName, ref nodeScreenInfo, ref this.htContextItems, ref ex);
                }
                // The recorded message embeds nodeScreenInfo.OuterXml, so it shows whatever was
                // appended before the failure.
                FillMessageObject("amplanmntacplnrelpck : GetScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\")", "ILBO0016", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion 'GetScreenData()'
        #region 'GetTaskData()'

        /// <summary>
        /// Builds only the ci part sent back after a task runs, choosing the controls by the
        /// lowered task name on the empty tab. The transfer task banmainreamplantr returns the
        /// header fields and the state control. The three other known tasks return only the grid,
        /// and any other task name renders nothing, without error. Failures are recorded as
        /// ILBO0017.
        /// </summary>
        public void GetTaskData(string sTabName, string sTaskName, XmlNode nodeScreenInfo)
        {
            string stBro = string.Empty;
            XmlDocument xmldoc = new XmlDocument();
            bool blnScreenInfo;
            try
            {
                if (this.bActEx)
                {
                    // The hooks in this method do not receive htContextItems, unlike those of the
                    // other methods.
                    this.objActEx.GetTaskData_Start(ref sTabName, ref sTaskName, ref nodeScreenInfo);
                }

                ISessionManager SessionManager;
                IContext context;
                SessionManager = (ISessionManager)HttpContext.Current.Session["SessionManager"];
                context = SessionManager.GetContextObject();


                XmlDocument xmldoc1;

                XmlElement ci;

                xmldoc1 = nodeScreenInfo.OwnerDocument;

                ci = xmldoc1.CreateElement("ci");
                nodeScreenInfo.AppendChild(ci);
                // As in GetScreenData, ctrlState writes its state first, here keyed by the task
                // name.
                blnScreenInfo = ctrlState.UpdateTaskDataState("amplanmntacplnrelpck", sTabName, sTaskName, "USER", ref nodeScreenInfo);
                switch (sTabName.ToLower())
                {
                    case (""):
                        {
                            // An unmatched task name falls out of this inner switch with nothing
                            // rendered into ci.
                            switch (sTaskName.ToLower())
                            {
                                case ("banmainreamplantr"):
                                    {
                                        // This is the task name ExecuteService uses as
                                        // sCurrentTask for ampl_sumplan_rel_trn, whose input
                                        // segment holds the same header fields rendered here.
                                        m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_date_01.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_date_02.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_datetime_01.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_datetime_02.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_longtext_01.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_numeric_01.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_numeric_02.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_numeric_03.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_numeric_04.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_text_01.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_text_02.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_text_03.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_text_04.RenderAsXML(RenderType.XMLData, ci) ;
                                        m_conitk_text_05.RenderAsXML(RenderType.XMLData, ci) ;
                                        break;
                                    }
                                // These three tasks return the same thing: the whole grid and
                                // nothing else.
                                case ("banmainrecapprohp"):
                                    {
                                        m_conmlmltpckgdet.RenderAsXML(RenderType.XMLData, ci) ;
                                        break;
                                    }
                                case ("banmainrecustomhp"):
                                    {
                                        m_conmlmltpckgdet.RenderAsXML(RenderType.XMLData, ci) ;
                                        break;
                                    }
                                case ("banmainreexestahp"):
                                    {
                                        m_conmlmltpckgdet.RenderAsXML(RenderType.XMLData, ci) ;
                                        break;
                                    }
                            }
                            break;
                        }
                    default:
                        {
                            // Throws after ci was appended and ctrlState wrote its state.
                            throw new Exception("Invalid TabName");
                        }
                }
                if (this.bActEx)
                {
                    this.objActEx.GetTaskData_End(ref sTabName, ref sTaskName, ref nodeScreenInfo);
                }

                // Extensions run after the End hook, so that hook neither sees nor changes what
                // they add to ci.
                if (bCE)
                    oCE.GetTaskData(this, sTabName, sTaskName, ci);
                if (bLink)
                    oDlink.GetTaskData(this, sTabName, sTaskName, ci);

            }                   
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.GetTaskData_ErrHdlr(ref sTabName, ref sTaskName, ref nodeScreenInfo, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : GetTaskData(sTabName = \"" + sTabName + "\", sTaskName = \"" + sTaskName + "\",  nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\" )", "ILBO0017", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion 'GetTaskData()'
        #region 'GetDisplayURL()'

        /// <summary>
        /// Returns the page file for the only supported tab, the empty name, matched after ToLower.
        /// Any other name throws "Invalid TabName", recorded as ILBO0018.
        /// </summary>
        public string GetDisplayURL(string sTabName)
        {
            try
            {
                if (this.bActEx)
                {
                    this.objActEx.GetDisplayURL_Start(ref sTabName);
                }
                switch (sTabName.ToLower())
                {
                    case (""):
                        {
                            return "amplanmntacplan_amplanmntacplnrelpck.htm";
                        }
                    default:
                        {
                            throw new Exception("Invalid TabName");
                        }
                }
            }
            catch (Exception ex)
            {
                if (this.bActEx)
                {
                    this.objActEx.GetDisplayURL_ErrHdlr(ref sTabName, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : GetDisplayURL(sTabName = \"" + sTabName + "\")", "ILBO0018", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion 'GetDisplayURL()'
        #region 'ExecuteService()'

        /// <summary>
        /// Runs one of three named services through the session's service executor. Each case sets
        /// the execution context, then declares segments in order, each followed by data sources
        /// that map a service field to a control ID and view; for the grid, the view is the column
        /// number. On success, the last output goes to ctrlState.ProcessState with the current
        /// hdnhdnrt_stcontrol value. A false result is returned, not thrown. An unknown name throws
        /// "Invalid Service", recorded as ILBO0019.
        /// </summary>
        public bool ExecuteService(string sServiceName)
        {
            string strLastOutput = null;
            Boolean blnSet = true;
            string sCurrentTask = null;

            try
            {
                if (this.bActEx)
                {
                    this.objActEx.ExecuteService_Start(ref sServiceName);
                }

                ISessionManager SessionManager;
                IServiceExecutor oServiceExecutor;

                SessionManager = (ISessionManager)HttpContext.Current.Session["SessionManager"];
                oServiceExecutor = SessionManager.GetServiceExecutor();
                // The name is matched after ToLower, so "AMPL_SUMPLAN_REL_FET" selects the fetch
                // case. The name passed to ProcessState and the hooks keeps the caller's casing.
                switch (sServiceName.ToLower())
                {
                    case ("ampl_sumplan_rel_fet"):
                        {
                            sCurrentTask = "banmainrefth";

                            // SetServiceDataSource arguments here are the service field, flow,
                            // screen, control ID, view name and a precision key. Numeric fields
                            // use the ITKPR names whose precisions AddViewInfo reads from context.
                            oServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_rel_fet", "amplanmntacplan", "amplanmntacplnrelpck");
                            // The fourteen header fields go to le__hdrseg as service input, in the
                            // same set that GetTaskData renders for the transfer task.
                            oServiceExecutor.SetSegmentContext("le__hdrseg", "3", false, FlowAttribute.ServiceInput, false);
                            oServiceExecutor.SetServiceDataSource("itk_date_01", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_date_01", "itk_date_01", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_date_02", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_date_02", "itk_date_02", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_datetime_01", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_datetime_01", "itk_datetime_01", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_datetime_02", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_datetime_02", "itk_datetime_02", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_longtext_01", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_longtext_01", "itk_longtext_01", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_numeric_01", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_numeric_01", "itk_numeric_01", "ITKPR_1");
                            oServiceExecutor.SetServiceDataSource("itk_numeric_02", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_numeric_02", "itk_numeric_02", "ITKPR_2");
                            oServiceExecutor.SetServiceDataSource("itk_numeric_03", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_numeric_03", "itk_numeric_03", "ITKPR_3");
                            oServiceExecutor.SetServiceDataSource("itk_numeric_04", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_numeric_04", "itk_numeric_04", "ITKPR_4");
                            oServiceExecutor.SetServiceDataSource("itk_text_01", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_text_01", "itk_text_01", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_text_02", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_text_02", "itk_text_02", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_text_03", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_text_03", "itk_text_03", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_text_04", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_text_04", "itk_text_04", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_text_05", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_text_05", "itk_text_05", string.Empty);
                            // The state control goes in its own segment, so the service receives
                            // the state value current before the call.
                            oServiceExecutor.SetSegmentContext("jallanix_state_segment", "1", false, FlowAttribute.ServiceInput, false);
                            oServiceExecutor.SetServiceDataSource("hdnrt_stcontrol", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "hdnhdnrt_stcontrol", "hdnhdnrt_stcontrol", string.Empty);
                            // The grid is bound in rel_mseg with FlowAttribute.Link. The third
                            // argument is true for this and the other grid-bound segments and
                            // false for single-value ones. Column 7 is not bound here, while the
                            // init and transfer services bind it as designparamcode04.
                            oServiceExecutor.SetSegmentContext("rel_mseg", "2", true, FlowAttribute.Link, false);
                            oServiceExecutor.SetServiceDataSource("aircraftcodemlt", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "1", string.Empty);
                            oServiceExecutor.SetServiceDataSource("cappropno", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "6", string.Empty);
                            // Column 9 is named cusorderno in this service but customerorder in
                            // the transfer service.
                            oServiceExecutor.SetServiceDataSource("cusorderno", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "9", string.Empty);
                            oServiceExecutor.SetServiceDataSource("doccategory", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "8", string.Empty);
                            oServiceExecutor.SetServiceDataSource("exestation", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "4", string.Empty);
                            oServiceExecutor.SetServiceDataSource("exptype", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "5", string.Empty);
                            oServiceExecutor.SetServiceDataSource("flightno", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "10", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_grid_date_01", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "15", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_grid_numeric_01", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "16", "ITKPR_G1");
                            oServiceExecutor.SetServiceDataSource("itk_grid_numeric_02", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "17", "ITKPR_G2");
                            oServiceExecutor.SetServiceDataSource("itk_grid_text_01", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "12", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_grid_text_02", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "13", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_grid_text_03", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "14", string.Empty);
                            oServiceExecutor.SetServiceDataSource("pckgno", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "2", string.Empty);
                            oServiceExecutor.SetServiceDataSource("primwccode", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "3", string.Empty);
                            oServiceExecutor.SetServiceDataSource("userstatus", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "11", string.Empty);
                            oServiceExecutor.SetSegmentContext("sseg", "2", false, FlowAttribute.None, false);
                            oServiceExecutor.SetServiceDataSource("guid", FlowAttribute.None, "amplanmntacplnrelpck", "hdnguid", "hdnguid", string.Empty);
                            // The result replaces blnSet's initial true. The last output is read
                            // even when execution fails, but only a successful run reaches
                            // ProcessState.
                            blnSet = oServiceExecutor.ExecuteService();

                            strLastOutput = oServiceExecutor.GetLastOutMTD();
                            if (blnSet)
                            {
                                // The fetch and init services pass the fixed task name
                                // tskstdscreeninit to ProcessState, whereas the transfer service
                                // passes sCurrentTask.
                                bool bRet = ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplnrelpck", strLastOutput, sServiceName, "tskstdscreeninit", m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
                            }

                            if (this.bActEx)
                            {
                                this.objActEx.ExecuteService_End(ref sServiceName);
                            }
                            // Only this path reaches the End hook; a failure goes to the error
                            // hook instead.
                            return blnSet;
                        }
                    case ("ampl_sumplan_rel_ini"):
                        {
                            //Service: ampl_sumplan_rel_ini
                            sCurrentTask = "banmainreinit";

                            oServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_rel_ini", "amplanmntacplan", "amplanmntacplnrelpck");
                            // The init service binds only grid columns declared in segments whose
                            // names end in _cmbseg: 8, then 7 and 5, then 3, then 11. Each uses
                            // FlowAttribute.Link with true for both boolean arguments, and guid is
                            // bound in sseg.
                            oServiceExecutor.SetSegmentContext("doccat_cmbseg", "1", true, FlowAttribute.Link, true);
                            oServiceExecutor.SetServiceDataSource("doccategory", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "8", string.Empty);
                            oServiceExecutor.SetSegmentContext("exptype_cmbseg", "1", true, FlowAttribute.Link, true);
                            oServiceExecutor.SetServiceDataSource("designparamcode04", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "7", string.Empty);
                            oServiceExecutor.SetServiceDataSource("exptype", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "5", string.Empty);
                            oServiceExecutor.SetSegmentContext("primwc_cmbseg", "1", true, FlowAttribute.Link, true);
                            oServiceExecutor.SetServiceDataSource("primwccode", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "3", string.Empty);
                            oServiceExecutor.SetSegmentContext("sseg", "2", false, FlowAttribute.None, false);
                            oServiceExecutor.SetServiceDataSource("guid", FlowAttribute.None, "amplanmntacplnrelpck", "hdnguid", "hdnguid", string.Empty);
                            oServiceExecutor.SetSegmentContext("userstat_cmbseg", "1", true, FlowAttribute.Link, true);
                            oServiceExecutor.SetServiceDataSource("userstatus", FlowAttribute.Link, "amplanmntacplnrelpck", "mlmltpckgdet", "11", string.Empty);
                            blnSet = oServiceExecutor.ExecuteService();
                            strLastOutput = oServiceExecutor.GetLastOutMTD();
                            if (blnSet)
                            {
                                bool bRet = ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplnrelpck", strLastOutput, sServiceName, "tskstdscreeninit", m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
                            }

                            if (this.bActEx)
                            {
                                this.objActEx.ExecuteService_End(ref sServiceName);
                            }
                            return blnSet;
                        }
                    // The transfer service sends the header fields and the state control as
                    // service input. It binds all seventeen grid columns in segment mseg with
                    // FlowAttribute.None.
                    case ("ampl_sumplan_rel_trn"):
                        {
                            sCurrentTask = "banmainreamplantr";

                            oServiceExecutor.SetExecutionContext("basamplan", "ampl_sumplan_rel_trn", "amplanmntacplan", "amplanmntacplnrelpck");
                            oServiceExecutor.SetSegmentContext("le__hdrseg", "3", false, FlowAttribute.ServiceInput, false);
                            oServiceExecutor.SetServiceDataSource("itk_date_01", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_date_01", "itk_date_01", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_date_02", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_date_02", "itk_date_02", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_datetime_01", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_datetime_01", "itk_datetime_01", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_datetime_02", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_datetime_02", "itk_datetime_02", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_longtext_01", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_longtext_01", "itk_longtext_01", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_numeric_01", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_numeric_01", "itk_numeric_01", "ITKPR_1");
                            oServiceExecutor.SetServiceDataSource("itk_numeric_02", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_numeric_02", "itk_numeric_02", "ITKPR_2");
                            oServiceExecutor.SetServiceDataSource("itk_numeric_03", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_numeric_03", "itk_numeric_03", "ITKPR_3");
                            oServiceExecutor.SetServiceDataSource("itk_numeric_04", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_numeric_04", "itk_numeric_04", "ITKPR_4");
                            oServiceExecutor.SetServiceDataSource("itk_text_01", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_text_01", "itk_text_01", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_text_02", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_text_02", "itk_text_02", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_text_03", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_text_03", "itk_text_03", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_text_04", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_text_04", "itk_text_04", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_text_05", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "itk_text_05", "itk_text_05", string.Empty);
                            // Unlike the fetch service, the grid segment here uses mseg with
                            // FlowAttribute.None and includes column 7.
                            oServiceExecutor.SetSegmentContext("mseg", "2", true, FlowAttribute.None, false);
                            oServiceExecutor.SetServiceDataSource("aircraftcodemlt", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "1", string.Empty);
                            oServiceExecutor.SetServiceDataSource("cappropno", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "6", string.Empty);
                            oServiceExecutor.SetServiceDataSource("customerorder", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "9", string.Empty);
                            oServiceExecutor.SetServiceDataSource("designparamcode04", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "7", string.Empty);
                            oServiceExecutor.SetServiceDataSource("doccategory", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "8", string.Empty);
                            oServiceExecutor.SetServiceDataSource("exestation", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "4", string.Empty);
                            oServiceExecutor.SetServiceDataSource("exptype", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "5", string.Empty);
                            oServiceExecutor.SetServiceDataSource("flightno", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "10", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_grid_date_01", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "15", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_grid_numeric_01", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "16", "ITKPR_G1");
                            oServiceExecutor.SetServiceDataSource("itk_grid_numeric_02", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "17", "ITKPR_G2");
                            oServiceExecutor.SetServiceDataSource("itk_grid_text_01", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "12", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_grid_text_02", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "13", string.Empty);
                            oServiceExecutor.SetServiceDataSource("itk_grid_text_03", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "14", string.Empty);
                            oServiceExecutor.SetServiceDataSource("pckgno", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "2", string.Empty);
                            oServiceExecutor.SetServiceDataSource("primwccode", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "3", string.Empty);
                            oServiceExecutor.SetServiceDataSource("userstatus", FlowAttribute.None, "amplanmntacplnrelpck", "mlmltpckgdet", "11", string.Empty);
                            // The state segment follows the grid here, while in the fetch service
                            // it comes before it. Each segment's data sources follow directly
                            // after its SetSegmentContext call.
                            oServiceExecutor.SetSegmentContext("jallanix_state_segment", "1", false, FlowAttribute.ServiceInput, false);
                            oServiceExecutor.SetServiceDataSource("hdnrt_stcontrol", FlowAttribute.ServiceInput, "amplanmntacplnrelpck", "hdnhdnrt_stcontrol", "hdnhdnrt_stcontrol", string.Empty);
                            // sseg is declared as service input, while its guid source uses
                            // FlowAttribute.None, as in the other two services.
                            oServiceExecutor.SetSegmentContext("sseg", "2", false, FlowAttribute.ServiceInput, false);
                            oServiceExecutor.SetServiceDataSource("guid", FlowAttribute.None, "amplanmntacplnrelpck", "hdnguid", "hdnguid", string.Empty);
                            blnSet = oServiceExecutor.ExecuteService();
                            strLastOutput = oServiceExecutor.GetLastOutMTD();
                            if (blnSet)
                            {
                                // The state value is read after the service call, not before, and
                                // the task name given is banmainreamplantr.
                                bool bRet = ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplnrelpck", strLastOutput, sServiceName, sCurrentTask, m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
                            }

                            if (this.bActEx)
                            {
                                this.objActEx.ExecuteService_End(ref sServiceName);
                            }
                            return blnSet;
                        }
                    default:
                        {
                            // Thrown inside the try, so an unknown name still runs the error hook
                            // and records ILBO0019.
                            throw new Exception("Invalid Service");
                        }
                }
            }
            catch (Exception ex)
            {
                // Error hooks and the ILBO0019 message also run for failures inside the executor,
                // not only for unknown names.
                if (this.bActEx)
                {
                    this.objActEx.ExecuteService_ErrHdlr(ref sServiceName, ref ex);
                }
                FillMessageObject("amplanmntacplnrelpck : ExecuteService(sServiceName = \"" + sServiceName + "\")", "ILBO0019", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion 'ExecuteService()'


        #region 'FillMessageObject()'

        /// <summary>
        /// Central error reporter used by every catch block. It passes the method description, an
        /// ILBO code and the message first to the extension, then to the session message object.
        /// Any failure inside, including a missing session, is discarded, so the caller's rethrow
        /// of the original error still happens. Since callers report and then rethrow, a failure in
        /// an inner method such as InitializeControls produces one message for each level it passes
        /// through.
        /// </summary>
        private void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage)
        {
            try
            {
                if (this.bActEx)
                {
                    this.objActEx.FillMessageObject(sMethod, sErrNumber, sErrMessage);
                }

                ISessionManager SessionManager;

                SessionManager = (ISessionManager)HttpContext.Current.Session["SessionManager"];
                IMessage msg = SessionManager.GetMessageObject();
                // The fourth argument is always empty and the fifth is the fixed string "5" for
                // every message from this class.
                msg.AddMessage(sErrNumber, sErrMessage, sMethod, string.Empty, "5");

            }
            catch (Exception)
            {
            }
        }

        #endregion 'FillMessageObject()'

    }
}
