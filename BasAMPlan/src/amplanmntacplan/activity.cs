/*
 * Holds the screen objects (IILBO) for five codes, each created on first request and released on
 * request, plus a table of named context values. GetILBO and DisposeILBO keep one shared instance
 * per code. GetILBOEx and DisposeILBOEx keep any number of instances per code, keyed by a
 * caller-supplied index, in separate tables. The two stores are independent, so an instance must
 * be disposed through the same pair of methods that created it. Every public method catches any
 * exception, records it in the session message object through FillMessageObject, and rethrows it
 * wrapped in a new exception.
 */
using System;
using System.Xml.Xsl;
using System.Xml.XPath;
using Ramco.VW.RT.Web.Core;
namespace amplanmntacplan
{
	[Serializable]
	public class activity : IActivityEx, IActivity, IContext
	{
		#region Constructor
		#endregion

		#region private variables
		/// <summary>
		/// Context values keyed by name; GetContextValue and SetContextValue are its only readers
		/// and writers.
		/// </summary>
		System.Collections.Hashtable htContextItems=new System.Collections.Hashtable();
		/// <summary>
		/// Single instance for GetILBO; it stays null until first requested and is reset to null by
		/// DisposeILBO.
		/// </summary>
		amplanmntacplanent m_oamplanmntacplanent=null;
		/// <summary>
		/// Indexed instances for GetILBOEx, keyed by the boxed long lILBOIndex-1; each field pair
		/// below follows the same pattern for its code.
		/// </summary>
		System.Collections.Hashtable m_oamplanmntacplanent_Cyclic=new System.Collections.Hashtable();
		amplanmntacplanmn m_oamplanmntacplanmn=null;
		System.Collections.Hashtable m_oamplanmntacplanmn_Cyclic=new System.Collections.Hashtable();
		amplanmntacplnaddtsk m_oamplanmntacplnaddtsk=null;
		System.Collections.Hashtable m_oamplanmntacplnaddtsk_Cyclic=new System.Collections.Hashtable();
		amplanmntacplnrelpck m_oamplanmntacplnrelpck=null;
		System.Collections.Hashtable m_oamplanmntacplnrelpck_Cyclic=new System.Collections.Hashtable();
		AircraftMaintenancePlanView m_oAircraftMaintenancePlanView=null;
		System.Collections.Hashtable m_oAircraftMaintenancePlanView_Cyclic=new System.Collections.Hashtable();
		#endregion


		#region ILBO Properties
		#region methods GetILBO, DisposeILBO
		/// <summary>
		/// Lazily creates the instance for the code, so repeated calls return the same object until
		/// DisposeILBO runs for that code.
		/// </summary>
		public IILBO GetILBO(string sILBOCode)
		{
			try
			{
				
				switch(sILBOCode)
				{
				case "amplanmntacplanent":
				if(m_oamplanmntacplanent==null)
				{
				m_oamplanmntacplanent =new amplanmntacplanent ();
				}

				return m_oamplanmntacplanent;
				case "amplanmntacplanmn":
				if(m_oamplanmntacplanmn==null)
				{
				m_oamplanmntacplanmn =new amplanmntacplanmn ();
				}

				return m_oamplanmntacplanmn;
				case "amplanmntacplnaddtsk":
				if(m_oamplanmntacplnaddtsk==null)
				{
				m_oamplanmntacplnaddtsk =new amplanmntacplnaddtsk ();
				}

				return m_oamplanmntacplnaddtsk;
				case "amplanmntacplnrelpck":
				if(m_oamplanmntacplnrelpck==null)
				{
				m_oamplanmntacplnrelpck =new amplanmntacplnrelpck ();
				}

				return m_oamplanmntacplnrelpck;
				case "zbanmainsrmltwud":
				if(m_oAircraftMaintenancePlanView==null)
				{
				m_oAircraftMaintenancePlanView =new AircraftMaintenancePlanView ();
				}

				return m_oAircraftMaintenancePlanView;
				default:
				// An unknown code lands in the catch below, which logs it under Act0001 before
				// rethrowing.
				throw new System.Exception("Invalid ILBOCode");
				}
			}
			catch(Exception e)
			{
				FillMessageObject("activity : GetILBO( sILBOCode = \"" + sILBOCode + "\")", "Act0001", e.Message);
				// The original exception becomes the inner exception and its message is kept, so
				// callers see the same text.
				throw new System.Exception(e.Message,e);
			}
		}

		/// <summary>
		/// Clearing and then nulling means the next GetILBO builds a fresh instance; disposing a
		/// code that was never created does nothing.
		/// </summary>
		public void DisposeILBO(string sILBOCode)
		{
			try
			{
				
				switch(sILBOCode)
				{
				case "amplanmntacplanent":
				if(m_oamplanmntacplanent!=null)
				{
				m_oamplanmntacplanent.Clear();
				m_oamplanmntacplanent=null;
				}

				break;
				case "amplanmntacplanmn":
				if(m_oamplanmntacplanmn!=null)
				{
				m_oamplanmntacplanmn.Clear();
				m_oamplanmntacplanmn=null;
				}

				break;
				case "amplanmntacplnaddtsk":
				if(m_oamplanmntacplnaddtsk!=null)
				{
				m_oamplanmntacplnaddtsk.Clear();
				m_oamplanmntacplnaddtsk=null;
				}

				break;
				case "amplanmntacplnrelpck":
				if(m_oamplanmntacplnrelpck!=null)
				{
				m_oamplanmntacplnrelpck.Clear();
				m_oamplanmntacplnrelpck=null;
				}

				break;
				case "zbanmainsrmltwud":
				if(m_oAircraftMaintenancePlanView!=null)
				{
				m_oAircraftMaintenancePlanView.Clear();
				m_oAircraftMaintenancePlanView=null;
				}

				break;
				default:
				throw new System.Exception("Invalid ILBOCode");
				}
			}
			catch(Exception e)
			{
				FillMessageObject("activity : DisposeILBO( sILBOCode = \"" + sILBOCode + "\")", "Act0002", e.Message);
				throw new System.Exception(e.Message,e);
			}
		}
		#endregion
		#region method GetILBOEx,DisposeILBOEx
		/// <summary>
		/// Index n is stored under key n-1. For example, two calls with index 3 both use key 2 and
		/// return the same object, while index 4 gets its own instance.
		/// </summary>
		public IILBO GetILBOEx(string sILBOCode, long lILBOIndex)
		{
			try
			{
				
				switch(sILBOCode)
				{
				case "amplanmntacplanent":
				if(!(m_oamplanmntacplanent_Cyclic.Contains(lILBOIndex-1)))
				{
				m_oamplanmntacplanent_Cyclic[lILBOIndex-1]= new amplanmntacplanent ();
				}

				return ((IILBO)m_oamplanmntacplanent_Cyclic[lILBOIndex-1]);
				case "amplanmntacplanmn":
				if(!(m_oamplanmntacplanmn_Cyclic.Contains(lILBOIndex-1)))
				{
				m_oamplanmntacplanmn_Cyclic[lILBOIndex-1]= new amplanmntacplanmn ();
				}

				return ((IILBO)m_oamplanmntacplanmn_Cyclic[lILBOIndex-1]);
				case "amplanmntacplnaddtsk":
				if(!(m_oamplanmntacplnaddtsk_Cyclic.Contains(lILBOIndex-1)))
				{
				m_oamplanmntacplnaddtsk_Cyclic[lILBOIndex-1]= new amplanmntacplnaddtsk ();
				}

				return ((IILBO)m_oamplanmntacplnaddtsk_Cyclic[lILBOIndex-1]);
				case "amplanmntacplnrelpck":
				if(!(m_oamplanmntacplnrelpck_Cyclic.Contains(lILBOIndex-1)))
				{
				m_oamplanmntacplnrelpck_Cyclic[lILBOIndex-1]= new amplanmntacplnrelpck ();
				}

				return ((IILBO)m_oamplanmntacplnrelpck_Cyclic[lILBOIndex-1]);
				case "zbanmainsrmltwud":
				if(!(m_oAircraftMaintenancePlanView_Cyclic.Contains(lILBOIndex-1)))
				{
				m_oAircraftMaintenancePlanView_Cyclic[lILBOIndex-1]= new AircraftMaintenancePlanView ();
				}

				return ((IILBO)m_oAircraftMaintenancePlanView_Cyclic[lILBOIndex-1]);
				default:
				throw new System.Exception("GetILBOEx : Invalid ILBOCode");
				}
			}
			catch(Exception e)
			{
				FillMessageObject("activity : GetILBOEx( sILBOCode = \"" + sILBOCode + "\")", "Act0001", e.Message);
				throw new System.Exception(e.Message,e);
			}
		}

		/// <summary>
		/// A positive index clears and removes only that entry. Zero or a negative index empties
		/// the whole table without calling Clear on the instances.
		/// </summary>
		public void DisposeILBOEx(string sILBOCode, long lILBOIndex)
		{
			try
			{
				
				switch(sILBOCode)
				{
				case "amplanmntacplanent":
				// A positive index with no stored instance casts null, so the Clear call throws;
				// that exception is logged under Act0002 and rethrown.
				if (lILBOIndex > 0)
				{
				  ((amplanmntacplanent)m_oamplanmntacplanent_Cyclic[lILBOIndex-1]).Clear();
				  m_oamplanmntacplanent_Cyclic.Remove(lILBOIndex-1);
				}
				else
				m_oamplanmntacplanent_Cyclic.Clear();
				break;
				case "amplanmntacplanmn":
				if (lILBOIndex > 0)
				{
				  ((amplanmntacplanmn)m_oamplanmntacplanmn_Cyclic[lILBOIndex-1]).Clear();
				  m_oamplanmntacplanmn_Cyclic.Remove(lILBOIndex-1);
				}
				else
				m_oamplanmntacplanmn_Cyclic.Clear();
				break;
				case "amplanmntacplnaddtsk":
				if (lILBOIndex > 0)
				{
				  ((amplanmntacplnaddtsk)m_oamplanmntacplnaddtsk_Cyclic[lILBOIndex-1]).Clear();
				  m_oamplanmntacplnaddtsk_Cyclic.Remove(lILBOIndex-1);
				}
				else
				m_oamplanmntacplnaddtsk_Cyclic.Clear();
				break;
				case "amplanmntacplnrelpck":
				if (lILBOIndex > 0)
				{
				  ((amplanmntacplnrelpck)m_oamplanmntacplnrelpck_Cyclic[lILBOIndex-1]).Clear();
				  m_oamplanmntacplnrelpck_Cyclic.Remove(lILBOIndex-1);
				}
				else
				m_oamplanmntacplnrelpck_Cyclic.Clear();
				break;
				case "zbanmainsrmltwud":
				if (lILBOIndex > 0)
				{
				  ((AircraftMaintenancePlanView)m_oAircraftMaintenancePlanView_Cyclic[lILBOIndex-1]).Clear();
				  m_oAircraftMaintenancePlanView_Cyclic.Remove(lILBOIndex-1);
				}
				else
				m_oAircraftMaintenancePlanView_Cyclic.Clear();
				break;
				default:
				throw new System.Exception("DisposeILBOEx : Invalid ILBOCode");
				}
			}
			catch(Exception e)
			{
				FillMessageObject("activity : DisposeILBOEx( sILBOCode = \"" + sILBOCode + "\")", "Act0002", e.Message);
				throw new System.Exception(e.Message,e);
			}
		}
		#endregion
		#endregion

		
		#region IContext member methods
		/// <summary>
		/// This method will return context value for a given context item.
		/// </summary>
		/// <param name="sContextName">Context name (string) whose value is to be retrieved. </param>
		/// <returns>object refrence to the Context value. </returns>
		public object GetContextValue(string sContextName)
		{
			try
			{
				// The Hashtable indexer returns null for a name that was never set, so a missing
				// name gives null rather than an exception.
				return htContextItems[sContextName];
			}
			catch(Exception e)
			{
				FillMessageObject("activity : GetContextValue(sContextName = \"" + sContextName + "\")", "Act0003", e.Message);
				throw new System.Exception(e.Message,e);
			}
		}

		/// <summary>
		/// Sets “Context Value” for a given “Context Name”. 
		/// </summary>
		/// <param name="sContextName">Context name (string) whose value is to be set.</param>
		/// <param name="sContextValue">(object refrence) which points to Context Value. </param>
		public void SetContextValue(string sContextName, object sContextValue)
		{
			try
			{
				// Assigning overwrites any earlier value for the same name, and a null value is
				// stored as a null entry.
				htContextItems[sContextName]=sContextValue;
			}
			catch(Exception e)
			{
				FillMessageObject("activity : SetContextValue(sContextName = \"" + sContextName + "\", sContextValue = " + sContextValue + ")", "Act0004", e.Message);
				throw new System.Exception(e.Message,e);
			}
		}
		#endregion

		/// <summary>
		/// Adds an error to the message object of the session's "SessionManager" entry, passing the
		/// method description, error code and message.
		/// </summary>
		private void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage)
		{
			try
			{
				// This step needs a current HTTP request with a session holding that entry;
				// otherwise the exception it raises is swallowed below.
				ISessionManager mSession=(ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"]; 			
				IMessage oMessage=mSession.GetMessageObject();
				
				// The empty string and "5" are passed unchanged as the remaining AddMessage
				// arguments.
				oMessage.AddMessage(sErrNumber,sErrMessage,sMethod,string.Empty,"5");

				
			}
			catch(Exception)//for safty always fill dont do anything
			{
				
			}
		}
	}
}
