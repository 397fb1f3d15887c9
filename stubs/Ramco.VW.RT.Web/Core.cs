// Stand-in for the VW runtime (not rebuilt): the interfaces and enums of Ramco.VW.RT.Web.Core that the screens and the ITK library call.
using System;
using System.Xml;
using Ramco.VW.RT.Web.Controls;

namespace Ramco.VW.RT.Web.Core
{
    public interface IContext
    {
        object GetContextValue(string sContextName);
        void SetContextValue(string sContextName, object sContextValue);
    }

    public interface IILBO
    {
        void Clear();
        void ResetControls();
        IControl GetControl(string sControlID);
        string GetDataItem(string sLinkID, string sDataItemName, long nInstance);
        long GetDataItemInstances(string sLinkID, string sDataItemName);
        void SetDataItem(string sLinkID, string sDataItemName, long nInstance, string sValue);
        IGlobalVariable GetVariable(string sVariable);
        void UpdateScreenData(string sTabName, XmlNode nodeScreenInfo);
        bool PreProcess1();
        bool PreProcess2();
        bool PreProcess3();
        void GetScreenData(string sTabName, XmlNode nodeScreenInfo);
        void GetTaskData(string sTabName, string sTaskName, XmlNode nodeScreenInfo);
        string GetDisplayURL(string sTabName);
        bool ExecuteService(string sServiceName);
    }

    public interface IActivity
    {
        IILBO GetILBO(string sILBOCode);
        void DisposeILBO(string sILBOCode);
    }

    public interface IActivityEx
    {
        IILBO GetILBOEx(string sILBOCode, long lILBOIndex);
        void DisposeILBOEx(string sILBOCode, long lILBOIndex);
    }

    public interface ISessionManager
    {
        IContext GetContextObject();
        IMessage GetMessageObject();
        IDataBroker GetDataBroker();
        IServiceExecutor GetServiceExecutor();
        IAuthorizedActivitiesAndOULists GetAuthorizedInfoObject();
        IObjectBroker GetObjectBroker();
        IScreenObjectLauncher GetScreenObjectLauncher();
    }

    public interface IMessage
    {
        void AddMessage(string sErrorNumber, string sMessage, string sMethod, string sCorrectiveMessage, string sSeverity);
    }

    public interface IDataBroker
    {
        void Transfer(TransferDirection direction, string sActivity, string sILBO);
        long SubscribeLink(string sActivity, string sILBO, string sSubscriberActivity, string sSubscriberILBO, string sLinkID);
        void SubscribeData(long lLinkInstance, string sDataItem, FlowAttribute flow, bool bMultiple, string sILBO, string sControlID, string sViewName);
    }

    public interface IServiceExecutor
    {
        void SetExecutionContext(string sComponent, string sService, string sActivity, string sILBO);
        void SetSegmentContext(string sSegment, string sSegmentType, bool bMultiInstance, FlowAttribute flow, bool bFillList);
        void SetServiceDataSource(string sDataItem, FlowAttribute flow, string sILBO, string sControlID, string sViewName, string sPrecision);
        bool ExecuteService();
        string GetLastOutMTD();
    }

    public interface IAuthorizedActivitiesAndOULists
    {
        bool IsNavigationAuthorized(string sActivity, string sTargetActivity);
    }

    public interface IObjectBroker
    {
        object GetScreenObject(string sActivity, string sILBO);
    }

    public interface IScreenObjectLauncher
    {
        string LaunchScreenObject(string sActivity, string sILBO, string sParentActivity, string sParentILBO, string sParentControl);
    }

    public interface IReportManager
    {
    }

    // Names that mean the same thing are aliases of one value.
    public enum RenderType
    {
        Both, FULL = Both, RenderCompleteState = Both, Cntrl_RootNode = Both, ForInputOutput = Both, XMLData = Both,
        RenderChanged, Delta = RenderChanged
    }

    public enum TransferDirection
    {
        In, DOWN = In, FORWARD = In, Out
    }

    public enum FlowAttribute
    {
        None, Required, Link,
        FlowInput, SrvIn = FlowInput, ServiceInput = FlowInput, SendToBackend = FlowInput,
        FlowOutput, SrvOut = FlowOutput,
        FlowInputOutput, Bi = FlowInputOutput
    }
}
