// Stand-in for the VW runtime (not rebuilt): the screen controls of Ramco.VW.RT.Web.Controls.
// A control holds views (AddView) x instances of string values, combo list items per view and CCT_* context values.
// RenderAsXML writes <c n="id" zt="zoomtask"><r i="1" s="1"><v n="view">value</v></r><l n="view"><o i="1">item</o></l></c>
// and UpdateControlData reads the same shape back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Ramco.VW.RT.Web.Core;

namespace Ramco.VW.RT.Web.Controls
{
    public interface IControl
    {
        string GetControlValue(string sViewName);
        string GetControlValue(string sViewName, long nInstance);
        void SetControlValue(string sViewName, string sValue, long nInstance);
        void RenderAsXML(RenderType renderType, XmlElement parent);
    }

    public interface IGridControl : IControl
    {
        long GetNthSelectedRow(long nSelection);
        long GetNumSelectedRows();
    }

    public interface IGlobalVariable
    {
    }

    // Names that mean the same thing are aliases of one value.
    public enum ControlType
    {
        Edit, TEXTBOX = Edit, TextBox = Edit,
        HIDDEN,
        Combo, COMBOBOX = Combo,
        Check, CHECKBOX = Check,
        Multiline, MULTILINE = Multiline, Grid = Multiline,
        DisplayOnly, DISPLAYONLY = DisplayOnly, Readonly = DisplayOnly,
        TextArea,
        Button
    }

    [Serializable]
    public abstract class ControlBase : IControl, IContext
    {
        private string id = string.Empty;
        private ControlType type;
        private readonly Hashtable views = new Hashtable();
        private readonly Hashtable context = new Hashtable();
        private readonly List<Hashtable> rows = new List<Hashtable>();
        private readonly Hashtable listItems = new Hashtable();
        private readonly List<long> selectedRows = new List<long>();
        private string zoomTask;

        public void SetIdentity(string sControlID, ControlType controlType)
        {
            id = sControlID;
            type = controlType;
            context["CCT_CTROLTYPE"] = controlType == ControlType.Multiline ? "rsgrid" : controlType.ToString().ToLower();
        }

        public void AddView(string sViewName, bool bVisible, string sDataType, string sFormat, string sPrecision)
        {
            views[sViewName] = new string[] { bVisible ? "y" : "n", sDataType, sPrecision };
        }

        public void Clear()
        {
            rows.Clear();
            listItems.Clear();
            selectedRows.Clear();
        }

        // A single control keeps one instance, whatever instance it is given.
        protected virtual int RowIndex(long nInstance)
        {
            return 0;
        }

        public string GetControlValue(string sViewName)
        {
            return GetControlValue(sViewName, CurrentRow());
        }

        public string GetControlValue(string sViewName, long nInstance)
        {
            int index = RowIndex(nInstance);
            if (index < 0 || index >= rows.Count) return string.Empty;
            return (string)rows[index][sViewName] ?? string.Empty;
        }

        public void SetControlValue(string sViewName, string sValue)
        {
            SetControlValue(sViewName, sValue, CurrentRow());
        }

        public void SetControlValue(string sViewName, string sValue, long nInstance)
        {
            int index = RowIndex(nInstance);
            if (index < 0) throw new Exception("Invalid instance " + nInstance + " for control " + id);
            while (rows.Count <= index) rows.Add(new Hashtable());
            rows[index][sViewName] = sValue;
        }

        public long GetNumInstances()
        {
            return rows.Count;
        }

        public void AddListItem(string sViewName, long nIndex, string sValue)
        {
            List<string> items = (List<string>)listItems[sViewName];
            if (items == null) listItems[sViewName] = items = new List<string>();
            while (items.Count < nIndex) items.Add(string.Empty);
            items[(int)nIndex - 1] = sValue;
        }

        internal void ClearRows()
        {
            rows.Clear();
            selectedRows.Clear();
        }

        internal void ClearListItems(string sViewName)
        {
            listItems.Remove(sViewName);
        }

        public long GetNumberOfListItems(string sViewName)
        {
            List<string> items = (List<string>)listItems[sViewName];
            return items == null ? 0 : items.Count;
        }

        public string GetListItemValue(string sViewName, long nIndex)
        {
            List<string> items = (List<string>)listItems[sViewName];
            if (items == null || nIndex < 1 || nIndex > items.Count) return string.Empty;
            return items[(int)nIndex - 1];
        }

        public void SetZoomTask(string sTaskName)
        {
            zoomTask = sTaskName;
        }

        public string GetZoomTask()
        {
            return zoomTask;
        }

        public long GetNthSelectedRow(long nSelection)
        {
            if (nSelection < 1 || nSelection > selectedRows.Count) return 0;
            return selectedRows[(int)nSelection - 1];
        }

        public long GetNumSelectedRows()
        {
            return selectedRows.Count;
        }

        public object GetContextValue(string sContextName)
        {
            return context[sContextName];
        }

        public void SetContextValue(string sContextName, object sContextValue)
        {
            context[sContextName] = sContextValue;
        }

        // The row that CCT_CURRENTROW names (1 when it names none).
        private long CurrentRow()
        {
            long row;
            return long.TryParse(Convert.ToString(context["CCT_CURRENTROW"]), out row) ? row : 1;
        }

        public void RenderAsXML(RenderType renderType, XmlElement parent)
        {
            XmlDocument doc = parent.OwnerDocument;
            XmlElement control = doc.CreateElement("c");
            control.SetAttribute("n", id);
            if (zoomTask != null) control.SetAttribute("zt", zoomTask);
            for (int i = 0; i < rows.Count; i++)
            {
                XmlElement row = doc.CreateElement("r");
                row.SetAttribute("i", (i + 1).ToString());
                if (selectedRows.Contains(i + 1)) row.SetAttribute("s", "1");
                foreach (DictionaryEntry value in rows[i])
                {
                    XmlElement view = doc.CreateElement("v");
                    view.SetAttribute("n", (string)value.Key);
                    view.InnerText = (string)value.Value ?? string.Empty;
                    row.AppendChild(view);
                }
                control.AppendChild(row);
            }
            foreach (DictionaryEntry list in listItems)
            {
                XmlElement items = doc.CreateElement("l");
                items.SetAttribute("n", (string)list.Key);
                List<string> values = (List<string>)list.Value;
                for (int i = 0; i < values.Count; i++)
                {
                    XmlElement item = doc.CreateElement("o");
                    item.SetAttribute("i", (i + 1).ToString());
                    item.InnerText = values[i];
                    items.AppendChild(item);
                }
                control.AppendChild(items);
            }
            parent.AppendChild(control);
        }

        public void UpdateControlData(XmlNode nodeControl)
        {
            rows.Clear();
            selectedRows.Clear();
            foreach (XmlNode row in nodeControl.SelectNodes("r"))
            {
                long instance = long.Parse(row.Attributes["i"].Value);
                if (row.Attributes["s"] != null && row.Attributes["s"].Value == "1") selectedRows.Add(instance);
                foreach (XmlNode view in row.SelectNodes("v"))
                    SetControlValue(view.Attributes["n"].Value, view.InnerText, instance);
            }
            XmlNodeList lists = nodeControl.SelectNodes("l");
            if (lists.Count > 0) listItems.Clear();
            foreach (XmlNode list in lists)
                foreach (XmlNode item in list.SelectNodes("o"))
                    AddListItem(list.Attributes["n"].Value, long.Parse(item.Attributes["i"].Value), item.InnerText);
        }
    }

    [Serializable]
    public class Edit : ControlBase
    {
    }

    [Serializable]
    public class Combo : ControlBase
    {
    }

    [Serializable]
    public class Check : ControlBase
    {
    }

    // A grid: instances are its rows, counted from 1.
    [Serializable]
    public class Multiline : ControlBase, IGridControl
    {
        protected override int RowIndex(long nInstance)
        {
            return (int)nInstance - 1;
        }

        public void SetPagedControlValue(string sViewName, string sValue, long nInstance)
        {
            SetControlValue(sViewName, sValue, nInstance);
        }
    }
}
