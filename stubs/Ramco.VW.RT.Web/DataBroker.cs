// Stand-in for the VW runtime (not rebuilt): the data broker that carries a link's data items
// from a source screen's controls into the target screen and its output items back.
using System;
using System.Collections.Generic;
using Ramco.VW.RT.Web.Controls;

namespace Ramco.VW.RT.Web.Core
{
    [Serializable]
    public class DataBroker : IDataBroker
    {
        private class LinkItem
        {
            public string DataItem, ILBO, ControlID, ViewName;
            public FlowAttribute Flow;
            public bool Multiple;
        }

        private class Link
        {
            public string Activity, SubscriberActivity, SubscriberILBO, LinkID;
            public readonly List<LinkItem> Items = new List<LinkItem>();
        }

        private readonly SessionManager session;
        private readonly List<Link> links = new List<Link>();

        public DataBroker(SessionManager session)
        {
            this.session = session;
        }

        // A new link to a screen replaces the one it had.
        public long SubscribeLink(string sActivity, string sILBO, string sSubscriberActivity, string sSubscriberILBO, string sLinkID)
        {
            links.RemoveAll(l => l.SubscriberActivity == sSubscriberActivity && l.SubscriberILBO == sSubscriberILBO);
            links.Add(new Link { Activity = sActivity, SubscriberActivity = sSubscriberActivity, SubscriberILBO = sSubscriberILBO, LinkID = sLinkID });
            return links.Count;
        }

        public void SubscribeData(long lLinkInstance, string sDataItem, FlowAttribute flow, bool bMultiple, string sILBO, string sControlID, string sViewName)
        {
            links[(int)lLinkInstance - 1].Items.Add(new LinkItem { DataItem = sDataItem, Flow = flow, Multiple = bMultiple, ILBO = sILBO, ControlID = sControlID, ViewName = sViewName });
        }

        // In: moves the input items of the links to this screen in (SetDataItem), as the screen opens;
        // Out: moves its output items back to the source (GetDataItem), as the runtime returns from it.
        public void Transfer(TransferDirection direction, string sActivity, string sILBO)
        {
            IILBO target = (IILBO)session.GetScreenObject(sActivity, sILBO);
            foreach (Link link in links.FindAll(l => l.SubscriberActivity == sActivity && l.SubscriberILBO == sILBO))
            {
                foreach (LinkItem item in link.Items)
                {
                    if (direction == TransferDirection.In && item.Flow != FlowAttribute.FlowOutput)
                    {
                        ControlBase control = SourceControl(link, item);
                        List<long> rows = Rows(control, item);
                        for (int i = 0; i < rows.Count; i++)
                            target.SetDataItem(link.LinkID, item.DataItem, i + 1, rows[i] == 0 ? control.GetControlValue(item.ViewName) : control.GetControlValue(item.ViewName, rows[i]));
                    }
                    else if (direction == TransferDirection.Out && (item.Flow == FlowAttribute.FlowOutput || item.Flow == FlowAttribute.FlowInputOutput))
                    {
                        ControlBase control = SourceControl(link, item);
                        if (item.Multiple && control is IGridControl)
                        {
                            long count = target.GetDataItemInstances(link.LinkID, item.DataItem);
                            for (long i = 1; i <= count; i++)
                                control.SetControlValue(item.ViewName, target.GetDataItem(link.LinkID, item.DataItem, i), i);
                        }
                        else
                            control.SetControlValue(item.ViewName, target.GetDataItem(link.LinkID, item.DataItem, 1));
                    }
                }
            }
        }

        private ControlBase SourceControl(Link link, LinkItem item)
        {
            IILBO source = (IILBO)session.GetScreenObject(link.Activity, item.ILBO);
            ControlBase control = (ControlBase)source.GetControl(item.ControlID);
            if (control == null) throw new Exception("Invalid control " + item.ControlID + " for data item " + item.DataItem);
            return control;
        }

        // The rows a data item carries: the selected rows of a grid (all its rows when none is selected)
        // for a multiple item, else its current value (0).
        private static List<long> Rows(ControlBase control, LinkItem item)
        {
            List<long> rows = new List<long>();
            IGridControl grid = control as IGridControl;
            if (!item.Multiple || grid == null)
                rows.Add(0);
            else if (grid.GetNumSelectedRows() > 0)
                for (long i = 1; i <= grid.GetNumSelectedRows(); i++) rows.Add(grid.GetNthSelectedRow(i));
            else
                for (long i = 1; i <= control.GetNumInstances(); i++) rows.Add(i);
            return rows;
        }
    }
}
