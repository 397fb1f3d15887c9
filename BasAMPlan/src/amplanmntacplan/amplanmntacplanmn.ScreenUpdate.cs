/*
 * Loads and saves the screen's data. UpdateScreenData writes values posted for the page into
 * context items and into each control, matched by id. GetContextValue and SetContextValue keep
 * context items in one shared table, except three names that live in hidden controls. PreProcess1
 * to PreProcess3 prepare the screen: they move data through the session's data broker and run
 * services through ExecuteService. ExecuteService binds each service field to a control or grid
 * column, runs it, and on success passes the output to ctrlState. Every public method reports a
 * failure through objActEx (when bActEx is set) and FillMessageObject, then throws again.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Ramco.VW.RT.Web.Core;
using System.Web;
using Jallanix.Itk.Norvano.Callout;
using Jallanix.Ramco.WebCallout.Interface;
namespace amplanmntacplan
{
 internal partial class amplanmntacplanmn : IILBO, IContext
 {

/// <summary>
/// Copies posted screen data into context items and controls. sTabName must be empty, and
/// nodeScreenInfo must carry "fc", "ihsp" and "ivsp" attributes plus a first child that lists one
/// element per control. Any failure goes through the catch block below.
/// </summary>
public void UpdateScreenData(string sTabName, XmlNode nodeScreenInfo)
{
    try
    {
        // The hook takes its arguments by ref, so it can replace the tab name, the node or the
        // context table before they are read below.
        if (bActEx) objActEx.UpdateScreenData_Start(ref sTabName, ref nodeScreenInfo, ref htContextItems);
                
                XmlNode nodeR;
                
                
                // The screen has only the unnamed tab, so only the empty string is accepted; any
                // other name throws "Invalid TabName".
                switch (sTabName)
                {
                    case "":
                        if (bActEx) objActEx.UpdateScreenData_Inside_SelectCase_TabName(ref sTabName, ref nodeScreenInfo, ref htContextItems);
                        // The focus control and the two scroll positions are stored as context
                        // items through SetContextValue, so any extension hooks there also run. If
                        // one of the attributes is absent, the indexer returns null and reading
                        // .Value throws.
                        SetContextValue("ICT_FOCUSCONTROL", nodeScreenInfo.Attributes["fc"].Value);
                        SetContextValue("ICT_ILBOHSP", nodeScreenInfo.Attributes["ihsp"].Value);
                        SetContextValue("ICT_ILBOVSP", nodeScreenInfo.Attributes["ivsp"].Value);
                        break;
                    default:
                        throw new Exception("Invalid TabName");
                }

                // Only the first child node is read, as the container of control elements. Any
                // later siblings are ignored.
                XmlNode nodeControlsList = nodeScreenInfo.ChildNodes[0];

                // Controls are updated in document order. If one element fails, the loop stops,
                // but controls already updated keep their new data.
                for (int j = 0; j < nodeControlsList.ChildNodes.Count; j++)
                {
                    nodeR = nodeControlsList.ChildNodes[j];

                    // Each element's "n" attribute names the control, and the matching control
                    // object parses the rest of the element itself. Names are compared
                    // case-sensitively, so "CBALL" would not match "cball".
                    switch (nodeR.Attributes["n"].Value)
                    {
						case "cball": m_concball.UpdateControlData(nodeR);					break;
						case "cbcomprem": m_concbcomprem.UpdateControlData(nodeR);					break;
						case "cbdefmaintitems": m_concbdefmaintitems.UpdateControlData(nodeR);					break;
						case "cbjl": m_concbjl.UpdateControlData(nodeR);					break;
						case "cbmel": m_concbmel.UpdateControlData(nodeR);					break;
						case "cbmodification": m_concbmodification.UpdateControlData(nodeR);					break;
						case "cbroutine": m_concbroutine.UpdateControlData(nodeR);					break;
						case "cmbaction": m_concmbaction.UpdateControlData(nodeR);					break;
						case "cmbcategory": m_concmbcategory.UpdateControlData(nodeR);					break;
						case "cmbdtbasis": m_concmbdtbasis.UpdateControlData(nodeR);					break;
						case "cmbmaintitem": m_concmbmaintitem.UpdateControlData(nodeR);					break;
						case "cmbplnstatus": m_concmbplnstatus.UpdateControlData(nodeR);					break;
						// The id "cmbpriwc" is routed to priorityWorkCenterCombo and not to an
						// m_con-prefixed field. Keep both sides in step if either is renamed.
						case "cmbpriwc": priorityWorkCenterCombo.UpdateControlData(nodeR);					break;
						case "cmbprt": m_concmbprt.UpdateControlData(nodeR);					break;
						case "cmbremday": m_concmbremday.UpdateControlData(nodeR);					break;
						case "cmbvisitgrp": m_concmbvisitgrp.UpdateControlData(nodeR);					break;
						// The id "cmbwcno" is likewise routed to workCenterCombo.
						case "cmbwcno": workCenterCombo.UpdateControlData(nodeR);					break;
						case "hdndiscrepancynofilter": m_conhdndiscrepancynofilter.UpdateControlData(nodeR);					break;
						case "hdnhdnrt_stcontrol": m_conhdnhdnrt_stcontrol.UpdateControlData(nodeR);					break;
						case "hdningtype": m_conhdningtype.UpdateControlData(nodeR);					break;
						case "hiddatebasis": m_conhiddatebasis.UpdateControlData(nodeR);					break;
						case "hidfromdate": m_conhidfromdate.UpdateControlData(nodeR);					break;
						case "hidhbchngdet": m_conhidhbchngdet.UpdateControlData(nodeR);					break;
						case "hidmaintitem": m_conhidmaintitem.UpdateControlData(nodeR);					break;
						case "hidmaintitemvalue": m_conhidmaintitemvalue.UpdateControlData(nodeR);					break;
						case "hidpart": m_conhidpart.UpdateControlData(nodeR);					break;
						case "hidpartvalue": m_conhidpartvalue.UpdateControlData(nodeR);					break;
						case "hidplanningstatus": m_conhidplanningstatus.UpdateControlData(nodeR);					break;
						case "hidremuom": m_conhidremuom.UpdateControlData(nodeR);					break;
						case "hidremvalue": m_conhidremvalue.UpdateControlData(nodeR);					break;
						case "hidtodate": m_conhidtodate.UpdateControlData(nodeR);					break;
						case "itk_date_01": m_conitk_date_01.UpdateControlData(nodeR);					break;
						case "itk_date_02": m_conitk_date_02.UpdateControlData(nodeR);					break;
						case "itk_datetime_01": m_conitk_datetime_01.UpdateControlData(nodeR);					break;
						case "itk_datetime_02": m_conitk_datetime_02.UpdateControlData(nodeR);					break;
						case "itk_longtext_01": m_conitk_longtext_01.UpdateControlData(nodeR);					break;
						case "itk_numeric_01": m_conitk_numeric_01.UpdateControlData(nodeR);					break;
						case "itk_numeric_02": m_conitk_numeric_02.UpdateControlData(nodeR);					break;
						case "itk_numeric_03": m_conitk_numeric_03.UpdateControlData(nodeR);					break;
						case "itk_numeric_04": m_conitk_numeric_04.UpdateControlData(nodeR);					break;
						case "itk_select_link": m_conitk_select_link.UpdateControlData(nodeR);					break;
						case "itk_text_01": m_conitk_text_01.UpdateControlData(nodeR);					break;
						case "itk_text_02": m_conitk_text_02.UpdateControlData(nodeR);					break;
						case "itk_text_03": m_conitk_text_03.UpdateControlData(nodeR);					break;
						case "itk_text_04": m_conitk_text_04.UpdateControlData(nodeR);					break;
						case "itk_text_05": m_conitk_text_05.UpdateControlData(nodeR);					break;
						// The multiline grid "mltwudtls" gets its whole element here.
						// ExecuteService binds its columns by number.
						case "mltwudtls": workUnitDetailsMultiline.UpdateControlData(nodeR);					break;
						case "txtacmodel": m_contxtacmodel.UpdateControlData(nodeR);					break;
						case "txtacregno": m_contxtacregno.UpdateControlData(nodeR);					break;
						case "txtacregno3": m_contxtacregno3.UpdateControlData(nodeR);					break;
						case "txtcsou": m_contxtcsou.UpdateControlData(nodeR);					break;
						case "txtctxt_component": m_contxtctxt_component.UpdateControlData(nodeR);					break;
						case "txtcustorder": m_contxtcustorder.UpdateControlData(nodeR);					break;
						case "txtdtformat": m_contxtdtformat.UpdateControlData(nodeR);					break;
						case "txtdtformatint": m_contxtdtformatint.UpdateControlData(nodeR);					break;
						case "txtexecdt": m_contxtexecdt.UpdateControlData(nodeR);					break;
						case "txtexectime": m_contxtexectime.UpdateControlData(nodeR);					break;
						case "txtfrmdate": m_contxtfrmdate.UpdateControlData(nodeR);					break;
						case "txtguidhide": m_contxtguidhide.UpdateControlData(nodeR);					break;
						case "txtguidhidelnk": m_contxtguidhidelnk.UpdateControlData(nodeR);					break;
						case "txthideacseqno": m_contxthideacseqno.UpdateControlData(nodeR);					break;
						case "txthidecaptionplansummarydtls": m_contxthidecaptionplansummarydtls.UpdateControlData(nodeR);					break;
						case "txthidecaptionplngdtls": m_contxthidecaptionplngdtls.UpdateControlData(nodeR);					break;
						case "txthidecaptionsrchcriteria": m_contxthidecaptionsrchcriteria.UpdateControlData(nodeR);					break;
						case "txthidecaptionwudtls": m_contxthidecaptionwudtls.UpdateControlData(nodeR);					break;
						case "txthidemodeflag": m_contxthidemodeflag.UpdateControlData(nodeR);					break;
						case "txthidemodeflag1": m_contxthidemodeflag1.UpdateControlData(nodeR);					break;
						case "txthidesumguid": m_contxthidesumguid.UpdateControlData(nodeR);					break;
						case "txthidworkunitno": m_contxthidworkunitno.UpdateControlData(nodeR);					break;
						case "txtmaintitem": m_contxtmaintitem.UpdateControlData(nodeR);					break;
						case "txtoucodehide": m_contxtoucodehide.UpdateControlData(nodeR);					break;
						case "txtprt": m_contxtprt.UpdateControlData(nodeR);					break;
						case "txtreftimezone": m_contxtreftimezone.UpdateControlData(nodeR);					break;
						case "txtremday": m_contxtremday.UpdateControlData(nodeR);					break;
						case "txttimeformat": m_contxttimeformat.UpdateControlData(nodeR);					break;
						case "txttimeformatint": m_contxttimeformatint.UpdateControlData(nodeR);					break;
						case "txttimestamp": m_contxttimestamp.UpdateControlData(nodeR);					break;
						case "txttlno": m_contxttlno.UpdateControlData(nodeR);					break;
						case "txttodate": m_contxttodate.UpdateControlData(nodeR);					break;
						case "txtvpno": m_contxtvpno.UpdateControlData(nodeR);					break;
						case "txtworktitle": m_contxtworktitle.UpdateControlData(nodeR);					break;
						// This id is handled by the plfrt_glv_ctrlpublish field, which has no
						// m_con prefix.
						case "plfrt_glv_ctrlpublish": plfrt_glv_ctrlpublish.UpdateControlData(nodeR);					break;

                        // An unknown control id ends the update with "Invalid ControlID". Adding a
                        // control to the page therefore needs a case here.
                        default: throw new Exception("Invalid ControlID");
                    }
                }
                    
                    
        // Reached only after the tab and every control element have been handled without error.
        if (bActEx) objActEx.UpdateScreenData_End(ref sTabName, ref nodeScreenInfo, ref htContextItems);
        
    }
    catch (Exception exp)
    {
        // The error hook receives the exception by ref, along with the possibly modified tab name
        // and node.
        if (bActEx) objActEx.UpdateScreenData_ErrHdlr(ref sTabName, ref nodeScreenInfo, ref htContextItems, ref exp);
        // Builds a diagnostic text that includes the entire incoming XML, so the message shows
        // exactly which payload failed.
        object[] objListSet = { "amplanmntacplanmn : UpdateScreenData(sTabName = \"", sTabName, "\", nodeScreenInfo =\"", nodeScreenInfo.OuterXml ,"\")" };
        FillMessageObject(string.Concat(objListSet), "ILBO0010", exp.Message); 
        // Wrapping keeps the original message and keeps the original exception as InnerException,
        // with its stack trace, for callers.
        throw new Exception(exp.Message, exp); 
    }
}

/// <summary>
/// First preparation step. It resets the control state and pulls data down through the session's
/// data broker. It returns true whenever no exception escapes.
/// </summary>
public bool PreProcess1()
{
    try
    {
     // Clears the control state left by earlier requests before any service runs. ExecuteService
     // later adds to the same ctrlState.
     if (ctrlState != null) ctrlState.Clear();

     if (bActEx) objActEx.PreProcess1_Start(ref htContextItems);
     
                IDataBroker objDataBroker; 
				// The session must hold an ISessionManager under "SessionManager". Without one,
				// the cast yields null and the next call throws into the catch block.
				ISessionManager sessMgrRt = (ISessionManager)HttpContext.Current.Session["SessionManager"];
				objDataBroker = sessMgrRt.GetDataBroker();
				// Moves data DOWN for this component and screen. An exception here is reported and
				// thrown again.
				objDataBroker.Transfer(TransferDirection.DOWN, "amplanmntacplan", "amplanmntacplanmn");
    
          
        // The same transfer is repeated, but any exception from this second call is discarded. A
        // failure at this point neither stops the method nor changes its result.
        try {
              objDataBroker.Transfer(TransferDirection.DOWN, "amplanmntacplan", "amplanmntacplanmn");
        }
        catch(Exception) {  
        }
     
     if (bActEx) objActEx.PreProcess1_End(ref htContextItems);
     // The End hook runs before the return, so it sees the context after both transfers.
     return true;
    }
    catch (Exception exp)
    {
        if (bActEx) objActEx.PreProcess1_ErrHdlr(ref htContextItems, ref exp);
        FillMessageObject("amplanmntacplanmn : PreProcess1()", "ILBO0011", exp.Message); 
        throw new Exception(exp.Message, exp); 
    }
}
      
/// <summary>
/// Second preparation step. It runs the init service "ampl_planmain_ser_ini" and then pulls data
/// down. It returns the service result.
/// </summary>
public bool PreProcess2()
{
    bool bPreProcess2 = false;
    try
    {
     if (bActEx) objActEx.PreProcess2_Start(ref htContextItems);
     
                IDataBroker objDataBroker; 
				ISessionManager sessMgrRt = (ISessionManager)HttpContext.Current.Session["SessionManager"];
				objDataBroker = sessMgrRt.GetDataBroker();
                // ExecuteService returns false if the service reports failure, and throws on
                // errors. Only an exception skips the transfer that follows.
                bPreProcess2 = ExecuteService("ampl_planmain_ser_ini");
	if (bActEx) objActEx.PreProcess2_After_ExecuteService(ref htContextItems); 
				// The transfer happens whether the service succeeded or not. The caller learns the
				// outcome only from the returned flag.
				objDataBroker.Transfer(TransferDirection.DOWN, "amplanmntacplan", "amplanmntacplanmn");
    
     
     if (bActEx) objActEx.PreProcess2_End(ref htContextItems);
     // A false result reaches the caller, but the End hook has already run either way.
     return bPreProcess2;      
    }
    catch (Exception exp)
    {
        if (bActEx) objActEx.PreProcess2_ErrHdlr(ref htContextItems, ref exp);
        FillMessageObject("amplanmntacplanmn : PreProcess2()", "ILBO0012", exp.Message); 
        throw new Exception(exp.Message, exp); 
    }
}
        
/// <summary>
/// Third preparation step. It runs the fetch service "ampl_planmain_fet_ser", which fills the
/// header fields and the work-unit grid. No data-broker transfer happens in this method.
/// </summary>
public bool PreProcess3()
{
    bool bPreProcess3 = false;
    try
    {
     if (bActEx) objActEx.PreProcess3_Start(ref htContextItems);
     
		// The After hook runs only when ExecuteService returns normally, whether the result is
		// true or false.
		bPreProcess3 = ExecuteService("ampl_planmain_fet_ser");
	if (bActEx) objActEx.PreProcess3_After_ExecuteService(ref htContextItems);    
     
     // Returns the service outcome directly. No End hook is called on this path.
     return bPreProcess3;      
    }
    catch (Exception exp)
    {
        if (bActEx) objActEx.PreProcess3_ErrHdlr(ref htContextItems, ref exp);
        FillMessageObject("amplanmntacplanmn : PreProcess3()", "ILBO0013", exp.Message); 
        throw new Exception(exp.Message, exp); 
    }
}

        
/// <summary>
/// Reads a context item. Three names are read from hidden controls that hold the parent component,
/// parent OU and launching OU. Every other name is read from htContextItems.
/// </summary>
public object GetContextValue(string sContextName)
{  
    
    try
    { 
        if (bActEx) objActEx.GetContextValue_Start(ref sContextName, ref htContextItems);
        
        // Any name other than the three reserved ones is looked up in the shared table. A name
        // that was never set returns whatever the table gives for a missing key.
        if( (sContextName != "ICT_PARENTOU") && (sContextName != "ICT_PARENTCOMPONENT") && (sContextName != "ICT_LAUNCHINGOU") )
        return (htContextItems[sContextName]);
        // The reserved names are answered from their controls, so the table never holds them. Each
        // call returns the control's current value.
        if(sContextName == "ICT_PARENTCOMPONENT")
            return m_conrvwrt_cctxt_component.GetControlValue("rvwrt_cctxt_component");
        if(sContextName == "ICT_PARENTOU")
            return m_conrvwrt_cctxt_ou.GetControlValue("rvwrt_cctxt_ou");
        if(sContextName == "ICT_LAUNCHINGOU")
            return m_conrvwrt_lctxt_ou.GetControlValue("rvwrt_lctxt_ou");
        
        return null;  
   
    }
    catch (Exception exp)
    {
        if (bActEx) objActEx.GetContextValue_ErrHdlr(ref sContextName, ref htContextItems, ref exp);
        FillMessageObject("amplanmntacplanmn : GetContextValue(sContextName = \"" + sContextName + "\")", "ILBO0014", exp.Message); 
        throw new Exception(exp.Message, exp); 
    }
}
 
/// <summary>
/// Writes a context item. The three reserved names go into their hidden controls; every other name
/// goes into htContextItems. UpdateScreenData and other callers rely on this routing.
/// </summary>
public void SetContextValue(string sContextName, object sContextValue)
{  

    try
    {
        if (bActEx) objActEx.SetContextValue_Start(ref sContextName, ref sContextValue, ref htContextItems);
        // Ordinary names are stored or overwritten in the table. Writing an existing name replaces
        // its value.
        if( (sContextName != "ICT_PARENTOU") && (sContextName != "ICT_PARENTCOMPONENT") && (sContextName != "ICT_LAUNCHINGOU") )
        htContextItems[sContextName] = sContextValue;

        // Reserved names are cast to string, so a non-string value throws InvalidCastException and
        // is reported below. A null value passes the cast.
        if(sContextName == "ICT_PARENTCOMPONENT")
            m_conrvwrt_cctxt_component.SetControlValue("rvwrt_cctxt_component", (string)sContextValue);
        if(sContextName == "ICT_PARENTOU")
            m_conrvwrt_cctxt_ou.SetControlValue("rvwrt_cctxt_ou", (string)sContextValue);
        if(sContextName == "ICT_LAUNCHINGOU")
            m_conrvwrt_lctxt_ou.SetControlValue("rvwrt_lctxt_ou", (string)sContextValue);

        // Reached only after the value has been stored, so the hook sees the updated table or
        // control.
        if (bActEx) objActEx.SetContextValue_End(ref sContextName, ref sContextValue, ref htContextItems);
   
    }
    catch (Exception exp)
    {
        if (bActEx) objActEx.SetContextValue_ErrHdlr(ref sContextName, ref sContextValue, ref htContextItems, ref exp);
        // The value is joined into the message by string concatenation, so a null value shows as
        // empty text.
        FillMessageObject("amplanmntacplanmn : SetContextValue(sContextName = \"" + sContextName + "\", " + "sContextValue = " + sContextValue + ")", "ILBO0015", exp.Message); 
        throw new Exception(exp.Message, exp); 
    }
}

/// <summary>
/// Runs one of the two services this screen knows. It takes a service executor from the session,
/// sets the execution context, binds each service field to a control or a grid column, executes,
/// and on success hands the output to ctrlState. Any other name throws "Invalid Service", which is
/// reported as ILBO0019.
/// </summary>
public bool ExecuteService(string sServiceName)
{
    IServiceExecutor objServiceExecutor;
    string XmlOutput = null;
    bool blnSuccess = true;
    try
    {
        if (bActEx) objActEx.ExecuteService_Start(ref sServiceName);
        // A missing session manager makes the next call throw, and that is reported through the
        // catch block.
        ISessionManager sessMgrRt = (ISessionManager)HttpContext.Current.Session["SessionManager"];
        objServiceExecutor = sessMgrRt.GetServiceExecutor();

        // The name is lowered before comparing, so "AMPL_PLANMAIN_SER_INI" selects this branch
        // too. A null name makes ToLower throw into the catch block.
        if (sServiceName.ToLower() == "ampl_planmain_ser_ini")
        {
            // Sets the component "basamplan", the service, and the activity and screen names. This
            // must come before the segment and data-source calls.
            objServiceExecutor.SetExecutionContext("basamplan", "ampl_planmain_ser_ini", "amplanmntacplan", "amplanmntacplanmn");
            // Each combo has its own segment named "<field>_cbseg". The data source that follows
            // binds the service field to the combo with the same control id, sent to the back end.
            objServiceExecutor.SetSegmentContext("actionpp_cbseg", "1", true, FlowAttribute.SendToBackend, true);
            objServiceExecutor.SetServiceDataSource("actionpp", FlowAttribute.SendToBackend, "amplanmntacplanmn", "cmbaction", "cmbaction", string.Empty);
            objServiceExecutor.SetSegmentContext("category2_cbseg", "1", true, FlowAttribute.SendToBackend, true);
            objServiceExecutor.SetServiceDataSource("category2", FlowAttribute.SendToBackend, "amplanmntacplanmn", "cmbcategory", "cmbcategory", string.Empty);
            objServiceExecutor.SetSegmentContext("mainsrdatebasis_cbseg", "1", true, FlowAttribute.SendToBackend, true);
            objServiceExecutor.SetServiceDataSource("mainsrdatebasis", FlowAttribute.SendToBackend, "amplanmntacplanmn", "cmbdtbasis", "cmbdtbasis", string.Empty);
            objServiceExecutor.SetSegmentContext("mainsrmaintitem_cbseg", "1", true, FlowAttribute.SendToBackend, true);
            objServiceExecutor.SetServiceDataSource("mainsrmaintitem", FlowAttribute.SendToBackend, "amplanmntacplanmn", "cmbmaintitem", "cmbmaintitem", string.Empty);
            objServiceExecutor.SetSegmentContext("partno_cbseg", "1", true, FlowAttribute.SendToBackend, true);
            objServiceExecutor.SetServiceDataSource("partno", FlowAttribute.SendToBackend, "amplanmntacplanmn", "cmbprt", "cmbprt", string.Empty);
            objServiceExecutor.SetSegmentContext("planningstatus_cbseg", "1", true, FlowAttribute.SendToBackend, true);
            objServiceExecutor.SetServiceDataSource("planningstatus", FlowAttribute.SendToBackend, "amplanmntacplanmn", "cmbplnstatus", "cmbplnstatus", string.Empty);
            objServiceExecutor.SetSegmentContext("primarywccode_cbseg", "1", true, FlowAttribute.SendToBackend, true);
            objServiceExecutor.SetServiceDataSource("primarywccode", FlowAttribute.SendToBackend, "amplanmntacplanmn", "cmbpriwc", "cmbpriwc", string.Empty);
            objServiceExecutor.SetSegmentContext("remdaysfhfc_cbseg", "1", true, FlowAttribute.SendToBackend, true);
            objServiceExecutor.SetServiceDataSource("remdaysfhfc", FlowAttribute.SendToBackend, "amplanmntacplanmn", "cmbremday", "cmbremday", string.Empty);
            objServiceExecutor.SetSegmentContext("visitgroup_cbseg", "1", true, FlowAttribute.SendToBackend, true);
            objServiceExecutor.SetServiceDataSource("visitgroup", FlowAttribute.SendToBackend, "amplanmntacplanmn", "cmbvisitgrp", "cmbvisitgrp", string.Empty);
            objServiceExecutor.SetSegmentContext("wccode_cbseg", "1", true, FlowAttribute.SendToBackend, true);
            objServiceExecutor.SetServiceDataSource("wccode", FlowAttribute.SendToBackend, "amplanmntacplanmn", "cmbwcno", "cmbwcno", string.Empty);
            objServiceExecutor.SetSegmentContext("wccodemlt_cbseg", "1", true, FlowAttribute.SendToBackend, true);
            // The grid column 8 ("wccodemlt") gets its own combo segment. The fetch service reads
            // the same column under the same field name.
            objServiceExecutor.SetServiceDataSource("wccodemlt", FlowAttribute.SendToBackend, "amplanmntacplanmn", "mltwudtls", "8", string.Empty);
            // The result is false when the service reports failure. Exceptions from the executor
            // go to the catch block.
            blnSuccess = objServiceExecutor.ExecuteService();
            // The output is read whether or not the call succeeded, but it is used only on
            // success.
            XmlOutput = objServiceExecutor.GetLastOutMTD();
            // On success, the output is passed to the control state along with the current value
            // of the hidden state control "hdnhdnrt_stcontrol". On failure, the state is left
            // unchanged.
            if (blnSuccess == true)
                ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanmn", XmlOutput, sServiceName, "tskstdscreeninit", m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
            // The End hook runs on both the success and the failure return.
            if (bActEx) objActEx.ExecuteService_End(ref sServiceName);
            return blnSuccess;
        }
        else if (sServiceName.ToLower() == "ampl_planmain_fet_ser")
        {
            objServiceExecutor.SetExecutionContext("basamplan", "ampl_planmain_fet_ser", "amplanmntacplan", "amplanmntacplanmn");
            // The "le__hdrseg" segment groups the generic itk_* fields. Each is bound to the
            // control of the same name.
            objServiceExecutor.SetSegmentContext("le__hdrseg", "3", false, FlowAttribute.Required, false);
            objServiceExecutor.SetServiceDataSource("itk_date_01", FlowAttribute.Required, "amplanmntacplanmn", "itk_date_01", "itk_date_01", string.Empty);
            objServiceExecutor.SetServiceDataSource("itk_date_02", FlowAttribute.Required, "amplanmntacplanmn", "itk_date_02", "itk_date_02", string.Empty);
            objServiceExecutor.SetServiceDataSource("itk_datetime_01", FlowAttribute.Required, "amplanmntacplanmn", "itk_datetime_01", "itk_datetime_01", string.Empty);
            objServiceExecutor.SetServiceDataSource("itk_datetime_02", FlowAttribute.Required, "amplanmntacplanmn", "itk_datetime_02", "itk_datetime_02", string.Empty);
            objServiceExecutor.SetServiceDataSource("itk_longtext_01", FlowAttribute.Required, "amplanmntacplanmn", "itk_longtext_01", "itk_longtext_01", string.Empty);
            // The four numeric itk fields carry a last argument ("ITKPR_1" to "ITKPR_4"), where
            // the other fields pass an empty string.
            objServiceExecutor.SetServiceDataSource("itk_numeric_01", FlowAttribute.Required, "amplanmntacplanmn", "itk_numeric_01", "itk_numeric_01", "ITKPR_1");
            objServiceExecutor.SetServiceDataSource("itk_numeric_02", FlowAttribute.Required, "amplanmntacplanmn", "itk_numeric_02", "itk_numeric_02", "ITKPR_2");
            objServiceExecutor.SetServiceDataSource("itk_numeric_03", FlowAttribute.Required, "amplanmntacplanmn", "itk_numeric_03", "itk_numeric_03", "ITKPR_3");
            objServiceExecutor.SetServiceDataSource("itk_numeric_04", FlowAttribute.Required, "amplanmntacplanmn", "itk_numeric_04", "itk_numeric_04", "ITKPR_4");
            objServiceExecutor.SetServiceDataSource("itk_text_01", FlowAttribute.Required, "amplanmntacplanmn", "itk_text_01", "itk_text_01", string.Empty);
            objServiceExecutor.SetServiceDataSource("itk_text_02", FlowAttribute.Required, "amplanmntacplanmn", "itk_text_02", "itk_text_02", string.Empty);
            objServiceExecutor.SetServiceDataSource("itk_text_03", FlowAttribute.Required, "amplanmntacplanmn", "itk_text_03", "itk_text_03", string.Empty);
            objServiceExecutor.SetServiceDataSource("itk_text_04", FlowAttribute.Required, "amplanmntacplanmn", "itk_text_04", "itk_text_04", string.Empty);
            objServiceExecutor.SetServiceDataSource("itk_text_05", FlowAttribute.Required, "amplanmntacplanmn", "itk_text_05", "itk_text_05", string.Empty);
            // The state segment carries "hdnhdnrt_stcontrol", the same control whose value is
            // passed to ProcessState after execution.
            objServiceExecutor.SetSegmentContext("jallanix_state_segment", "1", false, FlowAttribute.Required, false);
            objServiceExecutor.SetServiceDataSource("hdnrt_stcontrol", FlowAttribute.Required, "amplanmntacplanmn", "hdnhdnrt_stcontrol", "hdnhdnrt_stcontrol", string.Empty);
            // The "sseg" segment groups the single-value fields. Service field names often differ
            // from control ids; for example, "aircraftregno" reads from "txtacregno".
            objServiceExecutor.SetSegmentContext("sseg", "2", false, FlowAttribute.Required, false);
            objServiceExecutor.SetServiceDataSource("acseqno", FlowAttribute.Required, "amplanmntacplanmn", "txthideacseqno", "txthideacseqno", string.Empty);
            objServiceExecutor.SetServiceDataSource("actionpp", FlowAttribute.Required, "amplanmntacplanmn", "cmbaction", "cmbaction", string.Empty);
            objServiceExecutor.SetServiceDataSource("aircraftcondition", FlowAttribute.Required, "amplanmntacplanmn", "txtacregno3", "txtacregno3", string.Empty);
            objServiceExecutor.SetServiceDataSource("aircraftregno", FlowAttribute.Required, "amplanmntacplanmn", "txtacregno", "txtacregno", string.Empty);
            objServiceExecutor.SetServiceDataSource("allall", FlowAttribute.Required, "amplanmntacplanmn", "cball", "cball", string.Empty);
            objServiceExecutor.SetServiceDataSource("category2", FlowAttribute.Required, "amplanmntacplanmn", "cmbcategory", "cmbcategory", string.Empty);
            objServiceExecutor.SetServiceDataSource("ccplandetails", FlowAttribute.Required, "amplanmntacplanmn", "txthidecaptionplansummarydtls", "txthidecaptionplansummarydtls", string.Empty);
            objServiceExecutor.SetServiceDataSource("checkpackageno", FlowAttribute.Required, "amplanmntacplanmn", "txtvpno", "txtvpno", string.Empty);
            objServiceExecutor.SetServiceDataSource("cmbflag", FlowAttribute.Required, "amplanmntacplanmn", "txthidemodeflag1", "txthidemodeflag1", string.Empty);
            objServiceExecutor.SetServiceDataSource("comprem", FlowAttribute.Required, "amplanmntacplanmn", "cbcomprem", "cbcomprem", string.Empty);
            // "csou" reads from "rvwrt_lctxt_ou", the control that SetContextValue writes for
            // ICT_LAUNCHINGOU. Setting that context item therefore changes what this service
            // receives.
            objServiceExecutor.SetServiceDataSource("csou", FlowAttribute.Required, "amplanmntacplanmn", "rvwrt_lctxt_ou", "rvwrt_lctxt_ou", string.Empty);
            objServiceExecutor.SetServiceDataSource("csouinstance", FlowAttribute.Required, "amplanmntacplanmn", "txtcsou", "txtcsou", string.Empty);
            objServiceExecutor.SetServiceDataSource("ctxtcomponent", FlowAttribute.Required, "amplanmntacplanmn", "txtctxt_component", "txtctxt_component", string.Empty);
            objServiceExecutor.SetServiceDataSource("cusorderno", FlowAttribute.Required, "amplanmntacplanmn", "txtcustorder", "txtcustorder", string.Empty);
            objServiceExecutor.SetServiceDataSource("datebasis", FlowAttribute.Required, "amplanmntacplanmn", "hiddatebasis", "hiddatebasis", string.Empty);
            objServiceExecutor.SetServiceDataSource("defmaintitem", FlowAttribute.Required, "amplanmntacplanmn", "cbdefmaintitems", "cbdefmaintitems", string.Empty);
            objServiceExecutor.SetServiceDataSource("discrepancynofilter", FlowAttribute.Required, "amplanmntacplanmn", "hdndiscrepancynofilter", "hdndiscrepancynofilter", string.Empty);
            objServiceExecutor.SetServiceDataSource("dtformat", FlowAttribute.Required, "amplanmntacplanmn", "txtdtformat", "txtdtformat", string.Empty);
            objServiceExecutor.SetServiceDataSource("dtformatint", FlowAttribute.Required, "amplanmntacplanmn", "txtdtformatint", "txtdtformatint", string.Empty);
            objServiceExecutor.SetServiceDataSource("execdatetime1", FlowAttribute.Required, "amplanmntacplanmn", "txtexecdt", "txtexecdt", string.Empty);
            objServiceExecutor.SetServiceDataSource("flag1", FlowAttribute.Required, "amplanmntacplanmn", "txthidemodeflag", "txthidemodeflag", string.Empty);
            objServiceExecutor.SetServiceDataSource("frmtodate", FlowAttribute.Required, "amplanmntacplanmn", "txtfrmdate", "txtfrmdate", string.Empty);
            objServiceExecutor.SetServiceDataSource("fromdate", FlowAttribute.Required, "amplanmntacplanmn", "hidfromdate", "hidfromdate", string.Empty);
            objServiceExecutor.SetServiceDataSource("guid", FlowAttribute.Required, "amplanmntacplanmn", "txtguidhide", "txtguidhide", string.Empty);
            objServiceExecutor.SetServiceDataSource("guid1", FlowAttribute.Required, "amplanmntacplanmn", "txthidesumguid", "txthidesumguid", string.Empty);
            objServiceExecutor.SetServiceDataSource("guid6", FlowAttribute.Required, "amplanmntacplanmn", "txtguidhidelnk", "txtguidhidelnk", string.Empty);
            objServiceExecutor.SetServiceDataSource("ingtype", FlowAttribute.Required, "amplanmntacplanmn", "hdningtype", "hdningtype", string.Empty);
            objServiceExecutor.SetServiceDataSource("itemno", FlowAttribute.Required, "amplanmntacplanmn", "txtprt", "txtprt", string.Empty);
            objServiceExecutor.SetServiceDataSource("jlcajlog", FlowAttribute.Required, "amplanmntacplanmn", "cbjl", "cbjl", string.Empty);
            objServiceExecutor.SetServiceDataSource("mainobjdet", FlowAttribute.Required, "amplanmntacplanmn", "txtmaintitem", "txtmaintitem", string.Empty);
            objServiceExecutor.SetServiceDataSource("mainsrdatebasis", FlowAttribute.Required, "amplanmntacplanmn", "cmbdtbasis", "cmbdtbasis", string.Empty);
            objServiceExecutor.SetServiceDataSource("mainsrmaintitem", FlowAttribute.Required, "amplanmntacplanmn", "cmbmaintitem", "cmbmaintitem", string.Empty);
            objServiceExecutor.SetServiceDataSource("mainsrtodate", FlowAttribute.Required, "amplanmntacplanmn", "txttodate", "txttodate", string.Empty);
            objServiceExecutor.SetServiceDataSource("maintitem", FlowAttribute.Required, "amplanmntacplanmn", "hidmaintitem", "hidmaintitem", string.Empty);
            objServiceExecutor.SetServiceDataSource("maintitemvalue", FlowAttribute.Required, "amplanmntacplanmn", "hidmaintitemvalue", "hidmaintitemvalue", string.Empty);
            objServiceExecutor.SetServiceDataSource("mel", FlowAttribute.Required, "amplanmntacplanmn", "cbmel", "cbmel", string.Empty);
            objServiceExecutor.SetServiceDataSource("modelhide", FlowAttribute.Required, "amplanmntacplanmn", "txtacmodel", "txtacmodel", string.Empty);
            objServiceExecutor.SetServiceDataSource("modify", FlowAttribute.Required, "amplanmntacplanmn", "cbmodification", "cbmodification", string.Empty);
            objServiceExecutor.SetServiceDataSource("oucodehide", FlowAttribute.Required, "amplanmntacplanmn", "txtoucodehide", "txtoucodehide", string.Empty);
            objServiceExecutor.SetServiceDataSource("part", FlowAttribute.Required, "amplanmntacplanmn", "hidpart", "hidpart", string.Empty);
            objServiceExecutor.SetServiceDataSource("partno", FlowAttribute.Required, "amplanmntacplanmn", "cmbprt", "cmbprt", string.Empty);
            objServiceExecutor.SetServiceDataSource("partvalue", FlowAttribute.Required, "amplanmntacplanmn", "hidpartvalue", "hidpartvalue", string.Empty);
            objServiceExecutor.SetServiceDataSource("planningstatus", FlowAttribute.Required, "amplanmntacplanmn", "cmbplnstatus", "cmbplnstatus", string.Empty);
            objServiceExecutor.SetServiceDataSource("planstatus", FlowAttribute.Required, "amplanmntacplanmn", "hidplanningstatus", "hidplanningstatus", string.Empty);
            objServiceExecutor.SetServiceDataSource("plnginfdet", FlowAttribute.Required, "amplanmntacplanmn", "txthidecaptionplngdtls", "txthidecaptionplngdtls", string.Empty);
            objServiceExecutor.SetServiceDataSource("primarywccode", FlowAttribute.Required, "amplanmntacplanmn", "cmbpriwc", "cmbpriwc", string.Empty);
            objServiceExecutor.SetServiceDataSource("referencetimezone", FlowAttribute.Required, "amplanmntacplanmn", "txtreftimezone", "txtreftimezone", string.Empty);
            // The remaining-days text field passes "NUMERICPAR" as its last argument, unlike the
            // other single-value fields here.
            objServiceExecutor.SetServiceDataSource("remdaysfcfhle", FlowAttribute.Required, "amplanmntacplanmn", "txtremday", "txtremday", "NUMERICPAR");
            objServiceExecutor.SetServiceDataSource("remdaysfhfc", FlowAttribute.Required, "amplanmntacplanmn", "cmbremday", "cmbremday", string.Empty);
            objServiceExecutor.SetServiceDataSource("remuom", FlowAttribute.Required, "amplanmntacplanmn", "hidremuom", "hidremuom", string.Empty);
            objServiceExecutor.SetServiceDataSource("remval", FlowAttribute.Required, "amplanmntacplanmn", "hidremvalue", "hidremvalue", string.Empty);
            objServiceExecutor.SetServiceDataSource("rtnmntitem", FlowAttribute.Required, "amplanmntacplanmn", "cbroutine", "cbroutine", string.Empty);
            objServiceExecutor.SetServiceDataSource("srchcriteria", FlowAttribute.Required, "amplanmntacplanmn", "txthidecaptionsrchcriteria", "txthidecaptionsrchcriteria", string.Empty);
            objServiceExecutor.SetServiceDataSource("technicallogno", FlowAttribute.Required, "amplanmntacplanmn", "txttlno", "txttlno", string.Empty);
            objServiceExecutor.SetServiceDataSource("timeformat", FlowAttribute.Required, "amplanmntacplanmn", "txttimeformat", "txttimeformat", string.Empty);
            objServiceExecutor.SetServiceDataSource("timeformatint", FlowAttribute.Required, "amplanmntacplanmn", "txttimeformatint", "txttimeformatint", string.Empty);
            objServiceExecutor.SetServiceDataSource("timestamp", FlowAttribute.Required, "amplanmntacplanmn", "txttimestamp", "txttimestamp", string.Empty);
            objServiceExecutor.SetServiceDataSource("todate", FlowAttribute.Required, "amplanmntacplanmn", "hidtodate", "hidtodate", string.Empty);
            objServiceExecutor.SetServiceDataSource("txt2000", FlowAttribute.Required, "amplanmntacplanmn", "hidhbchngdet", "hidhbchngdet", string.Empty);
            objServiceExecutor.SetServiceDataSource("txt8000", FlowAttribute.Required, "amplanmntacplanmn", "txthidecaptionwudtls", "txthidecaptionwudtls", string.Empty);
            objServiceExecutor.SetServiceDataSource("updatetime", FlowAttribute.Required, "amplanmntacplanmn", "txtexectime", "txtexectime", string.Empty);
            objServiceExecutor.SetServiceDataSource("visitgroup", FlowAttribute.Required, "amplanmntacplanmn", "cmbvisitgrp", "cmbvisitgrp", string.Empty);
            objServiceExecutor.SetServiceDataSource("wccode", FlowAttribute.Required, "amplanmntacplanmn", "cmbwcno", "cmbwcno", string.Empty);
            objServiceExecutor.SetServiceDataSource("worktitle", FlowAttribute.Required, "amplanmntacplanmn", "txtworktitle", "txtworktitle", string.Empty);
            // The "mseg" segment binds the work-unit grid with FlowAttribute.None. Its fields are
            // grid columns rather than single values.
            objServiceExecutor.SetSegmentContext("mseg", "2", true, FlowAttribute.None, false);
            // Columns are given by their number as a string. The numbers run from 1 to 18 and then
            // from 21 to 58; 19 and 20 are not bound.
            objServiceExecutor.SetServiceDataSource("workunitcodemlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "1", string.Empty);
            objServiceExecutor.SetServiceDataSource("workunitdescmlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "2", string.Empty);
            objServiceExecutor.SetServiceDataSource("discmrnomlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "3", string.Empty);
            objServiceExecutor.SetServiceDataSource("schdatemlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "4", string.Empty);
            objServiceExecutor.SetServiceDataSource("planstartdatemlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "5", string.Empty);
            objServiceExecutor.SetServiceDataSource("planenddatemlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "6", string.Empty);
            objServiceExecutor.SetServiceDataSource("estmanhrsmlt1", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "7", string.Empty);
            objServiceExecutor.SetServiceDataSource("wccodemlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "8", string.Empty);
            objServiceExecutor.SetServiceDataSource("jobtypemlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "9", string.Empty);
            objServiceExecutor.SetServiceDataSource("exedocnomlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "10", string.Empty);
            objServiceExecutor.SetServiceDataSource("remaindays", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "11", string.Empty);
            objServiceExecutor.SetServiceDataSource("remainfhmlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "12", string.Empty);
            objServiceExecutor.SetServiceDataSource("remainfcmlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "13", string.Empty);
            objServiceExecutor.SetServiceDataSource("timesincenew", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "14", string.Empty);
            objServiceExecutor.SetServiceDataSource("cyclessincenew", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "15", string.Empty);
            objServiceExecutor.SetServiceDataSource("referencetypemlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "16", string.Empty);
            objServiceExecutor.SetServiceDataSource("refdocnomult", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "17", string.Empty);
            objServiceExecutor.SetServiceDataSource("planningcomments", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "18", string.Empty);
            objServiceExecutor.SetServiceDataSource("plansttime", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "21", string.Empty);
            objServiceExecutor.SetServiceDataSource("planendtime", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "22", string.Empty);
            objServiceExecutor.SetServiceDataSource("rownumber", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "23", string.Empty);
            objServiceExecutor.SetServiceDataSource("firstgpseqno", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "24", string.Empty);
            objServiceExecutor.SetServiceDataSource("sndgpseqno", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "25", string.Empty);
            objServiceExecutor.SetServiceDataSource("thdgpseqno", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "26", string.Empty);
            objServiceExecutor.SetServiceDataSource("firgrp", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "27", string.Empty);
            objServiceExecutor.SetServiceDataSource("secgrp", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "28", string.Empty);
            objServiceExecutor.SetServiceDataSource("thigrp", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "29", string.Empty);
            objServiceExecutor.SetServiceDataSource("barcolor", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "30", string.Empty);
            objServiceExecutor.SetServiceDataSource("barszcd", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "31", string.Empty);
            objServiceExecutor.SetServiceDataSource("tooltip", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "32", string.Empty);
            objServiceExecutor.SetServiceDataSource("constcd", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "33", string.Empty);
            objServiceExecutor.SetServiceDataSource("wuduedate", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "34", string.Empty);
            objServiceExecutor.SetServiceDataSource("wuflg", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "35", string.Empty);
            objServiceExecutor.SetServiceDataSource("odflg", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "36", string.Empty);
            objServiceExecutor.SetServiceDataSource("modifyflag", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "37", string.Empty);
            objServiceExecutor.SetServiceDataSource("modifyflag1", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "38", string.Empty);
            objServiceExecutor.SetServiceDataSource("expandflag", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "39", string.Empty);
            objServiceExecutor.SetServiceDataSource("genflag1", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "40", string.Empty);
            objServiceExecutor.SetServiceDataSource("genflag2", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "41", string.Empty);
            objServiceExecutor.SetServiceDataSource("genflag3", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "42", string.Empty);
            objServiceExecutor.SetServiceDataSource("genflag4", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "43", string.Empty);
            objServiceExecutor.SetServiceDataSource("genflag5", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "44", string.Empty);
            objServiceExecutor.SetServiceDataSource("estelapsedtimemlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "45", string.Empty);
            objServiceExecutor.SetServiceDataSource("partnomlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "46", string.Empty);
            objServiceExecutor.SetServiceDataSource("serialnomlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "47", string.Empty);
            objServiceExecutor.SetServiceDataSource("componentidmlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "48", string.Empty);
            objServiceExecutor.SetServiceDataSource("timeuommlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "49", string.Empty);
            objServiceExecutor.SetServiceDataSource("assigneddocno", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "50", string.Empty);
            // The field "mltwudtls51_000" maps to column 51. Its name follows the control id
            // rather than a descriptive term.
            objServiceExecutor.SetServiceDataSource("mltwudtls51_000", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "51", string.Empty);
            objServiceExecutor.SetServiceDataSource("alertdate", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "52", string.Empty);
            objServiceExecutor.SetServiceDataSource("suggesteddate", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "53", string.Empty);
            objServiceExecutor.SetServiceDataSource("yield1mlt", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "54", string.Empty);
            objServiceExecutor.SetServiceDataSource("fourgrp", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "55", string.Empty);
            objServiceExecutor.SetServiceDataSource("frtgpseqno", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "56", string.Empty);
            objServiceExecutor.SetServiceDataSource("lastperformeddate", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "57", string.Empty);
            objServiceExecutor.SetServiceDataSource("workunitseqno", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "58", string.Empty);
            // Unlike the other columns, "modeflag" is given by name, not by number.
            objServiceExecutor.SetServiceDataSource("modeflag", FlowAttribute.None, "amplanmntacplanmn", "mltwudtls", "modeflag", string.Empty);
            // Runs the fetch with all the bindings above. The success and state handling is the
            // same as for the init service.
            blnSuccess = objServiceExecutor.ExecuteService();
            XmlOutput = objServiceExecutor.GetLastOutMTD();
            if (blnSuccess == true)
                ctrlState.ProcessState("BasAMPlan", "amplanmntacplan", "amplanmntacplanmn", XmlOutput, sServiceName, "tskstdscreeninit", m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
            if (bActEx) objActEx.ExecuteService_End(ref sServiceName);
            return blnSuccess;
        }
        // Reached only for names that match neither service. The exception is caught below and
        // reported as ILBO0019.
        throw new Exception("Invalid Service");
    }
    catch (Exception exp)
    {
        // The hook receives the service name and the exception by ref.
        if (bActEx) objActEx.ExecuteService_ErrHdlr(ref sServiceName, ref exp);
        FillMessageObject("amplanmntacplanmn : ExecuteService(sServiceName = \"" + sServiceName + "\")", "ILBO0019", exp.Message); 
        // The original exception stays available as InnerException, and the message is unchanged.
        throw new Exception(exp.Message, exp); 
    }
}
      }

}
