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

public void UpdateScreenData(string sTabName, XmlNode nodeScreenInfo)
{
    try
    {
        if (bActEx) objActEx.UpdateScreenData_Start(ref sTabName, ref nodeScreenInfo, ref htContextItems);
                
                XmlNode nodeR;
                ISessionManager sesss = (ISessionManager)HttpContext.Current.Session["SessionManager"];
				IContext rts = sesss.GetContextObject();
				string s2 = (string)rts.GetContextValue("SCT_CURRENT_TASK");
                
                
                switch (sTabName)
                {
                    case "":
                        if (bActEx) objActEx.UpdateScreenData_Inside_SelectCase_TabName(ref sTabName, ref nodeScreenInfo, ref htContextItems);
                        SetContextValue("ICT_FOCUSCONTROL", nodeScreenInfo.Attributes["fc"].Value);
                        SetContextValue("ICT_ILBOHSP", nodeScreenInfo.Attributes["ihsp"].Value);
                        SetContextValue("ICT_ILBOVSP", nodeScreenInfo.Attributes["ivsp"].Value);
                        break;
                    default:
                        throw new Exception("Invalid TabName");
                }

                XmlNode nodeControlsList = nodeScreenInfo.ChildNodes[0];

                for (int j = 0; j < nodeControlsList.ChildNodes.Count; j++)
                {
                    nodeR = nodeControlsList.ChildNodes[j];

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
						case "cmbpriwc": priorityWorkCenterCombo.UpdateControlData(nodeR);					break;
						case "cmbprt": m_concmbprt.UpdateControlData(nodeR);					break;
						case "cmbremday": m_concmbremday.UpdateControlData(nodeR);					break;
						case "cmbvisitgrp": m_concmbvisitgrp.UpdateControlData(nodeR);					break;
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
						case "plfrt_glv_ctrlpublish": plfrt_glv_ctrlpublish.UpdateControlData(nodeR);					break;

                        default: throw new Exception("Invalid ControlID");
                    }
                }
                    
                    
        if (bActEx) objActEx.UpdateScreenData_End(ref sTabName, ref nodeScreenInfo, ref htContextItems);
        
    }
    catch (Exception exp)
    {
        if (bActEx) objActEx.UpdateScreenData_ErrHdlr(ref sTabName, ref nodeScreenInfo, ref htContextItems, ref exp);
        object[] objListSet = { "amplanmntacplanmn : UpdateScreenData(sTabName = \"", sTabName, "\", nodeScreenInfo =\"", nodeScreenInfo.OuterXml ,"\")" };
        FillMessageObject(string.Concat(objListSet), "ILBO0010", exp.Message); 
        throw new Exception(exp.Message, exp); 
    }
}

public bool PreProcess1()
{
    try
    {
     if (ctrlState != null) ctrlState.Clear();

     if (bActEx) objActEx.PreProcess1_Start(ref htContextItems);
     
                IDataBroker objDataBroker; 
				ISessionManager sessMgrRt = (ISessionManager)HttpContext.Current.Session["SessionManager"];
				objDataBroker = sessMgrRt.GetDataBroker();
				objDataBroker.Transfer(TransferDirection.DOWN, "amplanmntacplan", "amplanmntacplanmn");
    
          
        try {
              objDataBroker.Transfer(TransferDirection.DOWN, "amplanmntacplan", "amplanmntacplanmn");
        }
        catch(Exception) {  
        }
     
     if (bActEx) objActEx.PreProcess1_End(ref htContextItems);
     return true;
    }
    catch (Exception exp)
    {
        if (bActEx) objActEx.PreProcess1_ErrHdlr(ref htContextItems, ref exp);
        FillMessageObject("amplanmntacplanmn : PreProcess1()", "ILBO0011", exp.Message); 
        throw new Exception(exp.Message, exp); 
    }
}
      
public bool PreProcess2()
{
    bool bPreProcess2 = false;
    try
    {
     if (bActEx) objActEx.PreProcess2_Start(ref htContextItems);
     
                IDataBroker objDataBroker; 
				ISessionManager sessMgrRt = (ISessionManager)HttpContext.Current.Session["SessionManager"];
				objDataBroker = sessMgrRt.GetDataBroker();
                bPreProcess2 = ExecuteService("ampl_planmain_ser_ini");
	if (bActEx) objActEx.PreProcess2_After_ExecuteService(ref htContextItems); 
				objDataBroker.Transfer(TransferDirection.DOWN, "amplanmntacplan", "amplanmntacplanmn");
    
     
     if (bActEx) objActEx.PreProcess2_End(ref htContextItems);
     return bPreProcess2;      
    }
    catch (Exception exp)
    {
        if (bActEx) objActEx.PreProcess2_ErrHdlr(ref htContextItems, ref exp);
        FillMessageObject("amplanmntacplanmn : PreProcess2()", "ILBO0012", exp.Message); 
        throw new Exception(exp.Message, exp); 
    }
}
        
public bool PreProcess3()
{
    bool bPreProcess3 = false;
    try
    {
     if (bActEx) objActEx.PreProcess3_Start(ref htContextItems);
     
		bPreProcess3 = ExecuteService("ampl_planmain_fet_ser");
	if (bActEx) objActEx.PreProcess3_After_ExecuteService(ref htContextItems);    
     
     return bPreProcess3;      
    }
    catch (Exception exp)
    {
        if (bActEx) objActEx.PreProcess3_ErrHdlr(ref htContextItems, ref exp);
        FillMessageObject("amplanmntacplanmn : PreProcess3()", "ILBO0013", exp.Message); 
        throw new Exception(exp.Message, exp); 
    }
}

        
public object GetContextValue(string sContextName)
{  
    
    try
    { 
        if (bActEx) objActEx.GetContextValue_Start(ref sContextName, ref htContextItems);
        
        if( (sContextName != "ICT_PARENTOU") && (sContextName != "ICT_PARENTCOMPONENT") && (sContextName != "ICT_LAUNCHINGOU") )
        return (htContextItems[sContextName]);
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
 
public void SetContextValue(string sContextName, object sContextValue)
{  

    try
    {
        if (bActEx) objActEx.SetContextValue_Start(ref sContextName, ref sContextValue, ref htContextItems);
        if( (sContextName != "ICT_PARENTOU") && (sContextName != "ICT_PARENTCOMPONENT") && (sContextName != "ICT_LAUNCHINGOU") )
        htContextItems[sContextName] = sContextValue;

        if(sContextName == "ICT_PARENTCOMPONENT")
            m_conrvwrt_cctxt_component.SetControlValue("rvwrt_cctxt_component", (string)sContextValue);
        if(sContextName == "ICT_PARENTOU")
            m_conrvwrt_cctxt_ou.SetControlValue("rvwrt_cctxt_ou", (string)sContextValue);
        if(sContextName == "ICT_LAUNCHINGOU")
            m_conrvwrt_lctxt_ou.SetControlValue("rvwrt_lctxt_ou", (string)sContextValue);

        if (bActEx) objActEx.SetContextValue_End(ref sContextName, ref sContextValue, ref htContextItems);
   
    }
    catch (Exception exp)
    {
        if (bActEx) objActEx.SetContextValue_ErrHdlr(ref sContextName, ref sContextValue, ref htContextItems, ref exp);
        FillMessageObject("amplanmntacplanmn : SetContextValue(sContextName = \"" + sContextName + "\", " + "sContextValue = " + sContextValue + ")", "ILBO0015", exp.Message); 
        throw new Exception(exp.Message, exp); 
    }
}
      }

}
