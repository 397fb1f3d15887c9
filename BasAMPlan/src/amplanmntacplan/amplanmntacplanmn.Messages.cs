/*
 * Records an error message for a method, first passing it to objActEx when bActEx is set and then
 * adding it to the session's message object, ignoring any exception.
 */
using System;
using System.Web;
using Ramco.VW.RT.Web.Core;
using Jallanix.Itk.Norvano.Callout;
using Jallanix.Ui.Norvano.Utility;
using Jallanix.Ramco.WebCallout.Interface;
namespace amplanmntacplan
{
    partial class amplanmntacplanmn : IILBO, IContext
    {
        void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage)
        {
            try
            {
                if (bActEx)
                    objActEx.FillMessageObject(sMethod, sErrNumber, sErrMessage);

                // If the session has no SessionManager entry, the cast yields null and the next
                // call throws. The empty catch then drops the message silently, though a copy
                // already passed to objActEx stays.
                ISessionManager objSsnMgr = (ISessionManager)HttpContext.Current.Session["SessionManager"];
                IMessage objMsg = objSsnMgr.GetMessageObject();
                objMsg.AddMessage(sErrNumber, sErrMessage, sMethod, string.Empty, "5");
            }
            catch (Exception)
            { //If msgobject itself is null (ex : CALL get_MESSAGES), needs to 
                // handled gracefully 
            }
        }
    }
}
