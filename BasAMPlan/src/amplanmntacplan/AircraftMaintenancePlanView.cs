/*
 * Backs one screen of the activity amplanmntacplan. It holds 62 single-valued screen controls (ids
 * c1 to c64 except c19 and c20) and three hidden controls, and exposes them to the runtime through
 * the IILBO and IContext members. The constructor registers each control's view and data type,
 * stores screen identity in a private context table, then assigns control identities. Data comes
 * in through UpdateScreenData and SetDataItem and goes out through GetDataItem and GetScreenData;
 * PreProcess1 fills the c8 combo from a grid on the parent screen. Most members log failures
 * through FillMessageObject under their own ILBO code and rethrow; PerformTask logs and returns
 * false instead.
 */
using System;
using Ramco.VW.RT.Web.Core;
using System.Xml;
using System.Web;
using Ramco.VW.RT.Web;
using Ramco.VW.RT.Web.Controls;
using System.Collections;
using Jallanix;
using Jallanix.Itk.Norvano.Callout;
using Jallanix.Ui.Norvano.Utility;
using System.Web.UI.WebControls;
using Jallanix.Ramco.WebCallout.Interface;



namespace amplanmntacplan
{
    /* Generated Code for AircraftMaintenancePlanView */
    [Serializable]
    class AircraftMaintenancePlanView : IILBO, IContext
    {
        bool bActEx; //used for Activity Event Flags
        bool bClientEx; //used for Client Event Flags

        /// <summary>
        /// Hidden holder for the ICT_PARENTCOMPONENT context value. GetContextValue and
        /// SetContextValue send that key here instead of to htContextItems. Its view is registered
        /// with false where the screen controls pass true. It is never rendered, cleared by
        /// ResetControls or reachable through the data-item members.
        /// </summary>
        private Edit m_conrvwrt_cctxt_component = new Edit();

        /// <summary>
        /// Hidden holder for ICT_PARENTOU. It is routed and registered the same way as the
        /// component holder above, so the value survives ResetControls.
        /// </summary>
        private Edit m_conrvwrt_cctxt_ou = new Edit();

        /// <summary>
        /// Hidden holder for ICT_LAUNCHINGOU. It is kept out of htContextItems in the same way as
        /// the two holders above and is reachable by name only through GetControl.
        /// </summary>
        private Edit m_conrvwrt_lctxt_ou = new Edit();

        /// <summary>
        /// Screen controls follow, one per id c1 to c64 except c19 and c20. Each control c&lt;n&gt;
        /// is bound to view v&lt;n&gt; and to data item d&lt;n&gt; of the same number. The same
        /// list is repeated in InitializeControls, ResetControls, AddViewInfo, GetControl, the
        /// three data-item switches, UpdateScreenData and GetScreenData, so adding or removing a
        /// control means editing each of those places.
        /// </summary>
        private Edit m_conc1 = new Edit();

        private Edit m_conc10 = new Edit();

        private Edit m_conc11 = new Edit();

        private Edit m_conc12 = new Edit();

        private Edit m_conc13 = new Edit();

        private Edit m_conc14 = new Edit();

        private Edit m_conc15 = new Edit();

        private Edit m_conc16 = new Edit();

        private Edit m_conc17 = new Edit();

        private Edit m_conc18 = new Edit();

        private Edit m_conc2 = new Edit();

        private Edit m_conc21 = new Edit();

        private Edit m_conc22 = new Edit();

        private Edit m_conc23 = new Edit();

        private Edit m_conc24 = new Edit();

        private Edit m_conc25 = new Edit();

        private Edit m_conc26 = new Edit();

        private Edit m_conc27 = new Edit();

        private Edit m_conc28 = new Edit();

        private Edit m_conc29 = new Edit();

        private Edit m_conc3 = new Edit();

        private Edit m_conc30 = new Edit();

        private Edit m_conc31 = new Edit();

        private Edit m_conc32 = new Edit();

        private Edit m_conc33 = new Edit();

        private Edit m_conc34 = new Edit();

        private Edit m_conc35 = new Edit();

        private Edit m_conc36 = new Edit();

        private Edit m_conc37 = new Edit();

        private Edit m_conc38 = new Edit();

        private Edit m_conc39 = new Edit();

        private Edit m_conc4 = new Edit();

        private Edit m_conc40 = new Edit();

        private Edit m_conc41 = new Edit();

        private Edit m_conc42 = new Edit();

        private Edit m_conc43 = new Edit();

        private Edit m_conc44 = new Edit();

        private Edit m_conc45 = new Edit();

        private Edit m_conc46 = new Edit();

        private Edit m_conc47 = new Edit();

        private Edit m_conc48 = new Edit();

        private Edit m_conc49 = new Edit();

        private Edit m_conc5 = new Edit();

        private Edit m_conc50 = new Edit();

        private Edit m_conc51 = new Edit();

        private Edit m_conc52 = new Edit();

        private Edit m_conc53 = new Edit();

        private Edit m_conc54 = new Edit();

        private Edit m_conc55 = new Edit();

        private Edit m_conc56 = new Edit();

        private Edit m_conc57 = new Edit();

        private Edit m_conc58 = new Edit();

        private Edit m_conc59 = new Edit();

        private Edit m_conc6 = new Edit();

        private Edit m_conc60 = new Edit();

        private Edit m_conc61 = new Edit();

        private Edit m_conc62 = new Edit();

        private Edit m_conc63 = new Edit();

        private Edit m_conc64 = new Edit();

        private Edit m_conc7 = new Edit();

        /// <summary>
        /// The only Combo among the controls. PreProcess1 fills its list items under view v8 from
        /// the parent screen's grid. It otherwise takes part in every dispatch exactly like the
        /// Edit fields.
        /// </summary>
        private Combo m_conc8 = new Combo();

        private Edit m_conc9 = new Edit();

        /// <summary>
        /// Per-instance table for every context key except the three routed to the hidden controls.
        /// Keys are matched exactly, with case, and a key that was never set reads back as null
        /// through the Hashtable indexer.
        /// </summary>
        Hashtable htContextItems = new Hashtable(); ApplicationCallOut oAppCallOut = null;
        /// <summary>
        /// The order of steps matters. AddViewInfo runs first and reads precisions from the session
        /// context, so an HTTP session holding a SessionManager must already exist. The identity
        /// keys are stored next, and InitializeControls sets control identities last.
        /// </summary>
        public AircraftMaintenancePlanView()
        {
            try
            {
                AddViewInfo();

                // None of these six keys is one of the three redirected names, so each of them
                // lands in htContextItems. GetDisplayURL and PreProcess1 use literals that match
                // the activity name and screen code stored here.
                SetContextValue("ICT_COMPONENTNAME", "BasAMPlan");
                SetContextValue("ICT_COMPONENTDESCRIPTION", "Aircraft Maintenance Planning");
                SetContextValue("ICT_ACTIVITYNAME", "amplanmntacplan");
                SetContextValue("ICT_ACTIVITYDESCRIPTION", "Plan Aircraft Maintenance");
                SetContextValue("ICT_ILBOCODE", "zbanmainsrmltwud");
                SetContextValue("ICT_ILBODESCRIPTION", "Transposed View of Plan Aircraft Maintenance");

                InitializeControls();
            }
            catch (Exception ex)
            {
                // The wrapper keeps the message text and nests the original as InnerException. The
                // constructor adds no log entry of its own; only the methods it calls log.
                throw new Exception(ex.Message, ex);
            }
		}
		
	
		/// <summary>
		/// Does nothing and has no error handling. Emptying the controls is done by ResetControls.
		/// </summary>
		public void Clear()
	    {
        }


		
		
		//Sub-routine to initialize all the controls
		  private void InitializeControls()
                {
                    // Gives each field the id that GetControl, UpdateScreenData and the XML
                    // rendering use to find it, together with a ControlType. The id strings must
                    // equal the switch labels elsewhere character for character.
                    try
                    {

                        // The ids follow the field numbering: field m_conc<n> gets id c<n>. The
                        // same suffix n links it to view v<n> and data item d<n>.
                        m_conc1.SetIdentity("c1", ControlType.Edit);

                        m_conc10.SetIdentity("c10", ControlType.Edit);

                        m_conc11.SetIdentity("c11", ControlType.Edit);

                        m_conc12.SetIdentity("c12", ControlType.Edit);

                        m_conc13.SetIdentity("c13", ControlType.Edit);

                        m_conc14.SetIdentity("c14", ControlType.Edit);

                        m_conc15.SetIdentity("c15", ControlType.Edit);

                        m_conc16.SetIdentity("c16", ControlType.Edit);

                        m_conc17.SetIdentity("c17", ControlType.Edit);

                        m_conc18.SetIdentity("c18", ControlType.Button);

                        m_conc2.SetIdentity("c2", ControlType.Edit);

                        m_conc21.SetIdentity("c21", ControlType.Button);

                        m_conc22.SetIdentity("c22", ControlType.Button);

                        m_conc23.SetIdentity("c23", ControlType.Edit);

                        m_conc24.SetIdentity("c24", ControlType.Edit);

                        m_conc25.SetIdentity("c25", ControlType.Edit);

                        m_conc26.SetIdentity("c26", ControlType.Edit);

                        m_conc27.SetIdentity("c27", ControlType.Edit);

                        m_conc28.SetIdentity("c28", ControlType.Edit);

                        m_conc29.SetIdentity("c29", ControlType.Edit);

                        m_conc3.SetIdentity("c3", ControlType.Edit);

                        m_conc30.SetIdentity("c30", ControlType.Edit);

                        m_conc31.SetIdentity("c31", ControlType.Edit);

                        m_conc32.SetIdentity("c32", ControlType.Edit);

                        m_conc33.SetIdentity("c33", ControlType.Edit);

                        m_conc34.SetIdentity("c34", ControlType.Edit);

                        m_conc35.SetIdentity("c35", ControlType.Edit);

                        m_conc36.SetIdentity("c36", ControlType.Edit);

                        m_conc37.SetIdentity("c37", ControlType.Button);

                        m_conc38.SetIdentity("c38", ControlType.Button);

                        m_conc39.SetIdentity("c39", ControlType.Button);

                        m_conc4.SetIdentity("c4", ControlType.Edit);

                        m_conc40.SetIdentity("c40", ControlType.Button);

                        m_conc41.SetIdentity("c41", ControlType.Button);

                        m_conc42.SetIdentity("c42", ControlType.Button);

                        m_conc43.SetIdentity("c43", ControlType.Button);

                        m_conc44.SetIdentity("c44", ControlType.Button);

                        m_conc45.SetIdentity("c45", ControlType.Edit);

                        m_conc46.SetIdentity("c46", ControlType.Edit);

                        m_conc47.SetIdentity("c47", ControlType.Edit);

                        m_conc48.SetIdentity("c48", ControlType.Edit);

                        m_conc49.SetIdentity("c49", ControlType.Edit);

                        m_conc5.SetIdentity("c5", ControlType.Button);

                        m_conc50.SetIdentity("c50", ControlType.Button);

                        m_conc51.SetIdentity("c51", ControlType.Button);

                        m_conc52.SetIdentity("c52", ControlType.Edit);

                        m_conc53.SetIdentity("c53", ControlType.Edit);

                        m_conc54.SetIdentity("c54", ControlType.Edit);

                        m_conc55.SetIdentity("c55", ControlType.Edit);

                        m_conc56.SetIdentity("c56", ControlType.Edit);

                        m_conc57.SetIdentity("c57", ControlType.Edit);

                        m_conc58.SetIdentity("c58", ControlType.Edit);

                        m_conc59.SetIdentity("c59", ControlType.Button);

                        m_conc6.SetIdentity("c6", ControlType.Button);

                        m_conc60.SetIdentity("c60", ControlType.Button);

                        m_conc61.SetIdentity("c61", ControlType.Button);

                        m_conc62.SetIdentity("c62", ControlType.Button);

                        m_conc63.SetIdentity("c63", ControlType.Button);

                        m_conc64.SetIdentity("c64", ControlType.Button);

                        m_conc7.SetIdentity("c7", ControlType.Edit);

                        // c8 is the only id given ControlType.Combo, which agrees with its field
                        // being declared as Combo.
                        m_conc8.SetIdentity("c8", ControlType.Combo);

                        m_conc9.SetIdentity("c9", ControlType.Edit);
                    }
                    catch (Exception ex)
            
                    {
                        //Error handling : display the error message
                        FillMessageObject("AircraftMaintenancePlanView : InitializeControls()", "ILBO0001", ex.Message);
                        // The error is first logged with code ILBO0001 and then rethrown. Because
                        // this method runs from the constructor, construction fails as well.
                        throw new Exception(ex.Message, ex);
                    }
                }

		
		//Sub-routine to reset all the controls
		  public void ResetControls()
                {
                    // Clears every screen control's value and then reapplies identities. The three
                    // hidden context controls are not cleared, and neither is htContextItems, so
                    // context values such as ICT_PARENTOU and ICT_FOCUSCONTROL survive a reset.
                    try
                    {
                        m_conc1.Clear();

                        m_conc10.Clear();

                        m_conc11.Clear();

                        m_conc12.Clear();

                        m_conc13.Clear();

                        m_conc14.Clear();

                        m_conc15.Clear();

                        m_conc16.Clear();

                        m_conc17.Clear();

                        m_conc18.Clear();

                        m_conc2.Clear();

                        m_conc21.Clear();

                        m_conc22.Clear();

                        m_conc23.Clear();

                        m_conc24.Clear();

                        m_conc25.Clear();

                        m_conc26.Clear();

                        m_conc27.Clear();

                        m_conc28.Clear();

                        m_conc29.Clear();

                        m_conc3.Clear();

                        m_conc30.Clear();

                        m_conc31.Clear();

                        m_conc32.Clear();

                        m_conc33.Clear();

                        m_conc34.Clear();

                        m_conc35.Clear();

                        m_conc36.Clear();

                        m_conc37.Clear();

                        m_conc38.Clear();

                        m_conc39.Clear();

                        m_conc4.Clear();

                        m_conc40.Clear();

                        m_conc41.Clear();

                        m_conc42.Clear();

                        m_conc43.Clear();

                        m_conc44.Clear();

                        m_conc45.Clear();

                        m_conc46.Clear();

                        m_conc47.Clear();

                        m_conc48.Clear();

                        m_conc49.Clear();

                        m_conc5.Clear();

                        m_conc50.Clear();

                        m_conc51.Clear();

                        m_conc52.Clear();

                        m_conc53.Clear();

                        m_conc54.Clear();

                        m_conc55.Clear();

                        m_conc56.Clear();

                        m_conc57.Clear();

                        m_conc58.Clear();

                        m_conc59.Clear();

                        m_conc6.Clear();

                        m_conc60.Clear();

                        m_conc61.Clear();

                        m_conc62.Clear();

                        m_conc63.Clear();

                        m_conc64.Clear();

                        m_conc7.Clear();

                        m_conc8.Clear();

                        m_conc9.Clear();

                        // Identities are reapplied after the clears, not before, so they end up
                        // set whatever Clear resets. A failure here is logged twice: once as
                        // ILBO0001 inside InitializeControls and once as ILBO0002 below.
                        InitializeControls();
                    }
                    catch (Exception ex)
            
                    {
                        // Logged as ILBO0002 with the method name as the location, then rethrown
                        // to the caller.
                        FillMessageObject("AircraftMaintenancePlanView : ResetControls()", "ILBO0002", ex.Message);
                        throw new Exception(ex.Message, ex);
                    }
                }


		//Sub-routine to add the view information of the controls
		private void AddViewInfo()
		{
			// The SessionManager comes from HttpContext.Current.Session, so this works only inside
			// a request with session state. If the session has no SessionManager entry, the cast
			// yields null and the next call throws; that failure is logged as ILBO0003.
			try
			{
                ISessionManager oSessionManager1 = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                IContext oContext = oSessionManager1.GetContextObject();

                // Each AddView call passes the view name v<n>, true, a data type, an empty string
                // and a fifth argument. Views typed char, date, time and integer always pass an
                // empty fifth argument; only numeric views fill it.
                m_conc1.AddView("v1", true, "char", string.Empty, string.Empty);

                m_conc10.AddView("v10", true, "char", string.Empty, string.Empty);

                // Numeric views take their fifth argument from the session context: c11 to c15 use
                // SCT_NUMERICPAR_PRECISION, c7 and c45 use SCT_ELAPSEDTIM_PRECISION, and c63 and
                // c64 each use their own key. The (string) cast passes null for a missing key but
                // throws InvalidCastException for a non-string value.
                m_conc11.AddView("v11", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_NUMERICPAR_PRECISION"));

                m_conc12.AddView("v12", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_NUMERICPAR_PRECISION"));

                m_conc13.AddView("v13", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_NUMERICPAR_PRECISION"));

                m_conc14.AddView("v14", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_NUMERICPAR_PRECISION"));

                m_conc15.AddView("v15", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_NUMERICPAR_PRECISION"));

                m_conc16.AddView("v16", true, "char", string.Empty, string.Empty);

                m_conc17.AddView("v17", true, "char", string.Empty, string.Empty);

                m_conc18.AddView("v18", true, "char", string.Empty, string.Empty);

                m_conc2.AddView("v2", true, "char", string.Empty, string.Empty);

                // c21 and c22 are the only views typed time. Those two are also marked
                // ControlType.Button in InitializeControls.
                m_conc21.AddView("v21", true, "time", string.Empty, string.Empty);

                m_conc22.AddView("v22", true, "time", string.Empty, string.Empty);

                // Integer-typed views are c23 to c26, c56 and c58; none of them is given a
                // precision.
                m_conc23.AddView("v23", true, "integer", string.Empty, string.Empty);

                m_conc24.AddView("v24", true, "integer", string.Empty, string.Empty);

                m_conc25.AddView("v25", true, "integer", string.Empty, string.Empty);

                m_conc26.AddView("v26", true, "integer", string.Empty, string.Empty);

                m_conc27.AddView("v27", true, "char", string.Empty, string.Empty);

                m_conc28.AddView("v28", true, "char", string.Empty, string.Empty);

                m_conc29.AddView("v29", true, "char", string.Empty, string.Empty);

                m_conc3.AddView("v3", true, "char", string.Empty, string.Empty);

                m_conc30.AddView("v30", true, "char", string.Empty, string.Empty);

                m_conc31.AddView("v31", true, "char", string.Empty, string.Empty);

                m_conc32.AddView("v32", true, "char", string.Empty, string.Empty);

                m_conc33.AddView("v33", true, "char", string.Empty, string.Empty);

                // Date-typed views are c4, c5, c6, c34, c52, c53, c57 and c62, each registered
                // with empty fourth and fifth arguments.
                m_conc34.AddView("v34", true, "date", string.Empty, string.Empty);

                m_conc35.AddView("v35", true, "char", string.Empty, string.Empty);

                m_conc36.AddView("v36", true, "char", string.Empty, string.Empty);

                m_conc37.AddView("v37", true, "char", string.Empty, string.Empty);

                m_conc38.AddView("v38", true, "char", string.Empty, string.Empty);

                m_conc39.AddView("v39", true, "char", string.Empty, string.Empty);

                m_conc4.AddView("v4", true, "date", string.Empty, string.Empty);

                m_conc40.AddView("v40", true, "char", string.Empty, string.Empty);

                m_conc41.AddView("v41", true, "char", string.Empty, string.Empty);

                m_conc42.AddView("v42", true, "char", string.Empty, string.Empty);

                m_conc43.AddView("v43", true, "char", string.Empty, string.Empty);

                m_conc44.AddView("v44", true, "char", string.Empty, string.Empty);

                // c45 and c7 share the elapsed-time precision key, so changing that session value
                // affects both of them.
                m_conc45.AddView("v45", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ELAPSEDTIM_PRECISION"));

                m_conc46.AddView("v46", true, "char", string.Empty, string.Empty);

                m_conc47.AddView("v47", true, "char", string.Empty, string.Empty);

                m_conc48.AddView("v48", true, "char", string.Empty, string.Empty);

                m_conc49.AddView("v49", true, "char", string.Empty, string.Empty);

                m_conc5.AddView("v5", true, "date", string.Empty, string.Empty);

                m_conc50.AddView("v50", true, "char", string.Empty, string.Empty);

                m_conc51.AddView("v51", true, "char", string.Empty, string.Empty);

                m_conc52.AddView("v52", true, "date", string.Empty, string.Empty);

                m_conc53.AddView("v53", true, "date", string.Empty, string.Empty);

                m_conc54.AddView("v54", true, "char", string.Empty, string.Empty);

                m_conc55.AddView("v55", true, "char", string.Empty, string.Empty);

                m_conc56.AddView("v56", true, "integer", string.Empty, string.Empty);

                m_conc57.AddView("v57", true, "date", string.Empty, string.Empty);

                m_conc58.AddView("v58", true, "integer", string.Empty, string.Empty);

                m_conc59.AddView("v59", true, "char", string.Empty, string.Empty);

                m_conc6.AddView("v6", true, "date", string.Empty, string.Empty);

                m_conc60.AddView("v60", true, "char", string.Empty, string.Empty);

                m_conc61.AddView("v61", true, "char", string.Empty, string.Empty);

                m_conc62.AddView("v62", true, "date", string.Empty, string.Empty);

                // c63 and c64 read two distinct precision keys, so each can be formatted
                // independently of the other numeric views.
                m_conc63.AddView("v63", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_G1_PRECISION"));

                m_conc64.AddView("v64", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ITKPR_G2_PRECISION"));

                m_conc7.AddView("v7", true, "numeric", string.Empty, (string)oContext.GetContextValue("SCT_ELAPSEDTIM_PRECISION"));

                m_conc8.AddView("v8", true, "char", string.Empty, string.Empty);

                m_conc9.AddView("v9", true, "char", string.Empty, string.Empty);

                // The three hidden controls pass false instead of true. Their view names equal
                // their control names, and GetContextValue and SetContextValue read and write them
                // under exactly these names.
                m_conrvwrt_lctxt_ou.AddView("rvwrt_lctxt_ou", false, "char", string.Empty, string.Empty);

                m_conrvwrt_cctxt_ou.AddView("rvwrt_cctxt_ou", false, "char", string.Empty, string.Empty);

                m_conrvwrt_cctxt_component.AddView("rvwrt_cctxt_component", false, "char", string.Empty, string.Empty);
			}
			catch (Exception ex)
			{
                FillMessageObject("AircraftMaintenancePlanView : AddViewInfo()", "ILBO0003", ex.Message);
                throw new Exception(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Lower-cases the id before matching, so "C12" and "c12" both resolve, which means the
		/// labels here must stay lower-case. Unlike the data-item members, it also returns the
		/// three hidden context controls by their full names. Unknown ids throw "Invalid
		/// ControlID", which is logged as ILBO0004 together with the id and then rethrown.
		/// </summary>
		public IControl GetControl(string sControlID)
		{
			try
			{
				// A null id throws at ToLower. The catch still builds its log text, because
				// concatenating null gives an empty string.
				switch (sControlID.ToLower()) 
				{

					case "c1" :
						return m_conc1;
					
					case "c10" :
						return m_conc10;
					
					case "c11" :
						return m_conc11;
					
					case "c12" :
						return m_conc12;
					
					case "c13" :
						return m_conc13;
					
					case "c14" :
						return m_conc14;
					
					case "c15" :
						return m_conc15;
					
					case "c16" :
						return m_conc16;
					
					case "c17" :
						return m_conc17;
					
					case "c18" :
						return m_conc18;
					
					case "c2" :
						return m_conc2;
					
					case "c21" :
						return m_conc21;
					
					case "c22" :
						return m_conc22;
					
					case "c23" :
						return m_conc23;
					
					case "c24" :
						return m_conc24;
					
					case "c25" :
						return m_conc25;
					
					case "c26" :
						return m_conc26;
					
					case "c27" :
						return m_conc27;
					
					case "c28" :
						return m_conc28;
					
					case "c29" :
						return m_conc29;
					
					case "c3" :
						return m_conc3;
					
					case "c30" :
						return m_conc30;
					
					case "c31" :
						return m_conc31;
					
					case "c32" :
						return m_conc32;
					
					case "c33" :
						return m_conc33;
					
					case "c34" :
						return m_conc34;
					
					case "c35" :
						return m_conc35;
					
					case "c36" :
						return m_conc36;
					
					case "c37" :
						return m_conc37;
					
					case "c38" :
						return m_conc38;
					
					case "c39" :
						return m_conc39;
					
					case "c4" :
						return m_conc4;
					
					case "c40" :
						return m_conc40;
					
					case "c41" :
						return m_conc41;
					
					case "c42" :
						return m_conc42;
					
					case "c43" :
						return m_conc43;
					
					case "c44" :
						return m_conc44;
					
					case "c45" :
						return m_conc45;
					
					case "c46" :
						return m_conc46;
					
					case "c47" :
						return m_conc47;
					
					case "c48" :
						return m_conc48;
					
					case "c49" :
						return m_conc49;
					
					case "c5" :
						return m_conc5;
					
					case "c50" :
						return m_conc50;
					
					case "c51" :
						return m_conc51;
					
					case "c52" :
						return m_conc52;
					
					case "c53" :
						return m_conc53;
					
					case "c54" :
						return m_conc54;
					
					case "c55" :
						return m_conc55;
					
					case "c56" :
						return m_conc56;
					
					case "c57" :
						return m_conc57;
					
					case "c58" :
						return m_conc58;
					
					case "c59" :
						return m_conc59;
					
					case "c6" :
						return m_conc6;
					
					case "c60" :
						return m_conc60;
					
					case "c61" :
						return m_conc61;
					
					case "c62" :
						return m_conc62;
					
					case "c63" :
						return m_conc63;
					
					case "c64" :
						return m_conc64;
					
					case "c7" :
						return m_conc7;
					
					case "c8" :
						return m_conc8;
					
					case "c9" :
						return m_conc9;
					
                    // These three ids have no matching data item, render or update case.
                    // GetControl is the only public member that hands them out.
                    case "rvwrt_cctxt_component":
					   return m_conrvwrt_cctxt_component;

					case "rvwrt_cctxt_ou":
						return m_conrvwrt_cctxt_ou;

					case "rvwrt_lctxt_ou":
						return m_conrvwrt_lctxt_ou;

					// An unknown id is reported through the same catch as any other failure, so
					// callers receive a new Exception wrapping this one.
					default:
                        throw new Exception("Invalid ControlID");                 				
				}

			}
			catch (Exception ex)
			{
                // The requested id is put in the location text, so the ILBO0004 entry shows which
                // id failed.
                FillMessageObject("AircraftMaintenancePlanView : GetControl(sControlID = \"" + sControlID + "\")", "ILBO0004", ex.Message);
                throw new Exception(ex.Message, ex);
			}
		}
		
		//Methods to Get and Set the Parameters of Item   
		public string GetDataItem(string sLinkID, string sDataItemName, long nInstance)
		{			
			// Maps data item d<n> under link "40248", the only link accepted, to view v<n> of
			// control c<n>. nInstance is not consulted, so every instance number reads the same
			// value. An unknown item name returns string.Empty, while an unknown link throws
			// "Invalid LinkID", which is logged as ILBO0005.
			try
			{          
				// The link and item names are matched case-sensitively, unlike GetControl, so "D1"
				// does not find d1.
				switch(sLinkID) 
				{
                    case "40248":
						switch(sDataItemName) 
						{
							case "d1":	
								// Each case reads by view name, not by control id; the v<n> names
								// registered in AddViewInfo must match these literals.
								return m_conc1.GetControlValue("v1");
							
							case "d10":	
								return m_conc10.GetControlValue("v10");
							
							case "d11":	
								return m_conc11.GetControlValue("v11");
							
							case "d12":	
								return m_conc12.GetControlValue("v12");
							
							case "d13":	
								return m_conc13.GetControlValue("v13");
							
							case "d14":	
								return m_conc14.GetControlValue("v14");
							
							case "d15":	
								return m_conc15.GetControlValue("v15");
							
							case "d16":	
								return m_conc16.GetControlValue("v16");
							
							case "d17":	
								return m_conc17.GetControlValue("v17");
							
							case "d18":	
								return m_conc18.GetControlValue("v18");
							
							case "d2":	
								return m_conc2.GetControlValue("v2");
							
							case "d21":	
								return m_conc21.GetControlValue("v21");
							
							case "d22":	
								return m_conc22.GetControlValue("v22");
							
							case "d23":	
								return m_conc23.GetControlValue("v23");
							
							case "d24":	
								return m_conc24.GetControlValue("v24");
							
							case "d25":	
								return m_conc25.GetControlValue("v25");
							
							case "d26":	
								return m_conc26.GetControlValue("v26");
							
							case "d27":	
								return m_conc27.GetControlValue("v27");
							
							case "d28":	
								return m_conc28.GetControlValue("v28");
							
							case "d29":	
								return m_conc29.GetControlValue("v29");
							
							case "d3":	
								return m_conc3.GetControlValue("v3");
							
							case "d30":	
								return m_conc30.GetControlValue("v30");
							
							case "d31":	
								return m_conc31.GetControlValue("v31");
							
							case "d32":	
								return m_conc32.GetControlValue("v32");
							
							case "d33":	
								return m_conc33.GetControlValue("v33");
							
							case "d34":	
								return m_conc34.GetControlValue("v34");
							
							case "d35":	
								return m_conc35.GetControlValue("v35");
							
							case "d36":	
								return m_conc36.GetControlValue("v36");
							
							case "d37":	
								return m_conc37.GetControlValue("v37");
							
							case "d38":	
								return m_conc38.GetControlValue("v38");
							
							case "d39":	
								return m_conc39.GetControlValue("v39");
							
							case "d4":	
								return m_conc4.GetControlValue("v4");
							
							case "d40":	
								return m_conc40.GetControlValue("v40");
							
							case "d41":	
								return m_conc41.GetControlValue("v41");
							
							case "d42":	
								return m_conc42.GetControlValue("v42");
							
							case "d43":	
								return m_conc43.GetControlValue("v43");
							
							case "d44":	
								return m_conc44.GetControlValue("v44");
							
							case "d45":	
								return m_conc45.GetControlValue("v45");
							
							case "d46":	
								return m_conc46.GetControlValue("v46");
							
							case "d47":	
								return m_conc47.GetControlValue("v47");
							
							case "d48":	
								return m_conc48.GetControlValue("v48");
							
							case "d49":	
								return m_conc49.GetControlValue("v49");
							
							case "d5":	
								return m_conc5.GetControlValue("v5");
							
							case "d50":	
								return m_conc50.GetControlValue("v50");
							
							case "d51":	
								return m_conc51.GetControlValue("v51");
							
							case "d52":	
								return m_conc52.GetControlValue("v52");
							
							case "d53":	
								return m_conc53.GetControlValue("v53");
							
							case "d54":	
								return m_conc54.GetControlValue("v54");
							
							case "d55":	
								return m_conc55.GetControlValue("v55");
							
							case "d56":	
								return m_conc56.GetControlValue("v56");
							
							case "d57":	
								return m_conc57.GetControlValue("v57");
							
							case "d58":	
								return m_conc58.GetControlValue("v58");
							
							case "d59":	
								return m_conc59.GetControlValue("v59");
							
							case "d6":	
								return m_conc6.GetControlValue("v6");
							
							case "d60":	
								return m_conc60.GetControlValue("v60");
							
							case "d61":	
								return m_conc61.GetControlValue("v61");
							
							case "d62":	
								return m_conc62.GetControlValue("v62");
							
							case "d63":	
								return m_conc63.GetControlValue("v63");
							
							case "d64":	
								return m_conc64.GetControlValue("v64");
							
							case "d7":	
								return m_conc7.GetControlValue("v7");
							
							case "d8":	
								return m_conc8.GetControlValue("v8");
							
							case "d9":	
								return m_conc9.GetControlValue("v9");
						}
						// Reached when the link matched but no item did. For example, d19 or D1
						// both return an empty string without logging anything.
						return string.Empty;

					default:
						// Any link other than 40248, including null, ends here and is logged with
						// all three arguments.
						throw new Exception("Invalid LinkID");
				}
			}
			catch (Exception ex)
			{
				// nInstance appears only in this log text, which shows the call exactly as it was
				// made.
				FillMessageObject("AircraftMaintenancePlanView : GetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\", nInstance = " + nInstance + ")", "ILBO0005", ex.Message);
				throw new Exception(ex.Message, ex);
			}
		}
		
        
        public long GetDataItemInstances(string sLinkID, string sDataItemName)
        {
            // Uses the same dispatch as GetDataItem but returns the control's GetNumInstances. An
            // unknown item under link 40248 yields 0, and an unknown link throws and is logged as
            // ILBO0006.
            try
            {
                switch(sLinkID) 
                {
                    case "40248":
		
						switch(sDataItemName) 
						{
							case "d1":
								return m_conc1.GetNumInstances();
							
							case "d10":
								return m_conc10.GetNumInstances();
							
							case "d11":
								return m_conc11.GetNumInstances();
							
							case "d12":
								return m_conc12.GetNumInstances();
							
							case "d13":
								return m_conc13.GetNumInstances();
							
							case "d14":
								return m_conc14.GetNumInstances();
							
							case "d15":
								return m_conc15.GetNumInstances();
							
							case "d16":
								return m_conc16.GetNumInstances();
							
							case "d17":
								return m_conc17.GetNumInstances();
							
							case "d18":
								return m_conc18.GetNumInstances();
							
							case "d2":
								return m_conc2.GetNumInstances();
							
							case "d21":
								return m_conc21.GetNumInstances();
							
							case "d22":
								return m_conc22.GetNumInstances();
							
							case "d23":
								return m_conc23.GetNumInstances();
							
							case "d24":
								return m_conc24.GetNumInstances();
							
							case "d25":
								return m_conc25.GetNumInstances();
							
							case "d26":
								return m_conc26.GetNumInstances();
							
							case "d27":
								return m_conc27.GetNumInstances();
							
							case "d28":
								return m_conc28.GetNumInstances();
							
							case "d29":
								return m_conc29.GetNumInstances();
							
							case "d3":
								return m_conc3.GetNumInstances();
							
							case "d30":
								return m_conc30.GetNumInstances();
							
							case "d31":
								return m_conc31.GetNumInstances();
							
							case "d32":
								return m_conc32.GetNumInstances();
							
							case "d33":
								return m_conc33.GetNumInstances();
							
							case "d34":
								return m_conc34.GetNumInstances();
							
							case "d35":
								return m_conc35.GetNumInstances();
							
							case "d36":
								return m_conc36.GetNumInstances();
							
							case "d37":
								return m_conc37.GetNumInstances();
							
							case "d38":
								return m_conc38.GetNumInstances();
							
							case "d39":
								return m_conc39.GetNumInstances();
							
							case "d4":
								return m_conc4.GetNumInstances();
							
							case "d40":
								return m_conc40.GetNumInstances();
							
							case "d41":
								return m_conc41.GetNumInstances();
							
							case "d42":
								return m_conc42.GetNumInstances();
							
							case "d43":
								return m_conc43.GetNumInstances();
							
							case "d44":
								return m_conc44.GetNumInstances();
							
							case "d45":
								return m_conc45.GetNumInstances();
							
							case "d46":
								return m_conc46.GetNumInstances();
							
							case "d47":
								return m_conc47.GetNumInstances();
							
							case "d48":
								return m_conc48.GetNumInstances();
							
							case "d49":
								return m_conc49.GetNumInstances();
							
							case "d5":
								return m_conc5.GetNumInstances();
							
							case "d50":
								return m_conc50.GetNumInstances();
							
							case "d51":
								return m_conc51.GetNumInstances();
							
							case "d52":
								return m_conc52.GetNumInstances();
							
							case "d53":
								return m_conc53.GetNumInstances();
							
							case "d54":
								return m_conc54.GetNumInstances();
							
							case "d55":
								return m_conc55.GetNumInstances();
							
							case "d56":
								return m_conc56.GetNumInstances();
							
							case "d57":
								return m_conc57.GetNumInstances();
							
							case "d58":
								return m_conc58.GetNumInstances();
							
							case "d59":
								return m_conc59.GetNumInstances();
							
							case "d6":
								return m_conc6.GetNumInstances();
							
							case "d60":
								return m_conc60.GetNumInstances();
							
							case "d61":
								return m_conc61.GetNumInstances();
							
							case "d62":
								return m_conc62.GetNumInstances();
							
							case "d63":
								return m_conc63.GetNumInstances();
							
							case "d64":
								return m_conc64.GetNumInstances();
							
							case "d7":
								return m_conc7.GetNumInstances();
							
							case "d8":
								return m_conc8.GetNumInstances();
							
							case "d9":
								return m_conc9.GetNumInstances();
						}
                        // Zero for an unmatched item name, for example d20 or d65, so callers
                        // cannot tell an unknown item from an empty one.
                        return 0;

                    default:
                        throw new Exception("Invalid LinkID");
                }
            }
            catch (Exception ex)
            {
                FillMessageObject("AircraftMaintenancePlanView : GetDataItemInstances(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\")", "ILBO0006", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }
        public void SetDataItem(string sLinkID, string sDataItemName, long nInstance, string sValue)
		{			
            // Writes sValue into instance 0 of the matching view; nInstance appears only in the
            // error message. The link switch has no default branch, so any link other than 40248,
            // or any unknown item name, returns with no effect and no error, unlike the getters.
            try
            {
                switch (sLinkID)
                {
                    case "40248":

                        switch (sDataItemName)
                        {
                            case "d1":
                                // The instance index 0 is passed explicitly, and the same literal
                                // appears in every case. A multi-instance caller therefore
                                // overwrites the same slot each time.
                                m_conc1.SetControlValue("v1", sValue, 0);
                                break;

                            case "d10":
                                m_conc10.SetControlValue("v10", sValue, 0);
                                break;

                            case "d11":
                                m_conc11.SetControlValue("v11", sValue, 0);
                                break;

                            case "d12":
                                m_conc12.SetControlValue("v12", sValue, 0);
                                break;

                            case "d13":
                                m_conc13.SetControlValue("v13", sValue, 0);
                                break;

                            case "d14":
                                m_conc14.SetControlValue("v14", sValue, 0);
                                break;

                            case "d15":
                                m_conc15.SetControlValue("v15", sValue, 0);
                                break;

                            case "d16":
                                m_conc16.SetControlValue("v16", sValue, 0);
                                break;

                            case "d17":
                                m_conc17.SetControlValue("v17", sValue, 0);
                                break;

                            case "d18":
                                m_conc18.SetControlValue("v18", sValue, 0);
                                break;

                            case "d2":
                                m_conc2.SetControlValue("v2", sValue, 0);
                                break;

                            case "d21":
                                m_conc21.SetControlValue("v21", sValue, 0);
                                break;

                            case "d22":
                                m_conc22.SetControlValue("v22", sValue, 0);
                                break;

                            case "d23":
                                m_conc23.SetControlValue("v23", sValue, 0);
                                break;

                            case "d24":
                                m_conc24.SetControlValue("v24", sValue, 0);
                                break;

                            case "d25":
                                m_conc25.SetControlValue("v25", sValue, 0);
                                break;

                            case "d26":
                                m_conc26.SetControlValue("v26", sValue, 0);
                                break;

                            case "d27":
                                m_conc27.SetControlValue("v27", sValue, 0);
                                break;

                            case "d28":
                                m_conc28.SetControlValue("v28", sValue, 0);
                                break;

                            case "d29":
                                m_conc29.SetControlValue("v29", sValue, 0);
                                break;

                            case "d3":
                                m_conc3.SetControlValue("v3", sValue, 0);
                                break;

                            case "d30":
                                m_conc30.SetControlValue("v30", sValue, 0);
                                break;

                            case "d31":
                                m_conc31.SetControlValue("v31", sValue, 0);
                                break;

                            case "d32":
                                m_conc32.SetControlValue("v32", sValue, 0);
                                break;

                            case "d33":
                                m_conc33.SetControlValue("v33", sValue, 0);
                                break;

                            case "d34":
                                m_conc34.SetControlValue("v34", sValue, 0);
                                break;

                            case "d35":
                                m_conc35.SetControlValue("v35", sValue, 0);
                                break;

                            case "d36":
                                m_conc36.SetControlValue("v36", sValue, 0);
                                break;

                            case "d37":
                                m_conc37.SetControlValue("v37", sValue, 0);
                                break;

                            case "d38":
                                m_conc38.SetControlValue("v38", sValue, 0);
                                break;

                            case "d39":
                                m_conc39.SetControlValue("v39", sValue, 0);
                                break;

                            case "d4":
                                m_conc4.SetControlValue("v4", sValue, 0);
                                break;

                            case "d40":
                                m_conc40.SetControlValue("v40", sValue, 0);
                                break;

                            case "d41":
                                m_conc41.SetControlValue("v41", sValue, 0);
                                break;

                            case "d42":
                                m_conc42.SetControlValue("v42", sValue, 0);
                                break;

                            case "d43":
                                m_conc43.SetControlValue("v43", sValue, 0);
                                break;

                            case "d44":
                                m_conc44.SetControlValue("v44", sValue, 0);
                                break;

                            case "d45":
                                m_conc45.SetControlValue("v45", sValue, 0);
                                break;

                            case "d46":
                                m_conc46.SetControlValue("v46", sValue, 0);
                                break;

                            case "d47":
                                m_conc47.SetControlValue("v47", sValue, 0);
                                break;

                            case "d48":
                                m_conc48.SetControlValue("v48", sValue, 0);
                                break;

                            case "d49":
                                m_conc49.SetControlValue("v49", sValue, 0);
                                break;

                            case "d5":
                                m_conc5.SetControlValue("v5", sValue, 0);
                                break;

                            case "d50":
                                m_conc50.SetControlValue("v50", sValue, 0);
                                break;

                            case "d51":
                                m_conc51.SetControlValue("v51", sValue, 0);
                                break;

                            case "d52":
                                m_conc52.SetControlValue("v52", sValue, 0);
                                break;

                            case "d53":
                                m_conc53.SetControlValue("v53", sValue, 0);
                                break;

                            case "d54":
                                m_conc54.SetControlValue("v54", sValue, 0);
                                break;

                            case "d55":
                                m_conc55.SetControlValue("v55", sValue, 0);
                                break;

                            case "d56":
                                m_conc56.SetControlValue("v56", sValue, 0);
                                break;

                            case "d57":
                                m_conc57.SetControlValue("v57", sValue, 0);
                                break;

                            case "d58":
                                m_conc58.SetControlValue("v58", sValue, 0);
                                break;

                            case "d59":
                                m_conc59.SetControlValue("v59", sValue, 0);
                                break;

                            case "d6":
                                m_conc6.SetControlValue("v6", sValue, 0);
                                break;

                            case "d60":
                                m_conc60.SetControlValue("v60", sValue, 0);
                                break;

                            case "d61":
                                m_conc61.SetControlValue("v61", sValue, 0);
                                break;

                            case "d62":
                                m_conc62.SetControlValue("v62", sValue, 0);
                                break;

                            case "d63":
                                m_conc63.SetControlValue("v63", sValue, 0);
                                break;

                            case "d64":
                                m_conc64.SetControlValue("v64", sValue, 0);
                                break;

                            case "d7":
                                m_conc7.SetControlValue("v7", sValue, 0);
                                break;

                            case "d8":
                                m_conc8.SetControlValue("v8", sValue, 0);
                                break;

                            case "d9":
                                m_conc9.SetControlValue("v9", sValue, 0);
                                break;
                        }

                        // Leaves the outer switch. Because the inner switch has no default,
                        // unmatched item names also arrive here without any error.
                        break;
                }
            }
            catch (Exception ex)
            {
                // sValue is copied into the log text as given, so an ILBO0007 entry shows the
                // value that failed to store.
                FillMessageObject("AircraftMaintenancePlanView : SetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\", nInstance = " + nInstance + ", sValue = \"" + sValue + "\")", "ILBO0007", ex.Message);
                throw new Exception(ex.Message, ex);
            }

		}
		/// <summary>
		/// Returns null for any variable name, so callers must cope with a null IGlobalVariable.
		/// </summary>
		public IGlobalVariable GetVariable(string sVariable)
		{
			try
			{
				return null;
			}
			catch (Exception ex)
			{
                FillMessageObject("AircraftMaintenancePlanView : GetVariable(sVariable = \"" + sVariable + "\")", "ILBO0008", ex.Message);
                throw new Exception(ex.Message, ex);			}
		}
		
		public bool PerformTask(string sControlID, string sEventName, string sEventDetails, out string sTargetURL)
		{
			// Assigned before the try so the out parameter is defined on both the success path and
			// the failure path.
			sTargetURL = string.Empty;
			
			try
			{
                
                // Returns true as soon as these session objects have been obtained; no control id
                // or event name selects a different outcome.
                ISessionManager oSessionManager1 = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                IDataBroker oDataBroker = oSessionManager1.GetDataBroker();
                IScreenObjectLauncher oScreenObjectLauncher = oSessionManager1.GetScreenObjectLauncher();
                IMessage oMessage = oSessionManager1.GetMessageObject();
                // The context object is also cast to IReportManager. If it does not implement that
                // interface, the cast throws and the method returns false.
                IReportManager oReportManager = (IReportManager)oSessionManager1.GetContextObject();
                IContext oContext = oSessionManager1.GetContextObject();

				return true;
			}
			catch (Exception ex)
			{
                // The only public member that logs and then returns false instead of rethrowing,
                // so callers see failure only through the result and the message object.
                FillMessageObject("AircraftMaintenancePlanView : PerformTask(sControlID = \"" + sControlID + "\",  sEventName = \"" + sEventName + "\", sEventDetails = \"" + sEventDetails + "\")", "ILBO0009", ex.Message);
                return false;
			}
		}

		
		
		public void UpdateScreenData(string sTabName, System.Xml.XmlNode nodeScreenInfo)
		{
			// Applies posted screen state. For the empty tab it stores the fc, ihsp and ivsp
			// attributes of nodeScreenInfo as ICT_FOCUSCONTROL, ICT_ILBOHSP and ICT_ILBOVSP, then
			// passes each grandchild node to the control named by its n attribute. GetScreenData
			// later writes those three context values back out.
			try
			{
		    	XmlNode oNode, childNode;
                ISessionManager oSessionManager1 = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                IContext oContext = oSessionManager1.GetContextObject();
                string sTask = (String)oContext.GetContextValue("SCT_CURRENT_TASK");
				sTabName.ToLower();
				
				// Only the empty tab name is accepted. Any non-empty name throws "Invalid TabName"
				// before any context value or control is touched.
				if (sTabName == string.Empty)
				{
					// If the fc, ihsp or ivsp attribute is missing, the indexer returns null and
					// .Value throws; this is logged as ILBO0010.
					SetContextValue("ICT_FOCUSCONTROL", nodeScreenInfo.Attributes["fc"].Value);
					SetContextValue("ICT_ILBOHSP", nodeScreenInfo.Attributes["ihsp"].Value);
					SetContextValue("ICT_ILBOVSP", nodeScreenInfo.Attributes["ivsp"].Value);
				}
				else
				{
                    throw new Exception("Invalid TabName");
				}
				
				 
				
				// Control entries are expected one level down: the first child of nodeScreenInfo
				// is their container. With no child nodes, ChildNodes[0] is null and reading its
				// ChildNodes throws.
				childNode = nodeScreenInfo.ChildNodes[0];

				// Nodes are handled in document order, and each matched control reads its own node
				// through UpdateControlData.
				for (int i = 0; i < childNode.ChildNodes.Count; i++)
				{
				    oNode = childNode.ChildNodes[i];
					// Matching on n is case-sensitive and leaves out the hidden context controls.
					// A node without an n attribute, or one naming a hidden control, throws.
					switch (oNode.Attributes["n"].Value)
					{

						case "c1" :
							m_conc1.UpdateControlData(oNode);
							break;
						
						case "c10" :
							m_conc10.UpdateControlData(oNode);
							break;
						
						case "c11" :
							m_conc11.UpdateControlData(oNode);
							break;
						
						case "c12" :
							m_conc12.UpdateControlData(oNode);
							break;
						
						case "c13" :
							m_conc13.UpdateControlData(oNode);
							break;
						
						case "c14" :
							m_conc14.UpdateControlData(oNode);
							break;
						
						case "c15" :
							m_conc15.UpdateControlData(oNode);
							break;
						
						case "c16" :
							m_conc16.UpdateControlData(oNode);
							break;
						
						case "c17" :
							m_conc17.UpdateControlData(oNode);
							break;
						
						case "c18" :
							m_conc18.UpdateControlData(oNode);
							break;
						
						case "c2" :
							m_conc2.UpdateControlData(oNode);
							break;
						
						case "c21" :
							m_conc21.UpdateControlData(oNode);
							break;
						
						case "c22" :
							m_conc22.UpdateControlData(oNode);
							break;
						
						case "c23" :
							m_conc23.UpdateControlData(oNode);
							break;
						
						case "c24" :
							m_conc24.UpdateControlData(oNode);
							break;
						
						case "c25" :
							m_conc25.UpdateControlData(oNode);
							break;
						
						case "c26" :
							m_conc26.UpdateControlData(oNode);
							break;
						
						case "c27" :
							m_conc27.UpdateControlData(oNode);
							break;
						
						case "c28" :
							m_conc28.UpdateControlData(oNode);
							break;
						
						case "c29" :
							m_conc29.UpdateControlData(oNode);
							break;
						
						case "c3" :
							m_conc3.UpdateControlData(oNode);
							break;
						
						case "c30" :
							m_conc30.UpdateControlData(oNode);
							break;
						
						case "c31" :
							m_conc31.UpdateControlData(oNode);
							break;
						
						case "c32" :
							m_conc32.UpdateControlData(oNode);
							break;
						
						case "c33" :
							m_conc33.UpdateControlData(oNode);
							break;
						
						case "c34" :
							m_conc34.UpdateControlData(oNode);
							break;
						
						case "c35" :
							m_conc35.UpdateControlData(oNode);
							break;
						
						case "c36" :
							m_conc36.UpdateControlData(oNode);
							break;
						
						case "c37" :
							m_conc37.UpdateControlData(oNode);
							break;
						
						case "c38" :
							m_conc38.UpdateControlData(oNode);
							break;
						
						case "c39" :
							m_conc39.UpdateControlData(oNode);
							break;
						
						case "c4" :
							m_conc4.UpdateControlData(oNode);
							break;
						
						case "c40" :
							m_conc40.UpdateControlData(oNode);
							break;
						
						case "c41" :
							m_conc41.UpdateControlData(oNode);
							break;
						
						case "c42" :
							m_conc42.UpdateControlData(oNode);
							break;
						
						case "c43" :
							m_conc43.UpdateControlData(oNode);
							break;
						
						case "c44" :
							m_conc44.UpdateControlData(oNode);
							break;
						
						case "c45" :
							m_conc45.UpdateControlData(oNode);
							break;
						
						case "c46" :
							m_conc46.UpdateControlData(oNode);
							break;
						
						case "c47" :
							m_conc47.UpdateControlData(oNode);
							break;
						
						case "c48" :
							m_conc48.UpdateControlData(oNode);
							break;
						
						case "c49" :
							m_conc49.UpdateControlData(oNode);
							break;
						
						case "c5" :
							m_conc5.UpdateControlData(oNode);
							break;
						
						case "c50" :
							m_conc50.UpdateControlData(oNode);
							break;
						
						case "c51" :
							m_conc51.UpdateControlData(oNode);
							break;
						
						case "c52" :
							m_conc52.UpdateControlData(oNode);
							break;
						
						case "c53" :
							m_conc53.UpdateControlData(oNode);
							break;
						
						case "c54" :
							m_conc54.UpdateControlData(oNode);
							break;
						
						case "c55" :
							m_conc55.UpdateControlData(oNode);
							break;
						
						case "c56" :
							m_conc56.UpdateControlData(oNode);
							break;
						
						case "c57" :
							m_conc57.UpdateControlData(oNode);
							break;
						
						case "c58" :
							m_conc58.UpdateControlData(oNode);
							break;
						
						case "c59" :
							m_conc59.UpdateControlData(oNode);
							break;
						
						case "c6" :
							m_conc6.UpdateControlData(oNode);
							break;
						
						case "c60" :
							m_conc60.UpdateControlData(oNode);
							break;
						
						case "c61" :
							m_conc61.UpdateControlData(oNode);
							break;
						
						case "c62" :
							m_conc62.UpdateControlData(oNode);
							break;
						
						case "c63" :
							m_conc63.UpdateControlData(oNode);
							break;
						
						case "c64" :
							m_conc64.UpdateControlData(oNode);
							break;
						
						case "c7" :
							m_conc7.UpdateControlData(oNode);
							break;
						
						case "c8" :
							m_conc8.UpdateControlData(oNode);
							break;
						
						case "c9" :
							m_conc9.UpdateControlData(oNode);
							break;
						
                        // An unknown id stops the loop. Controls that appear earlier in the XML
                        // have already been updated, while later ones are not.
                        default:
                             throw new Exception("Invalid ControlID");
					}
	
				}
			}
			catch (Exception ex)
			{
                // The whole posted XML goes into the log text through OuterXml; a null
                // nodeScreenInfo makes this line itself throw.
                FillMessageObject("AircraftMaintenancePlanView : UpdateScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo =\"" + nodeScreenInfo.OuterXml + "\")", "ILBO0010", ex.Message);
                throw new Exception(ex.Message, ex);
			}
		}
		
		
		
		//Pre process methods start
		public bool PreProcess1()
		{
		    try 
			{
                // Copies the list entries of the parent screen's grid into combo c8, then runs the
                // forward data transfer. The parent screen is found through ICT_PARENTACTIVITY and
                // ICT_PARENTILBO in this view's own table, so both must be set beforehand.
                ISessionManager oSessionManager1 = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                IDataBroker oDataBroker = oSessionManager1.GetDataBroker();
			    IObjectBroker oObjectBroker = oSessionManager1.GetObjectBroker();
                string sActivity = (string)GetContextValue("ICT_PARENTACTIVITY");
                string sILBO = (string)GetContextValue("ICT_PARENTILBO");
                string sPrntCtrl = (string)GetContextValue("ICT_PARENTCONTROL");             
                
                // ICT_PARENTCONTROL takes precedence. ICT_GRID_CONTROL, which GetScreenData copies
                // from ICT_PARENTCONTROL, is used only when the parent control was never stored.
                if(sPrntCtrl == null)
                {
                    sPrntCtrl = (string)GetContextValue("ICT_GRID_CONTROL");
                }
                
                // The object broker returns the parent screen object, which is cast to IILBO. Its
                // GetControl then supplies the grid by id.
                IILBO oILBO = (IILBO)oObjectBroker.GetScreenObject(sActivity, sILBO);
                // The named control must be a Multiline; any other type makes the cast throw,
                // which is logged as ILBO0011.
                Multiline oGrid = (Multiline)oILBO.GetControl(sPrntCtrl);                
                // List indexes start at 1. With 3 entries in list "8", the loop copies indexes 1,
                // 2 and 3 into v8 at the same positions; with 0 entries it adds none.
                long nItemInstances = oGrid.GetNumberOfListItems("8");
                long i = 1;
                string ListValue;
                // !(i > nItemInstances) is the same as i <= nItemInstances, so the last index is
                // included.
                while (!(i > nItemInstances))
                {
                    ListValue = oGrid.GetListItemValue("8", i);
                    m_conc8.AddListItem("v8", i, ListValue);
                    i++;
                }

               	// Runs only after the combo list is filled. The activity name and screen code
               	// match ICT_ACTIVITYNAME and ICT_ILBOCODE stored at construction.
               	oDataBroker.Transfer(TransferDirection.FORWARD, "amplanmntacplan", "zbanmainsrmltwud");

                
                return true;
 			}
			catch (Exception ex)
			{
                FillMessageObject("AircraftMaintenancePlanView : PreProcess1()", "ILBO0011", ex.Message);
                throw new Exception(ex.Message, ex);
			    
			}
		}
				
		public bool PreProcess2()
		{
			try
			{
                // Runs the same forward transfer as PreProcess1 but leaves the combo list
                // untouched.
                ISessionManager oSessionManager1 = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                IDataBroker oDataBroker = oSessionManager1.GetDataBroker();
              	oDataBroker.Transfer(TransferDirection.FORWARD, "amplanmntacplan", "zbanmainsrmltwud");
				return true;
			}
			catch (Exception ex)
			{
                FillMessageObject("AircraftMaintenancePlanView : PreProcess2()", "ILBO0012", ex.Message);
                throw new Exception(ex.Message, ex);
			}
     	}

		public bool PreProcess3()
		{
			try
			{
				// Performs no work and returns true.
				return true;
			}
			catch (Exception ex)
			{
                FillMessageObject("AircraftMaintenancePlanView : PreProcess3()", "ILBO0013", ex.Message);
                throw new Exception(ex.Message, ex);
			}
		}
		
		public object GetContextValue(string sContextName)
		{
			// Three keys are redirected: ICT_PARENTCOMPONENT, ICT_PARENTOU and ICT_LAUNCHINGOU
			// read the hidden controls, and every other key reads htContextItems, giving null when
			// absent. For example, after SetContextValue("ICT_PARENTOU", "X") the value lives in
			// the control, not the table, and reading the key returns the control's current value.
			try
			{
				// A null key fails all three inequality tests and goes to the table. The Hashtable
				// indexer throws on a null key, so that case is logged as ILBO0014.
				if (sContextName != "ICT_PARENTOU" && sContextName != "ICT_PARENTCOMPONENT" && sContextName != "ICT_LAUNCHINGOU")
				{
					return htContextItems[sContextName];
				}
				else
				{				   
                    if (sContextName == "ICT_PARENTCOMPONENT")
					{
						return m_conrvwrt_cctxt_component.GetControlValue("rvwrt_cctxt_component");
					}
			        if (sContextName == "ICT_PARENTOU")
					{
						return m_conrvwrt_cctxt_ou.GetControlValue("rvwrt_cctxt_ou");
					}
					if (sContextName == "ICT_LAUNCHINGOU")
					{
						return m_conrvwrt_lctxt_ou.GetControlValue("rvwrt_lctxt_ou");
					}
					return null;
                
				}
			}
			catch (Exception ex)
			{
                FillMessageObject("AircraftMaintenancePlanView : GetContextValue(sContextName = \"" + sContextName + "\")", "ILBO0014", ex.Message);
                throw new Exception(ex.Message, ex);
			}
		}
		
		
		public void SetContextValue(string sContextName, object sContextValue)
		{
            // Mirrors GetContextValue. The same three keys are cast to string and stored in the
            // hidden controls, and every other key goes into htContextItems, replacing any earlier
            // value. Storing null keeps the key but makes it read back as null.
            try
            {
                if (sContextName != "ICT_PARENTOU" && sContextName != "ICT_PARENTCOMPONENT" && sContextName != "ICT_LAUNCHINGOU")
                {
                    htContextItems[sContextName] = sContextValue;
                }
                else
                {                   
                    if (sContextName == "ICT_PARENTCOMPONENT")
                    {
                        // A non-string value for one of the redirected keys fails this cast and is
                        // logged as ILBO0015.
                        m_conrvwrt_cctxt_component.SetControlValue("rvwrt_cctxt_component", (string)sContextValue);
                    }      
					if (sContextName == "ICT_PARENTOU")
					{
						m_conrvwrt_cctxt_ou.SetControlValue("rvwrt_cctxt_ou", (string)sContextValue);
					}
					if (sContextName == "ICT_LAUNCHINGOU")
					{
						m_conrvwrt_lctxt_ou.SetControlValue("rvwrt_lctxt_ou", (string)sContextValue);
					}
                    
                }

            }
            catch (Exception ex)
            {
                // sContextValue is concatenated without quotes, so a null value appears as nothing
                // in the log text.
                FillMessageObject("AircraftMaintenancePlanView : SetContextValue(sContextName = \"" + sContextName + "\", sContextValue = " + sContextValue + ")", "ILBO0015", ex.Message);
                throw new Exception(ex.Message, ex);
            }
		}
		
		
		// method to get the ScreenInformation
        public void GetScreenData(string sTabName, System.Xml.XmlNode nodeScreenInfo)
        {
            XmlDocument myDoc;
            XmlElement parentEl;
            XmlElement headerInfoEl;
            XmlElement colInfoEl;
            
            try
            {
                // Builds the response XML under nodeScreenInfo. It appends an ii element with
                // screen state, an empty dti element, and a ci element into which every screen
                // control renders its changes. The parent grid supplies the current row and the
                // row count.
                myDoc = nodeScreenInfo.OwnerDocument;
                XmlDocument myOutXML = new XmlDocument();
                ISessionManager oSessionManager1 = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                IContext oContext = oSessionManager1.GetContextObject();
                IAuthorizedActivitiesAndOULists objAuthInfo = oSessionManager1.GetAuthorizedInfoObject();
                IObjectBroker objObjectBroker = oSessionManager1.GetObjectBroker();

                string sActivityName = (string)GetContextValue("ICT_PARENTACTIVITY");
                string sILBOName = (string)GetContextValue("ICT_PARENTILBO");
                // Copies ICT_PARENTCONTROL into ICT_GRID_CONTROL only while the latter is null.
                // Later calls keep the first value even if ICT_PARENTCONTROL changes.
                if (GetContextValue("ICT_GRID_CONTROL") == null)
                {
                    string sParentControl = (string)GetContextValue("ICT_PARENTCONTROL");
                    SetContextValue("ICT_GRID_CONTROL", sParentControl);
                }

                IILBO parentILBO = (IILBO)objObjectBroker.GetScreenObject(sActivityName, sILBOName);
                // The grid lookup has the same requirements as in PreProcess1: a parent screen
                // found by activity and screen name, and a Multiline control under the stored id.
                Multiline myGrid = (Multiline)parentILBO.GetControl((string)GetContextValue("ICT_GRID_CONTROL"));
                // The grid's instance count, written out as the tr attribute below.
                long lAllRows = myGrid.GetNumInstances();

                // Created from the owner document of nodeScreenInfo so it can be appended there;
                // it is attached before the tab name is checked.
                parentEl = myDoc.CreateElement("ii");
                nodeScreenInfo.AppendChild(parentEl);
                
                if (sTabName == string.Empty)
                {
                    parentEl.SetAttribute("at", (string)GetContextValue("ICT_ACTIVE_TAB"));

                    // The help flag is taken from the session only when three conditions hold: the
                    // last task was HELP, a parent screen is recorded, and the session holds no
                    // ICT_HELPTASK_TYPE. Only then is the session's task type copied into this
                    // view's table.
                    if ((string)oContext.GetContextValue("SCT_LASTTASK_TYPE") == "HELP" && GetContextValue("ICT_PARENTILBO") != null)
                    {
                        if (oContext.GetContextValue("ICT_HELPTASK_TYPE") == null)
                        {
                            SetContextValue("ICT_HELPTASK_TYPE", oContext.GetContextValue("SCT_LASTTASK_TYPE"));
                        }
                    }

                    // Once this view's ICT_HELPTASK_TYPE is HELP it stays HELP on later calls,
                    // because only the else branch changes it. Each HELP render clears
                    // SCT_LASTTASK_TYPE in the session to an empty string. For example, the first
                    // render after a help task gives ttype HELP, while a view never flagged gets
                    // NOTHELP.
                    if ((string)GetContextValue("ICT_HELPTASK_TYPE") == "HELP")
                    {
                        parentEl.SetAttribute("ttype", "HELP");
                        oContext.SetContextValue("SCT_LASTTASK_TYPE", "");
                    }
                    else
                    {
                        SetContextValue("ICT_HELPTASK_TYPE", "NOTHELP");
                        parentEl.SetAttribute("ttype", "NOTHELP");
                    }

                    // cr is the grid's CCT_CURRENTROW, and tr is lAllRows as text, for example "3"
                    // for three instances.
                    parentEl.SetAttribute("cr", (string)myGrid.GetContextValue("CCT_CURRENTROW"));
                    parentEl.SetAttribute("tr", lAllRows.ToString());
                }
                
                // dti and ci are appended after ii, so the children appear in the order ii, dti,
                // ci, and dti receives no content here.
                headerInfoEl = myDoc.CreateElement("dti");
                nodeScreenInfo.AppendChild(headerInfoEl);
                
                colInfoEl = myDoc.CreateElement("ci");
                nodeScreenInfo.AppendChild(colInfoEl);

                sTabName.ToLower();
                
                // Uses the same empty-tab rule as UpdateScreenData; any other name ends in
                // "Invalid TabName", which is logged as ILBO0016.
                if (sTabName == string.Empty)
                {
                    
                    // fc, ihsp and ivsp echo the values stored by UpdateScreenData. ihsp and ivsp
                    // are then reset to "0", so the next render reports 0 unless a new post sets
                    // them again.
                    parentEl.SetAttribute("fc", (string)GetContextValue("ICT_FOCUSCONTROL"));
                    parentEl.SetAttribute("ihsp", (string)GetContextValue("ICT_ILBOHSP"));
                    SetContextValue("ICT_ILBOHSP","0");
                    parentEl.SetAttribute("ivsp", (string)GetContextValue("ICT_ILBOVSP"));
                    SetContextValue("ICT_ILBOVSP","0");
                   	// Every screen control, including combo c8, renders in Delta mode into ci. The
                   	// three hidden context controls are never rendered.
                   	m_conc1.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc10.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc11.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc12.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc13.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc14.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc15.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc16.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc17.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc18.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc2.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc21.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc22.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc23.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc24.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc25.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc26.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc27.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc28.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc29.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc3.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc30.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc31.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc32.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc33.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc34.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc35.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc36.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc37.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc38.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc39.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc4.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc40.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc41.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc42.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc43.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc44.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc45.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc46.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc47.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc48.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc49.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc5.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc50.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc51.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc52.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc53.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc54.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc55.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc56.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc57.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc58.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc59.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc6.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc60.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc61.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc62.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc63.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc64.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc7.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc8.RenderAsXML(RenderType.Delta, colInfoEl);

					m_conc9.RenderAsXML(RenderType.Delta, colInfoEl);
                }
                else
                {
                    throw new Exception("Invalid TabName");
                }
            }

            catch (Exception ex)
            {
                // Logs with the full XML built so far, then rethrows to the runtime.
                FillMessageObject("AircraftMaintenancePlanView : GetScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\")", "ILBO0016", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }
        
        
        public void GetTaskData(string sTabName, string sTaskName, XmlNode nodeScreenInfo)
        {
			string retval = string.Empty;
		    XmlDocument inputXmlDoc = new XmlDocument();
		    ISessionManager oSessionManager1;
            IContext oContext;
			           
            // Appends an empty ci element to nodeScreenInfo and checks the tab name. For the empty
            // tab nothing further is written.
            try
            {            
                oSessionManager1 = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                oContext = oSessionManager1.GetContextObject();
                XmlDocument myDoc;
                XmlElement colInfoEl;
                myDoc = nodeScreenInfo.OwnerDocument;
                colInfoEl = myDoc.CreateElement("ci");
                nodeScreenInfo.AppendChild(colInfoEl);
                
                sTabName.ToLower();                

                if (sTabName == string.Empty)
                {
                    
                }
                else
                {
                    // Any non-empty tab name ends here after ci has been appended, and the error
                    // is logged as ILBO0017.
                    throw new Exception("Invalid TabName");
                }
            }
            catch (Exception ex)
            {
                FillMessageObject("AircraftMaintenancePlanView : GetTaskData(sTabName = \"" + sTabName + "\", sTaskName = \"" + sTaskName + "\",  nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\" )", "ILBO0017", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }
        
        	    
     	public string GetDisplayURL(string sTabName)
		{
			// Returns a fixed page name that joins the activity name and screen code with an
			// underscore. Only the empty tab is accepted, and anything else is logged as ILBO0018.
			try
			{
				sTabName.ToLower();
				
				if (sTabName == string.Empty)
				{
					return "amplanmntacplan_zbanmainsrmltwud.htm";
				}
				else
				{
                     throw new Exception("Invalid TabName");
				}
			}
			catch (Exception ex)
			{
                FillMessageObject("AircraftMaintenancePlanView : GetDisplayURL(sTabName = \"" + sTabName + "\")", "ILBO0018", ex.Message);
                throw new Exception(ex.Message, ex);
			}
		}

        public bool ExecuteService(string sServiceName)
        {

            // Returns true for any service name once the service executor is obtained. It logs
            // ILBO0019 and rethrows only when the session lookup fails.
            try
            {
                ISessionManager oSessionManager1 = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                IServiceExecutor oServiceExecutor = oSessionManager1.GetServiceExecutor();

                return true;
            }
            catch (Exception ex)
            {
                FillMessageObject("AircraftMaintenancePlanView : ExecuteService(sServiceName = \"" + sServiceName + "\")", "ILBO0019", ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }
	
		//common function to store the error message in message object.
		private void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage)
		{
			// Adds one entry to the session message object with the error code, the error text,
			// the method text as location, an empty fourth argument and "5" as the last.
			try
			{
                ISessionManager oSessionManager1 = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
                IMessage objAppMessage = oSessionManager1.GetMessageObject();
                // Every caller passes its own ILBO code from 0001 to 0019, so an entry identifies
                // the failing member.
                objAppMessage.AddMessage(sErrNumber, sErrMessage, sMethod, string.Empty, "5");
			}

			catch (Exception) { }
		}
    }
}
