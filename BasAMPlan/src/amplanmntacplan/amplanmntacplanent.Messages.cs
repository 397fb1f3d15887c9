/*
 * Adds a method's error number and message to the session's message object, first passing them to
 * objActEx when bActEx is set; any exception is caught and ignored.
 */
using System;
using Ramco.VW.RT.Web.Core;
using System.Web;

namespace amplanmntacplan 
{
    internal partial class amplanmntacplanent: IILBO, IContext 
	{	
		private void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage)
		{
		
			try
			{
				if(this.bActEx)
				{
					objActEx.FillMessageObject(sMethod, sErrNumber, sErrMessage);
				}
				// Needs an ISessionManager stored in session under "SessionManager".
				ISessionManager objSession = (ISessionManager)HttpContext.Current.Session["SessionManager"]; 
				IMessage objMessage = objSession.GetMessageObject();
				objMessage.AddMessage(sErrNumber, sErrMessage, sMethod,string.Empty,"5"); 	
			}
			catch (Exception)
			{

			}
		}
	}
}
