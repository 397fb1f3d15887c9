/*
 * Declares the hooks an action extension implements. Every hook returns void, so an implementation
 * hands results back only by assigning its ref parameters or by changing objects it receives, such
 * as the Hashtable or the XmlNode. Most hooks share the htContextItems table, but the GetTaskData,
 * GetDisplayURL and ExecuteService hooks and FillMessageObject do not take it.
 */
using System;
using System.Collections;
using System.Xml;

namespace Jallanix.Ramco.WebCallout.Interface
{
    /// <summary>
    /// The hooks a screen calls on its action extension, the customer's assembly {activity}_ that the screen loads when its callout flag asks for it.
    /// </summary>
    public interface IIlboCallOut
    {
        /// <summary>
        /// The table is passed by ref, so an implementation may assign a new Hashtable, and the
        /// caller's variable then refers to that new table.
        /// </summary>
        void Constructor_Start(ref Hashtable htContextItems);
        void Constructor_After_AddViewInfo(ref Hashtable htContextItems);
        void Constructor_After_InitializeControls(ref Hashtable htContextItems);
        void Constructor_End(ref Hashtable htContextItems);
        void InitializeControls_Start(ref Hashtable htContextItems);
        void InitializeControls_End(ref Hashtable htContextItems);
        /// <summary>
        /// The exception is passed by ref as well, so the hook can assign a different exception
        /// object, and the caller's variable holds whatever the hook assigned.
        /// </summary>
        void InitializeControls_ErrHdlr(ref Hashtable htContextItems, ref Exception ex);
        void ResetControls_Start(ref Hashtable htContextItems);
        void ResetControls_End(ref Hashtable htContextItems);
        void ResetControls_ErrHdlr(ref Hashtable htContextItems, ref Exception ex);
        /// <summary>
        /// sControlID is by ref, so after the call the caller holds whatever control id the hook
        /// left in it.
        /// </summary>
        void GetControl_Start(ref Hashtable htContextItems, ref string sControlID);
        void GetControl_ErrHdlr(ref Hashtable htContextItems, ref string sControlID, ref Exception ex);
        /// <summary>
        /// Unlike the constructor hooks, the link, data item name and instance come first here and
        /// the context table comes last.
        /// </summary>
        void GetDataItem_Start(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref Hashtable htContextItems);
        void GetDataItem_ErrHdlr(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref Hashtable htContextItems, ref Exception ex);
        void GetDataItemInstances_Start(ref string sLinkID, ref string sDataItemName, ref Hashtable htContextItems);
        void GetDataItemInstances_ErrHdlr(ref string sLinkID, ref string sDataItemName, ref Hashtable htContextItems, ref Exception ex);
        /// <summary>
        /// The hook can assign another string to sValue, and the caller's variable holds that
        /// string once the hook returns.
        /// </summary>
        void SetDataItem_Start(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref string sValue, ref Hashtable htContextItems);
        void SetDataItem_End(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref string sValue, ref Hashtable htContextItems);
        void SetDataItem_ErrHdlr(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref string sValue, ref Hashtable htContextItems, ref Exception ex);
        /// <summary>
        /// GetVariable has no Start, End or ErrHdlr partner, so its only outputs are the new value
        /// of sVariable or changes to the table.
        /// </summary>
        void GetVariable(ref string sVariable, ref Hashtable htContextItems);
        /// <summary>
        /// The hook can edit nodeScreenInfo in place or point the caller's variable at a different
        /// node.
        /// </summary>
        void UpdateScreenData_Start(ref string sTabName, ref XmlNode nodeScreenInfo, ref Hashtable htContextItems);
        void UpdateScreenData_Inside_SelectCase_TabName(ref string sTabName, ref XmlNode nodeScreenInfo, ref Hashtable htContextItems);
        void UpdateScreenData_End(ref string sTabName, ref XmlNode nodeScreenInfo, ref Hashtable htContextItems);
        void UpdateScreenData_ErrHdlr(ref string sTabName, ref XmlNode nodeScreenInfo, ref Hashtable htContextItems, ref Exception ex);
        void PreProcess1_Start(ref Hashtable htContextItems);
        void PreProcess1_End(ref Hashtable htContextItems);
        void PreProcess1_ErrHdlr(ref Hashtable htContextItems, ref Exception ex);
        void PreProcess2_Start(ref Hashtable htContextItems);
        void PreProcess2_After_ExecuteService(ref Hashtable htContextItems);
        void PreProcess2_End(ref Hashtable htContextItems);
        void PreProcess2_ErrHdlr(ref Hashtable htContextItems, ref Exception ex);
        /// <summary>
        /// PreProcess3 declares Start, After_ExecuteService and ErrHdlr but no End hook, unlike
        /// PreProcess1 and PreProcess2.
        /// </summary>
        void PreProcess3_Start(ref Hashtable htContextItems);
        void PreProcess3_After_ExecuteService(ref Hashtable htContextItems);
        void PreProcess3_ErrHdlr(ref Hashtable htContextItems, ref Exception ex);
        void GetContextValue_Start(ref string sContextName, ref Hashtable htContextItems);
        void GetContextValue_ErrHdlr(ref string sContextName, ref Hashtable htContextItems, ref Exception ex);
        /// <summary>
        /// The value is typed object, so any value can pass through here, and the hook may replace
        /// it.
        /// </summary>
        void SetContextValue_Start(ref string sContextName, ref object sContextValue, ref Hashtable htContextItems);
        void SetContextValue_End(ref string sContextName, ref object sContextValue, ref Hashtable htContextItems);
        void SetContextValue_ErrHdlr(ref string sContextName, ref object sContextValue, ref Hashtable htContextItems, ref Exception ex);
        void GetScreenData_Start(ref string sTabName, ref XmlNode nodeScreenInfo, ref Hashtable htContextItems);
        void GetScreenData_End(ref string sTabName, ref XmlNode nodeScreenInfo, ref Hashtable htContextItems);
        void GetScreenData_ErrHdlr(ref string sTabName, ref XmlNode nodeScreenInfo, ref Hashtable htContextItems, ref Exception ex);
        /// <summary>
        /// The GetTaskData hooks receive no context table, only the tab, the task name and the
        /// node.
        /// </summary>
        void GetTaskData_Start(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo);
        void GetTaskData_End(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo);
        void GetTaskData_ErrHdlr(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo, ref Exception ex);
        /// <summary>
        /// GetDisplayURL has only Start and ErrHdlr hooks, and no parameter carries the URL itself.
        /// </summary>
        void GetDisplayURL_Start(ref string sTabName);
        void GetDisplayURL_ErrHdlr(ref string sTabName, ref Exception ex);
        /// <summary>
        /// The ExecuteService hooks receive only the service name, which is passed by ref.
        /// </summary>
        void ExecuteService_Start(ref string sServiceName);
        void ExecuteService_End(ref string sServiceName);
        void ExecuteService_ErrHdlr(ref string sServiceName, ref Exception ex);
        /// <summary>
        /// FillMessageObject is the only hook whose parameters are passed by value, so any
        /// assignment to them inside an implementation stays local.
        /// </summary>
        void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage);
    }
}
