/*
 * Turns a flat table of source rows into a pivot grid. GenPivotTable reads three context values of
 * the Multiline control: the source table, the selected values of each field, and an XML layout.
 * It writes back an aggregated DataTable under "data" and a script under "gridjs" that declares
 * grid fields, a column model and multi-row column headers. Row fields become a tree of rows that
 * genChild numbers with level, lgt and rgt. Column fields become one group of data columns per
 * header combination, subtotal combinations included, and getChildCount sizes the spans of nested
 * header cells. Control must be assigned before GenPivotTable is called.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using Ramco.VW.RT.Web.Controls;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace Jallanix.Ui.Norvano.Utility
{
    public class PivotTable
    {
        /// <summary>
        /// Source of every input and target of every output of GenPivotTable, exchanged through its
        /// context values; GenPivotTable reads it without a null check.
        /// </summary>
        private Multiline m_objControl;
        /// <summary>
        /// Trace listener written by LogMessage; Clear disposes it and sets it to null.
        /// </summary>
        private DefaultTraceListener output = new DefaultTraceListener();
        /// <summary>
        /// Constructor
        /// </summary>
        public PivotTable()
        {
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~PivotTable()
        {
        }

        public Multiline Control
        {
            get
            {
                return m_objControl;
            }
            set
            {
                m_objControl = value;
            }
        }
        /// <summary>
        /// Escapes a value for the single- or double-quoted string literals of the generated
        /// script.
        /// </summary>
        private static string JsText(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value);
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted literal of a DataTable filter
        /// expression, e.g. it's becomes 'it''s'.
        /// </summary>
        private static string FilterText(string value)
        {
            return value.Replace("'", "''");
        }
        //Ends the quoted values of an in(...) list; with no value selected the list is null and matches no row
        private static void EndValueList(StringBuilder sbFilter)
        {
            // Runs right after the values of one list were appended: a trailing comma means at
            // least one value was written and is dropped; otherwise the last character is the
            // opening parenthesis and null is written, giving in(null).
            if (sbFilter[sbFilter.Length - 1] == ',')
                sbFilter.Remove(sbFilter.Length - 1, 1);
            else
                sbFilter.Append("null");
        }

        /// <summary>
        /// Numbers the subtree under the row with the given id as a nested set. Each child gets the
        /// level passed in, then lgt one above the running counter, then its own children
        /// recursively, then rgt one above again, so a row's lgt and rgt enclose those of all its
        /// descendants. The counter is returned so the caller continues from it. Example: a single
        /// leaf child entered with lgt 1 gets lgt 2 and rgt 3, and 3 is returned.
        /// </summary>
        private int genChild(string id, int lgt, int level, ref DataTable dtSummary)
        {
            string cid = "";
            DataRow[] dr = dtSummary.Select("pid='" + FilterText(id) + "'");
            foreach (DataRow r in dr)
            {
                r.BeginEdit();
                r["level"] = level.ToString();
                lgt++;
                r["lgt"] = lgt.ToString();
                cid = r["id"].ToString();
                // A row that no other row names as pid is marked a leaf and not descended into.
                if (dtSummary.Select("pid='" + FilterText(cid) + "'").Length > 0)
                {
                    r["leaf"] = false;
                    lgt = genChild(cid, lgt, level + 1, ref dtSummary);
                }
                else
                {
                    r["leaf"] = true;

                }
                lgt++;
                r["rgt"] = lgt;
                r.EndEdit();
            }
            return lgt;
        }

        /// <summary>
        /// Counts the distinct header values below xcol in every deeper column field. It adds
        /// xcol's value at level k to Filter, takes the distinct values of level k + 1 under that
        /// filter, counts them and recurses into each; at the last level it returns 0. Example with
        /// column fields year, quarter, month, k = 1 and a quarter holding three months: three rows
        /// are found, each recursion has nothing deeper, so 3 is returned. It overwrites
        /// dtCol.DefaultView.RowFilter as a side effect.
        /// </summary>
        private int getChildCount(string Filter, DataTable dtCol, int k, string[] ColFldList, DataRow xcol)
        {
            int cnt = 0;
            int j = k + 1;
            if (ColFldList.GetLength(0) > j)
            {
                string _filter = Filter + " and " + ColFldList[k] + " ='" + FilterText(xcol[ColFldList[k]].ToString()) + "'";
                string[] gcol;

                gcol = new string[1];
                gcol[0] = ColFldList[j];
                dtCol.DefaultView.RowFilter = _filter;
                DataTable idtCol = dtCol.DefaultView.ToTable(true, gcol);
                foreach (DataRow xdr in idtCol.Rows)
                {
                    cnt += getChildCount(_filter, dtCol, j, ColFldList, xdr);
                }
                cnt += idtCol.Rows.Count;

            }

            return cnt;


        }

        /// <summary>
        /// Generate Pivot Table n Layout 
        /// </summary>
        public void GenPivotTable()
        {
            DateTime t = DateTime.UtcNow;
            StringBuilder sb = new StringBuilder();
            int i;
            

            XmlElement rows, cols, fields;

            XmlNodeList dtchild;
            XmlNodeList levelNodes;
            int rc = 0;
            int cc = 0;

            /// Initialize variables
            ///

            DataTable dtSummary = (DataTable)m_objControl.GetContextValue("orgdata");

            // With no source rows the else branch writes fixed field and column definitions
            // instead of a pivot.
            if (dtSummary.Rows.Count > 0) // Data exist
            {
                // distvalue maps each field key ("v" plus the field name) to a Hashtable of value
                // to bool, where true marks a value to keep.
                Hashtable htDistValue = (Hashtable)m_objControl.GetContextValue("distvalue");
                XmlElement xnConfig = (XmlElement)m_objControl.GetContextValue("config");
                // The layout holds fields, rows and cols lists of i elements naming source fields
                // by their name attribute (source columns carry that name prefixed with v), and
                // data/i elements for the measures, each with an aggr function.
                fields = (XmlElement)xnConfig.SelectSingleNode(".//fields");

                rows = (XmlElement)xnConfig.SelectSingleNode(".//rows");
                cols = (XmlElement)xnConfig.SelectSingleNode(".//cols");
                dtchild = xnConfig.SelectNodes(".//data/i");

                StringBuilder sbFilter = new StringBuilder("");
                XmlNodeList cnds;
                string k = "";
                // Each field flagged filter='true' in fields, rows or cols adds a clause such as
                // vArea in('A','B'), joined to earlier clauses with and; the three blocks differ
                // only in the list they read.
                cnds = fields.SelectNodes("i[@filter='true']");

                if (cnds.Count > 0)
                {
                    Hashtable htCriteria;
                    foreach (XmlElement xnScope in cnds)
                    {
                        k = "v" + xnScope.GetAttribute("name");
                        htCriteria = (Hashtable)htDistValue[k];

                        if (sbFilter.Length > 0)
                            sbFilter.Append(" and ");
                        sbFilter.Append(k);
                        sbFilter.Append(" in(");
                        // Only values flagged true are listed, in the Hashtable's enumeration
                        // order.
                        foreach (string scope in htCriteria.Keys)
                        {
                            if ((bool)htCriteria[scope])
                            {
                                sbFilter.Append("'");
                                sbFilter.Append(FilterText(scope));
                                sbFilter.Append("',");

                            }
                        }

                        EndValueList(sbFilter);
                        sbFilter.Append(") ");

                    }
                }


                // Filtered row fields add their clauses the same way.
                cnds = rows.SelectNodes("i[@filter='true']");
                if (cnds.Count > 0)
                {
                    Hashtable htCriteria;
                      foreach(XmlElement xnScope in cnds)  
                    {
                        k = "v" + xnScope.GetAttribute("name");
                        htCriteria = (Hashtable)htDistValue[k];

                        if (sbFilter.Length > 0)
                            sbFilter.Append(" and ");
                        sbFilter.Append(k);
                        sbFilter.Append(" in(");
                        foreach (string scope in htCriteria.Keys)
                        {
                            if ((bool)htCriteria[scope])
                            {
                                sbFilter.Append("'");
                                sbFilter.Append(FilterText(scope));
                                sbFilter.Append("',");

                            }
                        }

                        EndValueList(sbFilter);
                        sbFilter.Append(") ");

                    }
                }

                // Filtered column fields add their clauses the same way.
                cnds = cols.SelectNodes("i[@filter='true']");
                if (cnds.Count > 0)
                {
                    Hashtable htCriteria;
                    foreach(XmlElement xnScope in cnds) 
                    {
                        k = "v" + xnScope.GetAttribute("name");
                        htCriteria = (Hashtable)htDistValue[k];

                        if (sbFilter.Length > 0)
                            sbFilter.Append(" and ");
                        sbFilter.Append(k);
                        sbFilter.Append(" in(");
                        foreach (string scope in htCriteria.Keys)
                        {
                            if ((bool)htCriteria[scope])
                            {
                                sbFilter.Append("'");
                                sbFilter.Append(FilterText(scope));
                                sbFilter.Append("',");

                            }


                        }

                        EndValueList(sbFilter);
                        sbFilter.Append(") ");

                    }
                }

                rc = rows.ChildNodes.Count;
                cc = cols.ChildNodes.Count;
                if (sbFilter.Length > 0)
                    dtSummary.DefaultView.RowFilter = sbFilter.ToString();
                else
                    dtSummary.DefaultView.RowFilter = "";
                DataTable _dtSummary;
                // _dtSummary is a detached copy of just the rows passing the combined filter; all
                // later grouping and aggregation read it.
                _dtSummary = dtSummary.DefaultView.ToTable();


                // Determine the Columns to be used in grouping 
                string[] rowfld = new string[rc];
                // rowfld and colfld hold the v-prefixed column names of the row and column fields
                // in layout order; fldlist holds both, rows first.
                string[] colfld = new string[cc];
                string[] fldlist = new string[rc + cc];
                string sortOrder = "";
                DataRow[] drx = null;


                DataColumn[] key = new DataColumn[rc + cc + 1];

                //store the list to be use in GenGrid as grouping key

                // Determine the columns to be use in rowspan for colgroup
                i = 0;
                int idx = 0;
                key[idx] = _dtSummary.Columns["_rowid"];

                foreach (XmlElement xn in rows.ChildNodes)
                {
                    rowfld[i] = "v" + xn.GetAttribute("name");
                    fldlist[idx] = rowfld[i];

                    key[idx + 1] = _dtSummary.Columns[rowfld[i]];
                    i++;
                    idx++;
                }
                i = 0;
                foreach (XmlElement xn in cols.ChildNodes)
                {
                    // store the name of the column
                    colfld[i] = "v" + xn.GetAttribute("name");
                    fldlist[idx] = colfld[i];
                    key[idx + 1] = _dtSummary.Columns[colfld[i]];
                    i++;
                    idx++;
                }

                //remove duplicate row
                sortOrder = string.Join(", ", fldlist);


                // Sorting by every grouping field before taking distinct values keeps combinations
                // in sorted order; dtCol then holds the distinct row-field combinations and dtColx
                // the distinct column-field combinations.
                _dtSummary.DefaultView.Sort = sortOrder;
                DataTable dtRow = _dtSummary.DefaultView.ToTable(true, fldlist);
                DataTable dtCol = dtRow.DefaultView.ToTable(true, rowfld);
                DataTable dtColx = dtRow.DefaultView.ToTable(true, colfld);
                // dtCol2 is copied before dtColx gets its id column and subtotal rows, so it holds
                // only real column combinations; the header spans are counted from it.
                DataTable dtCol2 = dtColx.Copy();

                DataTable xtColx = null; 
                DataColumn dc;

                #region  Build End Point 
                // paddid is a column expression that concatenates every column field, with null
                // replaced by z. With column fields vArea and vZone it reads ISNULL(vArea,'z') +
                // ISNULL(vZone,'z'), so the combination A, B gets id AB and the subtotal row for
                // A, whose vZone is null, gets Az.
                string paddid = string.Join(",'z') + ISNULL(", colfld);
                paddid =  "ISNULL(" + paddid+ ",'z')";

                /// Keep the original column structure
                ///
                dtColx.Columns.Add("id", Type.GetType("System.String"),paddid);

                /// Build an end 
                /// 
                for (int j = cc - 1; j > 0; j--)
                {
                    // Each pass, for j from cc - 1 down to 1, merges into dtColx one extra row per
                    // distinct value of the first j column fields, with the remaining fields null;
                    // these rows stand for subtotal columns. With three column fields, j = 2 adds
                    // the distinct pairs and j = 1 the distinct first values.
                    string[] tp = new string[j];
                    for (int n = 0; n < j; n++)
                    {
                        tp[n] = colfld[n];

                    }
                    dtColx.DefaultView.Sort = string.Join(",", tp);


                    xtColx = dtColx.DefaultView.ToTable(true, tp);

                    for (int n = j; n < cc; n++)
                    {
                        dc = new DataColumn(colfld[n]);
                        dc.DefaultValue = null;
                        xtColx.Columns.Add(dc);
                    }

                    xtColx.Columns.Add("id", Type.GetType("System.String"),paddid);
                    dtColx.Merge(xtColx);

                }

                // With a single column field the loop never runs and xtColx is built here; either
                // way its rows are the distinct values of the first column field, one per
                // top-level header.
                if (xtColx == null )
                {
                    xtColx = dtColx.DefaultView.ToTable(true, colfld);
                }

               
                #endregion

                string filter = "";
                Hashtable htRow = new Hashtable();
                DataTable dtGen = new DataTable();
                // The caption column takes its display properties from the first row field;
                // rowfld[0] and colfld[0] are indexed directly, so the layout needs at least one
                // row field and one column field.
                DataColumn dtcol = _dtSummary.Columns[rowfld[0]];

                //generate new base for  columns
                dc = dtGen.Columns.Add("caption", Type.GetType("System.String"));
                dc.ExtendedProperties["length"] = dtcol.ExtendedProperties["length"];
                dc.ExtendedProperties["precision"] = dtcol.ExtendedProperties["precision"];
                dc.ExtendedProperties["sortable"] = dtcol.ExtendedProperties["sortable"];
                dc.ExtendedProperties["align"] = dtcol.ExtendedProperties["align"];

                // Columns 0 to 7 (caption, id, pid, rowid, level, lgt, rgt, leaf) describe the row
                // tree; the aggregation and column-model loops start at index 8 because of this
                // fixed prefix.
                dtGen.Columns.Add("id", Type.GetType("System.String"));
                dtGen.Columns.Add("pid", Type.GetType("System.String"));
                dtGen.Columns.Add("rowid", Type.GetType("System.Int32"));
                dtGen.Columns.Add("level", Type.GetType("System.Int32"));
                dtGen.Columns.Add("lgt", Type.GetType("System.Int32"));
                dtGen.Columns.Add("rgt", Type.GetType("System.Int32"));
                dtGen.Columns.Add("leaf", Type.GetType("System.Boolean"));

                i = 1;
                string k1 = "";


                // One pass per top-level column value. Its dtColx rows, full combinations and
                // subtotal rows alike, are taken sorted by id, and each becomes a group of data
                // columns, one per measure.
                foreach (DataRow dr in xtColx.Rows)
                {
                    //build the filter cirteria
                    filter = colfld[0] + "= '" + FilterText(dr[0].ToString()) + "'";
                    drx = dtColx.Select(filter, "id");

                    foreach (DataRow drz in drx)
                    {
                        k1 = drz[colfld[0]].ToString();
                        filter = colfld[0] + "='" + FilterText(k1) + "'";

                        for (int j = 1; j < colfld.Length; j++)
                        {
                            // A subtotal row's null fields read as empty and are left out, so its
                            // filter covers only its upper levels, e.g. vArea='A' for the subtotal
                            // Az.
                            if (!(string.IsNullOrEmpty(drz[colfld[j]].ToString()))) //bind to last level
                            {
                                filter += " and " + colfld[j] + "='" + FilterText(drz[colfld[j]].ToString()) + "'";
                            }

                        }

                        foreach (XmlElement xn1 in dtchild)
                        {
                            k1 = "v" + xn1.GetAttribute("name");
                            // Column names join the header id and the measure's field key, e.g. AB
                            // and vQty give ABvQty; filter, field and function are kept in
                            // ExtendedProperties for the aggregation pass.
                            string colName = drz["id"] + k1;
                            dc = new DataColumn(colName);
                            //copy the maxlength
                            dc.MaxLength = _dtSummary.Columns[k1].MaxLength;

                            // count results are integers whatever the source type; other functions
                            // keep the source column's type.
                            if (xn1.GetAttribute("aggr") == "count")
                                dc.DataType = Type.GetType("System.Int32");
                            else
                                dc.DataType = _dtSummary.Columns[k1].DataType;

                            // Without a cap attribute the caption is built from aggr and desc,
                            // such as sum of Quantity.
                            if (xn1.GetAttribute("cap") != "")
                                dc.Caption = xn1.GetAttribute("cap");
                            else
                                dc.Caption = xn1.GetAttribute("aggr") + " of " + xn1.GetAttribute("desc");
                            dc.ExtendedProperties["length"] = _dtSummary.Columns[k1].ExtendedProperties["length"];
                            dc.ExtendedProperties["precision"] = _dtSummary.Columns[k1].ExtendedProperties["precision"];
                            dc.ExtendedProperties["sortable"] = _dtSummary.Columns[k1].ExtendedProperties["sortable"];
                            dc.ExtendedProperties["align"] = _dtSummary.Columns[k1].ExtendedProperties["align"];
                            dc.ExtendedProperties["_filter"] = filter;
                            dc.ExtendedProperties["_name"] = k1;
                            dc.ExtendedProperties["_aggr"] = xn1.GetAttribute("aggr");
                            dtGen.Columns.Add(dc);
                        }
                    }

                }

                // prepare row base 
                i = 1;
                string k2 = "";
                string k3 = "";
                string prid = "";

                // htCheck1 records node ids already emitted, so a row-field prefix shared by
                // several combinations yields one tree node. htRow collects nodes keyed 1, 2, 3
                // and onward in discovery order, each as {filter, pid, caption, id}.
                Hashtable htCheck1 = new Hashtable();
                foreach (DataRow dr in dtCol.Rows)
                {
                    k2 = dr[rowfld[0]].ToString();
                    filter = rowfld[0] + "='" + FilterText(k2) + "'";

                    // A first-field value becomes a root node with pid root and the value as both
                    // id and caption.
                    if (!(htCheck1.ContainsKey(k2)))
                    {
                        string[] _filter = new string[] { filter, "root", k2, k2 };
                        htCheck1[k2] = true;
                        htRow[i] = _filter;
                        i++;

                    }

                    k3 = k2;
                    for (int j = 1; j < rowfld.Length; j++)
                    {
                        // A deeper node takes as id the concatenation of the values down to its
                        // level, and as pid the concatenation of the values above it, which is its
                        // parent's id. With row fields vArea, vZone, the combination A, B gives
                        // root A and a node with id AB, pid A, caption B and filter vArea='A' and
                        // vZone='B'.
                        k3 += dr[j].ToString();
                        filter += " and " + rowfld[j] + "='" + FilterText(dr[j].ToString()) + "'";
                        if (!(htCheck1.ContainsKey(k3)))
                        {
                            string[] _filter = new string[] { filter, " ", dr[j].ToString(), k3 };
                            prid = "";
                            for (idx = 0; idx < j; idx++)
                                    prid += dr[idx].ToString();
                            _filter[1] = prid;
                            htCheck1[k3] = true;
                            htRow[i] = _filter;
                            i++;
                        }


                    }
                }
                DataRow drr;
                object val = null;
                i = 1;

                DataRow[] drc;

                //bind the value
                for (int l = 1; l <= htRow.Count; l++)
                {
                    // Nodes are added in discovery order, so each parent row comes before its
                    // children and rowid counts 1, 2, 3 and onward in that order.
                    drr = dtGen.NewRow();

                    string[] _htm = (string[])htRow[l];
                    drr["caption"] = _htm[2];
                    drr["pid"] = _htm[1];
                    drr["id"] = _htm[3];
                    drr["rowid"] = i;

                    // The node's filter picks its source rows into irData, and each data column
                    // aggregates irData under its own header filter, so a cell covers the rows
                    // matching both its row node and its header combination. A function other than
                    // count, sum, average, min or max leaves val null.
                    _dtSummary.DefaultView.RowFilter = _htm[0];
                    DataTable irData = _dtSummary.DefaultView.ToTable();

                    for (int j = 8; j < dtGen.Columns.Count; j++)
                    {
                        dtcol = dtGen.Columns[j];
                        val = null;

                        switch (dtcol.ExtendedProperties["_aggr"].ToString())
                        {
                            case "count":
                                val = irData.Compute("Count(" + dtcol.ExtendedProperties["_name"].ToString() + ")", dtcol.ExtendedProperties["_filter"].ToString());
                                break;
                            case "sum":
                                val = irData.Compute("Sum(" + dtcol.ExtendedProperties["_name"].ToString() + ")", dtcol.ExtendedProperties["_filter"].ToString());
                                break;
                            case "average":
                                val = irData.Compute("Avg(" + dtcol.ExtendedProperties["_name"].ToString() + ")", dtcol.ExtendedProperties["_filter"].ToString());
                                break;
                            case "min":
                                val = irData.Compute("Min(" + dtcol.ExtendedProperties["_name"].ToString() + ")", dtcol.ExtendedProperties["_filter"].ToString());
                                break;
                            case "max":
                                val = irData.Compute("Max(" + dtcol.ExtendedProperties["_name"].ToString() + ")", dtcol.ExtendedProperties["_filter"].ToString());
                                break;
                        }
                        drr[j] = val;


                    }
                    dtGen.Rows.Add(drr);
                    i++;

                }

                // Build the relationship using handling algartihm
                int lgt = 1;
                string filter1 = "";

                // Root nodes are numbered here and genChild numbers everything beneath them. The
                // counter moves one further after each root, so a first root A with one leaf child
                // B gets lgt 1 and rgt 4 (B gets 2 and 3), and the next root starts at 5.
                drc = dtGen.Select("pid='root'");

                foreach (DataRow _dr in drc)
                {
                    drr = _dr;
                    int level = 1;

                    drr.BeginEdit();
                    drr["level"] = level.ToString();

                    drr["lgt"] = lgt.ToString();
                    filter1 = drr["id"].ToString();

                    if (dtGen.Select("pid='" + FilterText(filter1) + "'").Length > 0)
                    {
                        drr["leaf"] = false;
                        lgt = genChild(filter1, lgt, level + 1, ref dtGen);
                    }
                    else
                    {
                        drr["leaf"] = true;

                    }
                    lgt++;
                    drr["rgt"] = lgt;
                    lgt++;

                    drr.EndEdit();
                }

                m_objControl.SetContextValue("data", dtGen);

                string cn;
                // Every dtGen column, the eight structural ones included, gets a field definition.
                for (i = 0; i < dtGen.Columns.Count; i++)
                {
                    dtcol = dtGen.Columns[i];
                    sb.Append("_fields[_fields.length] = {name:'" + JsText(dtcol.ColumnName) + "'");
                    sb.Append(", mapping:'@" + JsText(dtcol.ColumnName) + "'");

                    // DateTime and TimeSpan both map to date; any type not listed, such as Decimal
                    // or Double, falls back to float.
                    if (dtcol.DataType == System.Type.GetType("System.String"))
                        sb.Append(", type:'string'};");
                    else if (dtcol.DataType == System.Type.GetType("System.Int32"))
                        sb.Append(", type:'int'};");
                    else if (dtcol.DataType == System.Type.GetType("System.DateTime"))
                        sb.Append(", type:'date'};");
                    else if (dtcol.DataType == System.Type.GetType("System.TimeSpan"))
                        sb.Append(", type:'date'};");
                    else if (dtcol.DataType == System.Type.GetType("System.Boolean"))
                        sb.Append(", type:'bool'};");
                    else
                        sb.Append(", type:'float'};");
                }

                sb.Append("_column = new Ext.grid.ColumnModel([");

                cn = "";
                //column model definition
                dtcol = dtGen.Columns[0];
                // The caption column is written out by hand; columns 1 to 7 get fields but no grid
                // column, and data columns follow from index 8.
                sb.Append("{id: 'caption', header:'', dataIndex:'caption', menuDisabled:true,sortable: true , css:'border-right:1px solid #f0f0f0;'},");

                for (i = 8; i < dtGen.Columns.Count; i++)
                {
                    dtcol = dtGen.Columns[i];

                    sb.Append("{id: '" + JsText(dtcol.ColumnName) + "',");
                    sb.Append("header: '" + JsText(dtcol.Caption) + "',");
                    sb.Append("dataIndex: '" + JsText(dtcol.ColumnName) + "',");
                    // align, length and precision come from the source column's
                    // ExtendedProperties. An empty align falls back to left, an empty length
                    // leaves width out, and a precision adds a renderer that passes the value and
                    // that precision to ConvertToUser.
                    if (dtcol.ExtendedProperties["align"].ToString() == "")
                        sb.Append("align: 'left',");
                    else
                        sb.Append("align: '" + dtcol.ExtendedProperties["align"].ToString() + "',");

                    if (!string.IsNullOrEmpty(dtcol.ExtendedProperties["length"].ToString()))
                        sb.Append("width:" + dtcol.ExtendedProperties["length"].ToString() + ",");

                    if (dtcol.ExtendedProperties["precision"].ToString() != "")
                    {
                        sb.Append("precision:'" + dtcol.ExtendedProperties["precision"].ToString() + "',");
                        sb.Append("renderer: function(v){return ConvertToUser(v," + dtcol.ExtendedProperties["precision"].ToString() + ");},");
                    }

                    sb.Append("menuDisabled:true,");
                    sb.Append("resizable:false,");
                    sb.Append("fixed:true,");
                    sb.Append("css:'border-right:1px solid #f0f0f0;CURSOR:hand;',");
                    // sortable is true only when the property reads Y in either case.
                    if (dtcol.ExtendedProperties["sortable"] == null)
                        sb.Append("sortable: false},");
                    else
                    {
                        if (dtcol.ExtendedProperties["sortable"].ToString().ToUpper() == "Y")
                            sb.Append("sortable: true},");
                        else
                            sb.Append("sortable: false},");
                    }
                }

                // Drops the comma after the last column entry, or after the caption entry when
                // there are no data columns.
                sb.Remove(sb.Length - 1, 1);

                sb.AppendLine("            ]);");


                /// build the column construct skip from 1 - 8
                /// will be used after 

                int xc;
                // One header row per column field.
                xc = cc;

                // The header layout is first built as XML: one data/i element per header row with
                // a level attribute, holding an i element per cell. Cells carry title, colspan and
                // l_0 to l_n, the column-field values on the path from the top, which the next
                // level turns into a filter.
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml("<data></data>");

                XmlElement element, element2;

                element = xDoc.CreateElement("i");
                element.SetAttribute("level", "0");


                // The first top-row cell spans all cc header rows above the caption column; its r
                // attribute marks it so deeper levels skip it.
                element2 = xDoc.CreateElement("i");
                element2.SetAttribute("rowspan", xc.ToString());
                element2.SetAttribute("title", "");
                element2.SetAttribute("id", "");
                element2.SetAttribute("r", "1");
                element.AppendChild(element2);


                // One top-row cell per first-field value, spanning one column per measure; with
                // more than one column field, this colspan is replaced once the cells below are
                // counted.
                foreach (object _dr in xtColx.Rows)
                {
                    drr = (DataRow)_dr;
                    element2 = xDoc.CreateElement("i");
                    element2.SetAttribute("title", drr[0].ToString());
                    element2.SetAttribute("id", drr[0].ToString());
                    element2.SetAttribute("l_0", drr[0].ToString());
                    cn = dtchild.Count.ToString();
                    element2.SetAttribute("colspan", cn);

                    element.AppendChild(element2);
                }

                xDoc.DocumentElement.AppendChild(element);


                idx = 0;
                string xfilter ="";
                // Each further header row j is built from the cells of row j - 1. A cell's
                // children are the distinct values of column field j found in dtCol2 under the
                // cell's path, followed by one empty cell for its subtotal column.
                for (int j = 1; j < xc; j++)
                {
                    element = xDoc.CreateElement("i");
                    element.SetAttribute("level", j.ToString());

                    levelNodes = xDoc.SelectNodes("data/i[@level='" + Convert.ToString(j - 1).Trim() + "']/i");

                    foreach (XmlElement headerCell in levelNodes)
                    {
                        // Every cell but the spacer is expanded, including the empty subtotal
                        // cells of the previous row, whose missing l_ attributes read as empty
                        // values in the filter.
                        if (headerCell.GetAttribute("r") == "")
                        {
                            filter = colfld[0] + " ='" + FilterText(headerCell.GetAttribute("l_0")) + "'";

                            for (i = 1; i < j; i++)
                            {
                                filter = filter + "and " + colfld[i] + " ='" + FilterText(headerCell.GetAttribute("l_" + i)) + "'";
                            }

                            string[] _dtcol = new string[] { colfld[j] };

                            // The RowFilter is set again for each cell because getChildCount and
                            // earlier cells leave dtCol2's view filtered differently.
                            dtCol2.DefaultView.RowFilter = filter;
                            DataTable nxtColx = dtCol2.DefaultView.ToTable(true, _dtcol);


                            idx = 0;
                            if (nxtColx.Rows.Count > 0)
                            {

                                foreach (DataRow _nxtColx in nxtColx.Rows)
                                {
                                    element2 = xDoc.CreateElement("i");
                                    element2.SetAttribute("title", _nxtColx[colfld[j]].ToString());
                                    element2.SetAttribute("id", _nxtColx[colfld[j]].ToString());

                                    for (i = 0; i < j; i++)
                                        element2.SetAttribute("l_" + i, headerCell.GetAttribute("l_" + i));

                                    element2.SetAttribute("l_" + j, _nxtColx[colfld[j]].ToString());
                                    cn = dtchild.Count.ToString();
                                    element2.SetAttribute("colspan", cn);
                                    element.AppendChild(element2);

                                    // When deeper column fields exist, idx also counts every
                                    // distinct descendant of this value: the values one level down
                                    // plus, through getChildCount, all levels below them.
                                    int kj = j + 1;
                                    if (cc > kj)
                                    {
                                        xfilter = filter + " and " + colfld[j] + " ='" + FilterText(_nxtColx[colfld[j]].ToString()) + "'";
                                        dtCol2.DefaultView.RowFilter = xfilter;
                                        string[] _flist;
                                        _flist = new string[1];
                                        _flist[0] = colfld[kj];

                                        DataTable ckCol = dtCol2.DefaultView.ToTable(true, _flist);


                                        foreach (DataRow _ckCol in ckCol.Rows)
                                        {
                                            idx += getChildCount(xfilter, dtCol2, kj, colfld, _ckCol);
                                        }

                                        idx += ckCol.Rows.Count;
                                    }
                                }



                                // idx now counts every descendant of headerCell at level j and
                                // deeper.
                                idx += nxtColx.Rows.Count;



                            }



                            //empty for total
                            element2 = xDoc.CreateElement("i");
                            cn = dtchild.Count.ToString();
                            element2.SetAttribute("colspan", cn);
                            element.AppendChild(element2);

                            // Each descendant value stands for one group of columns per measure (a
                            // detail combination at the last level, a subtotal above it), plus one
                            // group for headerCell's own subtotal. With 2 measures and 3 quarters
                            // under a year and no deeper field, idx is 3 and the year's colspan is
                            // 2 * 3 + 2 = 8.
                            cn = Convert.ToString(dtchild.Count * idx + dtchild.Count);
                            headerCell.SetAttribute("colspan", cn);


                        }





                    }
                    xDoc.DocumentElement.AppendChild(element);
                    //create the extjs structure
                }



                /// context jS
                /// 
                sb.Append("_column.rows = [");

                // The XML levels are written as _column.rows, one array per header row, with
                // header text, centered alignment and any colspan or rowspan for each cell.
                for (int j = 0; j < xc; j++)
                {
                    sb.Append("       [");
                    levelNodes = xDoc.SelectNodes("data/i[@level='" + Convert.ToString(j).Trim() + "']/i");
                    foreach (XmlElement headerCell in levelNodes)
                    {

                        // An empty title gives an empty header; others are HTML-encoded and then
                        // escaped for the double-quoted script literal.
                        if (headerCell.GetAttribute("title") == "")
                            sb.Append("            {header:\"\",");
                        else
                            sb.Append("            {header:\"" + JsText(HttpUtility.HtmlEncode(headerCell.GetAttribute("title"))) + "\",");

                        sb.Append("align:\"center\",");
                        if (headerCell.GetAttribute("colspan") != "")
                            sb.Append("colspan:" + headerCell.GetAttribute("colspan") + ",");

                        if (headerCell.GetAttribute("rowspan") != "")
                            sb.Append("rowspan:" + headerCell.GetAttribute("rowspan") + ",");

                        // Drops the comma after the cell's last property; the removals after the
                        // cell and level loops do the same for the last cell and the last row.
                        sb.Remove(sb.Length - 1, 1);
                        sb.Append("},");
                    }
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append("],");

                }
                sb.Remove(sb.Length - 1, 1);
                sb.Append("];");
            }// there is data

            else
            {
                //when no data found

                //create the foundation field definition
                sb.Append("_fields[_fields.length] = {name: 'Caption', mapping: '@Caption', type: 'string'};");
                sb.Append("_fields[_fields.length] = {name: 'id',    mapping: '@id',    type: 'string'};");
                sb.Append("_fields[_fields.length] = {name: 'pid',   mapping: '@pid',   type: 'string'};");
                sb.Append("_fields[_fields.length] = {name: 'rowid', mapping: '@rowid', type: 'int'};");
                sb.Append("_fields[_fields.length] = {name: 'level', mapping: '@level', type: 'int'};");
                sb.Append("_fields[_fields.length] = {name: 'lgt', mapping: '@lgt', type: 'int'};");
                sb.Append("_fields[_fields.length] = {name: 'rgt', mapping: '@rgt', type: 'int'};");
                sb.Append("_fields[_fields.length] = {name: 'leaf', mapping: '@leaf', type: 'bool'};");

                //create the foundation column structure
                sb.Append("_column = new Ext.grid.ColumnModel([");
                // The empty grid shows only a caption column 600 wide, named Caption, unlike the
                // lowercase caption column written when data exists.
                sb.Append("{id: 'Caption',header: ' ',width:600, dataIndex: 'Caption',sortable: true , css:'border-right:1px solid #f0f0f0;'}]);");
                sb.Append("_column.rows = [{rowspan:2}];");
            }

            // Store evaluated javascript into field for web object evaluation
            m_objControl.SetContextValue("gridjs", sb.ToString());
        }

        private void Clear()
        {
            // Disposes the listener once; later calls find it null and do nothing.
            if (output != null)
            {
                output.Dispose();
                output = null;
            }
        }


        // Debug facility
        private string LogMessage(string sContext, string sMessage)
        {
            // Messages always go to the trace listener. They are also appended to the file at
            // logPath, but only if that file already exists, and a write failure is reported to
            // the listener instead of thrown. The return value is always empty.
            string logPath = @"c:\temp\debug.cfg";

            output.WriteLine(sContext + " : " + sMessage);
            if (File.Exists(logPath))
            {
                try
                {
                    StreamWriter sw = new StreamWriter(logPath, true);
                    sw.WriteLine(sContext + " : " + sMessage);
                    sw.Close();
                }
                catch (Exception ex) { output.WriteLine("LogMesssage : " + ex.Message); }
            }

            return "";
        }

    }

}
