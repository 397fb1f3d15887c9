/*
 * Builds and keeps XML for a screen's tree controls inside a shared Hashtable context, keyed by
 * the ICT_ILBOCODE entry and each tree id. PopulateTreeContext reads a data document whose
 * tree_data_segment rows describe nodes. BuildTree merges those rows into a stored full tc/tns/nts
 * tree and into a fresh incremental tree holding only this call's rows, and the two are saved
 * under the tree key and its _INCR variant. UpdateScreenData_Tree saves the tree state found in
 * the screen info node's document under a _CUR key. UpdateTreeContext, reached through
 * GetTaskData_Tree or GetScreenData_Tree, carries selection and scroll attributes from that state
 * into the stored trees and writes full or incremental XML into the response. ResetTreeControls
 * drops the three keys per tree, and progress is logged through LogMessage.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Web;


namespace Jallanix.Ui.Norvano.Utility
{
	/// <summary>
	/// Tree state lives only in the Hashtable passed to the methods; the single field is the trace
	/// listener used by LogMessage.
	/// </summary>
	public class Treecontrol
    {
        /// <summary>
        /// Receives each logged line. Clear disposes it and sets it to null, and LogMessage uses it
        /// without checking, so Clear belongs after the last logging call.
        /// </summary>
        DefaultTraceListener output =
            new DefaultTraceListener();

        /// <summary>
        /// Reads neither argument and returns null; stored tree keys are removed by
        /// ResetTreeControls instead.
        /// </summary>
        public object ClearTreeContext(ref Hashtable cContextItemsTree, string[] sClearTreeControls)
        {
            return null;
        }

		/// <summary>
		/// Builds and stores the full and incremental XML for each tree id in sTreeControl from the
		/// data document sOutMTD, and returns null. The context must hold ICT_ILBOCODE and sOutMTD
		/// must be well-formed XML, since both are read before the try block and a failure there
		/// reaches the caller; errors inside the loop are only logged.
		/// </summary>
		public object PopulateTreeContext(ref Hashtable cContextItemsTree, string sOutMTD, string[] sTreeControl, string[] sClearTreeControls, Hashtable oDefaultNodeTypeConfig, string sTreeType)
		{
			string sTreeID=string.Empty;
			string sContext = string.Empty;
			string sContextValue = string.Empty;
			string sQuery = string.Empty;
			string sNodeName = string.Empty;
            string NodeOrTagCheck = string.Empty;
            string sContextIncr = string.Empty;
            string sOutMTD_Replaced = string.Empty;
            string sILBO = string.Empty;

            sILBO = cContextItemsTree["ICT_ILBOCODE"].ToString();

            string sFunc = "PopulateTreeContext";
                
			// Passed by ref to BuildTree for each tree, which reloads or replaces it, so it holds
			// only the current tree when its OuterXml is stored.
			XmlDocument oTreeXML = new XmlDocument();
			XmlDocument oTreeUniqueXML = new XmlDocument();
			XmlDocument oInmtd = new XmlDocument();
            XmlDocument oTreeIncrXML;
            oInmtd.LoadXml(sOutMTD);

            LogMessage(sFunc, "Populating TreeContext Starts For ILBO Code - " + sILBO + " Started @ " + System.DateTime.Now.ToString());

			try 
			{
				for (int i = 0; i <= sTreeControl.GetUpperBound(0) ; i++)
				{
					// Doubles each backslash before the id is used in keys and XPath queries; an
					// id a\b becomes a\\b here.
					sTreeID = sTreeControl[i].Replace("\\", "\\\\");

                    // Keys follow ICT_ILBO_TREE_<ILBO>_<TREE> in upper case; for ILBO ord01 and
                    // tree tr1 the full tree goes under ICT_ILBO_TREE_ORD01_TR1 and the
                    // incremental one under the same key plus _INCR.
                    sContextIncr = "ICT_ILBO_TREE_" + sILBO.ToUpper()  + "_" + sTreeID.ToUpper() + "_INCR";

                    LogMessage(sFunc,"Populating Tree Context for Tree Id : " + sTreeID);
                    sContext = "ICT_ILBO_TREE_" + sILBO.ToUpper() + "_" + sTreeID.ToUpper();

                    oTreeIncrXML = new XmlDocument();

                    // ContainsKey's boolean is compared through its string form "True"; when
                    // present, the stored full tree is handed to BuildTree to be merged with the
                    // new rows.
                    if (cContextItemsTree.ContainsKey(sContext).ToString() == "True")
                    {
                        sContextValue = cContextItemsTree[sContext].ToString();
                        LogMessage(sFunc, "Getting Existing Value For Context :- " + sContext + " Context Value :-" + sContextValue);
                    }
                    // Fills oTreeXML with the merged full tree and oTreeIncrXML with just this
                    // call's rows; BuildTree may drop the stored value first if the root row asks
                    // for a cache refresh.
                    BuildTree(sContextValue, sTreeID, oInmtd, oDefaultNodeTypeConfig, ref oTreeXML, ref cContextItemsTree, ref oTreeIncrXML);

                    try
                    {
                        // Both keys are overwritten on each pass, so the incremental XML reflects
                        // only the latest PopulateTreeContext call for that tree.
                        cContextItemsTree[sContext] = oTreeXML.OuterXml;
                        cContextItemsTree[sContextIncr] = oTreeIncrXML.OuterXml;
                    }
                    catch(Exception e1)
                    {
                        LogMessage(sFunc,"Exception e:- " + e1.Message);
                    }
                        
                }
			}
			catch(Exception e2)
			{
                LogMessage(sFunc, "Exception e:- " + e2.Message);
			}
			finally
			{
				oTreeUniqueXML = null;
			}

            LogMessage(sFunc, "Populating TreeContext Starts For ILBO Code - " + sILBO + " Completed @ " + System.DateTime.Now.ToString());
			return(null);
		}
		
		/// <summary>
		/// Merges the I2 rows for one tree into oTreeXML, a tc element with a tns list of tn nodes
		/// and an nts list of nt node types, and builds oTreeIncrXML from scratch with only the
		/// rows seen now. Returns true; an exception while reading a row's attributes propagates to
		/// PopulateTreeContext.
		/// </summary>
		private bool BuildTree(string sContextValue, string sTreeID , XmlDocument oOutMTD, Hashtable oDefaultNodeTypeConfig, ref XmlDocument oTreeXML, ref Hashtable cContextItemsTree , ref XmlDocument oTreeIncrXML)
		{
			XmlElement oData_TcNode = null;
			XmlElement oData_IncrTcNode = null;
			XmlElement oData_TNSNode = null;
			XmlElement oData_IncrTNSNode = null;
			XmlElement oData_TNNode = null;
			XmlElement oData_IncrTNNode = null;
			XmlElement oData_NTSNode = null;
			XmlElement oData_IncrNTSNode = null;
			XmlElement oData_NTNode = null;
			XmlElement oData_IncrNTNode = null;

			XmlNodeList oData_I2NodeList;

			string sQuery_Data_TcNode = string.Empty;
			string sQuery_Data_TNSNode = string.Empty;
			string sQuery_Data_NTSNode = string.Empty;

			string oNodeDesc = string.Empty;
			string oTreeNodeID = string.Empty;
			string oParentNodeID = string.Empty;
			string oTreeNodeType = string.Empty;
	
			string oTreecontrol_NodeDesc = string.Empty;
			string oExpandtree = string.Empty;

			string sRootNodeDesc = string.Empty;

			string Tag = string.Empty;
			string fullexpand = string.Empty;
			string updateCachedDataSource = string.Empty;              
			string expandPath = string.Empty;                  
			string childnodespresent = string.Empty;               
			string NodeClick = string.Empty;                    
			string ParentNodeClick = string.Empty;                  
			string HideMultiselectCheckbox = string.Empty;         
			string selected = string.Empty;                        
			string CssClass = string.Empty;  
            string sContext = string.Empty;
            string sContextCur = string.Empty;
            string sILBO = string.Empty;
            XmlNode oRoot = null;

            string[] oSplitCache = new string[20];

			string sFunc = "BuildTree";

			LogMessage(sFunc, "Building Ext Js Tree Started For Tree Control :" + sTreeID + " Started @ " + System.DateTime.Now.ToString());
            
            sILBO = cContextItemsTree["ICT_ILBOCODE"].ToString();
            sContext = "ICT_ILBO_TREE_" + sILBO.ToUpper() + "_" + sTreeID.ToUpper();
            sContextCur = "ICT_ILBO_TREE_" + sILBO.ToUpper() + "_" + sTreeID.ToUpper() + "_CUR";

            // XPath attribute comparison is case-sensitive, so the root row is looked for with
            // parent id 'Root' first and then 'root'.
            sQuery_Data_TcNode = "/VW-TD/tree_data_segment/I2[@jallanix_tree_id='" + sTreeID + "' and @jallanix_parentnode_id='Root']";
            oRoot = oOutMTD.SelectSingleNode(sQuery_Data_TcNode);
            if (oRoot == null)
            {
                sQuery_Data_TcNode = "/VW-TD/tree_data_segment/I2[@jallanix_tree_id='" + sTreeID + "' and @jallanix_parentnode_id='root']";
                oRoot = oOutMTD.SelectSingleNode(sQuery_Data_TcNode);
            }

            if (oRoot != null)
            {
                try
                {
                    sRootNodeDesc = oRoot.Attributes.GetNamedItem("jallanix_node_desc").Value.Trim();
                    // The description packs fields separated by the literal '~#~'; index 8 of the
                    // root's list is the cache-refresh flag. For example,
                    // 'Home~#~~#~Y~#~~#~~#~~#~~#~~#~y' splits into 9 items and gives 'Y' after
                    // ToUpper.
                    oSplitCache = Regex.Split(sRootNodeDesc, "~#~");
                    try
                    {
                        // A description with fewer than nine fields throws here; the empty catch
                        // leaves the flag empty, which means no refresh.
                        updateCachedDataSource = oSplitCache[8].ToUpper();
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception exp1)
                {
                    LogMessage(sFunc, "Exception : " + exp1.Message);

                }
                
            }

            // A refresh drops the stored full tree and the _CUR state and empties sContextValue,
            // so the tree below is rebuilt only from this call's rows; the _INCR key is left for
            // PopulateTreeContext to overwrite.
            if (updateCachedDataSource == "Y")
            {
                if (cContextItemsTree.ContainsKey(sContext).ToString() == "True")
                {
                    cContextItemsTree.Remove(sContext);
                }
                if (cContextItemsTree.ContainsKey(sContextCur).ToString() == "True")
                {
                    cContextItemsTree.Remove(sContextCur);
                }
                sContextValue = "";
            }



			
			// LoadXml replaces whatever the shared document held. If the stored XML has no tc with
			// this id, oData_TcNode stays null and a new document is started below.
			if (sContextValue!=string.Empty) 
			{
				oTreeXML.LoadXml (sContextValue);
				sQuery_Data_TcNode = "/tc[@id='" + sTreeID + "']";
                oData_TcNode = (XmlElement)oTreeXML.SelectSingleNode(sQuery_Data_TcNode);
                LogMessage(sFunc, "Tree XML Loaded");
			}
			if (oData_TcNode == null) 
			{	
				// A fresh full tree is marked fullexpand true, while the incremental tree below
				// always gets false.
				oTreeXML = new XmlDocument();
				oData_TcNode = oTreeXML.CreateElement("tc");
				oTreeXML.AppendChild(oData_TcNode );
				oData_TcNode.SetAttribute("id", sTreeID);
				oData_TcNode.SetAttribute("fullexpand", "true");
			}

            #region "Incr XML"
            // Rebuilt on every call, so it carries only the nodes and node types met in this
            // call's rows.
            oTreeIncrXML = new XmlDocument();
            oData_IncrTcNode = oTreeIncrXML.CreateElement("tc");
            oTreeIncrXML.AppendChild(oData_IncrTcNode);
            oData_IncrTcNode.SetAttribute("id", sTreeID);
            oData_IncrTcNode.SetAttribute("fullexpand", "false");
            #endregion
            #region "Main Node"
            // Existing tns and nts containers are reused, so nodes from earlier calls are kept and
            // updated in place.
            sQuery_Data_TNSNode = "/tc[@id='" + sTreeID + "']/tns";
            oData_TNSNode = (XmlElement)oTreeXML.SelectSingleNode(sQuery_Data_TNSNode);
            if (oData_TNSNode == null) 
            {
                oData_TNSNode = oTreeXML.CreateElement("tns");
                oData_TcNode.AppendChild(oData_TNSNode);
            }


            oData_IncrTNSNode = oTreeIncrXML.CreateElement("tns");
            oData_IncrTcNode.AppendChild(oData_IncrTNSNode);
            #endregion
            #region "Node Config"
            sQuery_Data_NTSNode = "/tc[@id='" + sTreeID + "']/nts";
            oData_NTSNode = (XmlElement)oTreeXML.SelectSingleNode(sQuery_Data_NTSNode);
            if (oData_NTSNode == null) 
            {
                oData_NTSNode = oTreeXML.CreateElement("nts");
                oData_TcNode.AppendChild(oData_NTSNode);
            }

            oData_IncrNTSNode = oTreeIncrXML.CreateElement("nts");
            oData_IncrTcNode.AppendChild(oData_IncrNTSNode);
            #endregion
            // Selects every I2 row of this tree, the root row included, in document order.
            sQuery_Data_TNSNode = "/VW-TD/tree_data_segment/I2[@jallanix_tree_id='" + sTreeID + "']";
            oData_I2NodeList = oOutMTD.SelectNodes(sQuery_Data_TNSNode);
            foreach(XmlNode oI2 in oData_I2NodeList)
            {
                #region "Getting Main Attributes For Node"
                // Node and parent ids are lower-cased, and node ids get their backslashes doubled,
                // so stored ids and the lookups below match whatever case the data uses; parent
                // 'root' is then restored to 'Root'.
                oTreeNodeID = oI2.Attributes.GetNamedItem("jallanix_node_id").Value.Trim().Replace("\\","\\\\").ToLower();
                oParentNodeID = oI2.Attributes.GetNamedItem("jallanix_parentnode_id").Value.Trim().ToLower();
                oNodeDesc = oI2.Attributes.GetNamedItem("jallanix_node_desc").Value.Trim();
                oTreeNodeType = oI2.Attributes.GetNamedItem("jallanix_node_type").Value.Trim();
		
                // Every parsed field is reset for each row, because a description with fewer
                // fields must leave the missing ones empty rather than keep the previous row's
                // values.
                oTreecontrol_NodeDesc = string.Empty;
                Tag=string.Empty;
                childnodespresent=string.Empty;         
                oExpandtree=string.Empty;
                expandPath=string.Empty;               
                HideMultiselectCheckbox=string.Empty;   
                NodeClick=string.Empty;                 
                ParentNodeClick=string.Empty;           
                selected=string.Empty;                  
                fullexpand=string.Empty;
                CssClass=string.Empty;


                // Fields map by position: 0 description, 1 tag, 2 child flag, 3 expand, 4 expand
                // path, 5 checkbox setting, 6 node click, 7 parent click, 8 skipped, 9 fullexpand,
                // 10 selected, 11 css class. Fields past 11 are ignored, and for 'Docs~#~T1~#~Y'
                // only td, tt and ch get values.
                oSplitCache = Regex.Split(oNodeDesc, "~#~");

                int iNode = 0;
                foreach (string s in oSplitCache)
                {
                    switch (iNode)
                    {
                        case 0:
                            oTreecontrol_NodeDesc = s;      //Node Description

                            break;
                        case 1:
                            Tag = s;

                            break;
                        case 2:
                            childnodespresent = s;

                            break;
                        case 3:
                            oExpandtree = s;

                            break;
                        case 4:
                            expandPath = s;

                            break;
                        case 5:
                            HideMultiselectCheckbox = s;

                            break;
                        case 6: 
                            NodeClick = s;
                            break;
                        case 7:
                            ParentNodeClick = s;
                            break;
                        // Index 8 is the cache-refresh flag already read from the root row, so it
                        // is not copied onto nodes.
                        case 8:
                            break;
                        case 9:
                            fullexpand = s; 
                            break;
                        case 10:
                            selected = s;
                            break;
                        case 11:
                            CssClass = s;
                            break;
                    }
                    
                    iNode++;
                }

                
                if (oParentNodeID.ToLower() == "root") oParentNodeID = "Root"; 
                // Any casing of 'true' becomes lower-case 'true'; other values, including empty,
                // pass through unchanged.
                if (fullexpand.ToLower() == "true")fullexpand = "true"; 

                        
                #endregion

				// Only the exact lower-case value 'del' in field 5 takes the removal branch; any
				// other value adds or updates the node.
				if (HideMultiselectCheckbox!="del") {// If Condition Added For Delete Node Feature / Task ID : PC-AC-010/LT01
					sQuery_Data_TNSNode = "/tc[@id='" + sTreeID + "']/tns/tn[@id='" + oTreeNodeID + "']";
					oData_TNNode = (XmlElement) oTreeXML.SelectSingleNode(sQuery_Data_TNSNode);
					if(oData_TNNode == null) 
					{
						oData_TNNode = oTreeXML.CreateElement("tn");
						oData_TNSNode.AppendChild(oData_TNNode);
						oData_TNNode.SetAttribute("id", oTreeNodeID);
					}
					// Attributes are set even on an existing tn, so a repeated node id, in this
					// call or an earlier one, leaves one node carrying the latest row's values.
					oData_TNNode.SetAttribute("pid", oParentNodeID);
					oData_TNNode.SetAttribute("td", oTreecontrol_NodeDesc);
					oData_TNNode.SetAttribute("nt", oTreeNodeType);
					oData_TNNode.SetAttribute("tt", Tag);
					oData_TNNode.SetAttribute("ch", childnodespresent);
					oData_TNNode.SetAttribute("ex",oExpandtree);
					oData_TNNode.SetAttribute("ep",expandPath);
					oData_TNNode.SetAttribute("at",HideMultiselectCheckbox); 
					oData_TNNode.SetAttribute("ic", NodeClick);
					oData_TNNode.SetAttribute("sc", ParentNodeClick);
					oData_TNNode.SetAttribute("sel", selected);
					oData_TNNode.SetAttribute("cls", CssClass);
					// The tb attribute is written only for nodes whose parent is the root.
					if (oParentNodeID.ToLower() == "root") oData_TNNode.SetAttribute("tb", fullexpand);
				} else {
					// If Condition Added For Delete Node Feature / Task ID : PC-AC-010/LT01
					sQuery_Data_TNSNode = "/tc[@id='" + sTreeID + "']/tns/tn[@id='" + oTreeNodeID + "']";
					oData_TNNode = (XmlElement) oTreeXML.SelectSingleNode(sQuery_Data_TNSNode);
					if(oData_TNNode != null) 
					{
						// A 'del' row for an id that is not in the stored tree changes nothing
						// here.
						oData_TNSNode.RemoveChild(oData_TNNode);
					}					
				}		

                // Deleted nodes still go into the incremental tree with at='del', so the
                // incremental XML lists removals as well as additions.
                oData_IncrTNNode = (XmlElement)oTreeIncrXML.SelectSingleNode(sQuery_Data_TNSNode);
                if (oData_IncrTNNode == null)
                {
                    oData_IncrTNNode = oTreeIncrXML.CreateElement("tn");
                    oData_IncrTNSNode.AppendChild(oData_IncrTNNode);
                    oData_IncrTNNode.SetAttribute("id", oTreeNodeID);
                }
                oData_IncrTNNode.SetAttribute("pid", oParentNodeID);
                oData_IncrTNNode.SetAttribute("td", oTreecontrol_NodeDesc);
                oData_IncrTNNode.SetAttribute("nt", oTreeNodeType);
                oData_IncrTNNode.SetAttribute("tt", Tag);
                oData_IncrTNNode.SetAttribute("ch", childnodespresent);
                oData_IncrTNNode.SetAttribute("ex", oExpandtree);
                oData_IncrTNNode.SetAttribute("ep", expandPath);
                oData_IncrTNNode.SetAttribute("at", HideMultiselectCheckbox);
                oData_IncrTNNode.SetAttribute("ic", NodeClick);
                oData_IncrTNNode.SetAttribute("sc", ParentNodeClick);
                oData_IncrTNNode.SetAttribute("sel", selected);
                oData_IncrTNNode.SetAttribute("cls", CssClass);
                if (oParentNodeID.ToLower() == "root") oData_IncrTNNode.SetAttribute("tb", fullexpand);

                // The incremental nt check looks in the full tree and runs before the full tree's
                // nt is created. As a result, a node type gets an nt entry in the incremental XML
                // only when the full tree had none before this row.
                sQuery_Data_NTSNode = "/tc[@id='" + sTreeID + "']/nts/nt[@n='" + oTreeNodeType + "']";
                oData_IncrNTNode = (XmlElement)oTreeXML.SelectSingleNode(sQuery_Data_NTSNode);
                if (oData_IncrNTNode == null)
                {
                    oData_IncrNTNode = oTreeIncrXML.CreateElement("nt");
                    oData_IncrNTSNode.AppendChild(oData_IncrNTNode);
                    oData_IncrNTNode.SetAttribute("n", oTreeNodeType);
                    BuildTreeNode_Configuration(sTreeID, oTreeNodeType, oOutMTD, ref oTreeIncrXML, ref oData_IncrNTNode, oDefaultNodeTypeConfig);
                }

                oData_NTNode = (XmlElement)oTreeXML.SelectSingleNode(sQuery_Data_NTSNode);
                if (oData_NTNode == null)
                {
                    oData_NTNode = oTreeXML.CreateElement("nt");
                    oData_NTSNode.AppendChild(oData_NTNode);
                    oData_NTNode.SetAttribute("n", oTreeNodeType);
                    
                    // Image settings are filled only when the nt is first created, so later config
                    // rows do not reach a node type already stored in the full tree.
                    BuildTreeNode_Configuration(sTreeID, oTreeNodeType, oOutMTD, ref oTreeXML, ref oData_NTNode, oDefaultNodeTypeConfig);
                }
            }

			LogMessage(sFunc, "Building Ext Js Tree Completed For Tree Control :" + sTreeID + " Completed @ " + System.DateTime.Now.ToString());

			return true;
		}

        /// <summary>
        /// Records sTaskName so that UpdateTreeContext writes incremental XML, then updates the
        /// response; sTabName is not read, and the result is true whatever UpdateTreeContext
        /// returns.
        /// </summary>
        public bool GetTaskData_Tree(
           Hashtable cContextItemsTree
           , string sTabName
           , string sTaskName
           , ref XmlNode pScreenInfoNode
           , string[] sTreeControl)
        {
            cContextItemsTree["ICT_ILBO_TREE_TASK"] = sTaskName;

            UpdateTreeContext(cContextItemsTree, sTreeControl, ref pScreenInfoNode);

            return true;
        }

       

        /// <summary>
        /// Works like GetTaskData_Tree without recording a task name, so the choice between full
        /// and incremental XML depends on the task entry as earlier calls left it; sTabName is not
        /// read.
        /// </summary>
        public bool GetScreenData_Tree(
            Hashtable cContextItemsTree
            , string sTabName
            , ref XmlNode pScreenInfoNode
            , string[] sTreeControl)
        {
            UpdateTreeContext(cContextItemsTree, sTreeControl, ref pScreenInfoNode);

            return true;
        }

    	/// <summary>
    	/// Writes two image attributes onto oNtNode. For each one, the first tree_config_segment
    	/// row matching tree id, node type and attribute name supplies the value; otherwise
    	/// Get_DefaultTreeNode_Configuration does. Returns false on an exception, leaving any
    	/// attribute already set in place.
    	/// </summary>
    	private bool BuildTreeNode_Configuration(string sTreeID, string sNodeType, XmlDocument oOutMTD, ref XmlDocument oTreeXML, ref XmlElement oNtNode, Hashtable oDefaultNodeTypeConfig)
		{
			string[] sAttributeName = new string[2];
			string[] sAttributeAlias= new string[2];
			string sAttributeValue = string.Empty;
			string sConfig_QueryNode = string.Empty;
			string sConfig_AttributeValue = string.Empty;

			string FUNC = "BuildTreeNode_Configuration" ;

			int i = 0;

			XmlNodeList oConfigI_NodeList = null;

			LogMessage (FUNC, "Building Tree Node Configuration For Tree ID : " + sTreeID + " Node Type : " + sNodeType + " Started @ " + System.DateTime.Now.ToString());

            try
            {
                // The two arrays are paired by index: vwt_openimage is stored as climg and
                // vwt_closeimage as opimg.
                sAttributeName[0] = "vwt_openimage";
                sAttributeName[1] = "vwt_closeimage";

                sAttributeAlias[0] = "climg";
                sAttributeAlias[1] = "opimg";
                for (i = 0; i <= sAttributeName.GetUpperBound(0); i++)
                {
                    oConfigI_NodeList = null;
                    sConfig_AttributeValue = string.Empty;

                    sConfig_QueryNode = "/VW-TD/tree_config_segment/I[@jallanix_tree_id='" + sTreeID + "' and @jallanix_node_type='" + sNodeType + "' and @jallanix_attribute_name='" + sAttributeName[i] + "']";

                    oConfigI_NodeList = oOutMTD.SelectNodes(sConfig_QueryNode);

                    // SelectNodes yields an empty list when nothing matches, which sends the
                    // lookup to the defaults.
                    if (oConfigI_NodeList == null || oConfigI_NodeList.Count == 0)
                    {
                        sConfig_AttributeValue = Get_DefaultTreeNode_Configuration(sTreeID, sNodeType, sAttributeAlias[i], oDefaultNodeTypeConfig);
                    }
                    else
                    {
                        // Only the first matching row is used; a row without
                        // jallanix_attribute_value throws, and the method ends with false.
                        sConfig_AttributeValue = oConfigI_NodeList.Item(0).Attributes.GetNamedItem("jallanix_attribute_value").Value.Trim();
                    }

                    oNtNode.SetAttribute(sAttributeAlias[i], sConfig_AttributeValue);
                }
            }
            catch (Exception oExp)
            {
                LogMessage(FUNC, "Exception :- " + oExp.Message + " For Tree Control :" + sTreeID);
                return false;
            }

            LogMessage(FUNC, "Building Tree Node Configuration For Tree ID : " + sTreeID + " Node Type : " + sNodeType + " Completed @ " + System.DateTime.Now.ToString());
            return true;
		}

		/// <summary>
		/// Looks up a default image for a tree and node type in oDefaultNodeTypeConfig, falling
		/// back to fixed file names when the key is absent.
		/// </summary>
		private string Get_DefaultTreeNode_Configuration(string sTreeID, string sNodeType, string sAttributeName, Hashtable oDefaultNodeTypeConfig )
		{
			string sKey = string.Empty;
			string sDefaultValue = string.Empty;
			string sValue;

			try
			{
				// The key joins lower-cased parts with '~~'. Tree 'TR1', type 'Folder' and alias
				// 'climg' give 'tr1~~folder~~climg', so the table's keys must be lower case to
				// match.
				sKey = sTreeID.ToLower() + "~~" + sNodeType.ToLower() + "~~" + sAttributeName.ToLower();
				// A missing key makes the Hashtable indexer return null, and calling ToString on
				// it throws; that is how control reaches the fallback below.
				sValue = oDefaultNodeTypeConfig[sKey].ToString();
			}
			catch
			{
                // climg falls back to Folderopen.gif and opimg to Folder.gif; any other alias
                // yields an empty string.
                sAttributeName = sAttributeName.TrimEnd(' ').TrimStart(' ').ToLower();

                switch (sAttributeName)
                {
                    case "climg":
                        sDefaultValue = "Folderopen.gif";
                        break;

                    case "opimg":
                        sDefaultValue = "Folder.gif";
                        break;

                }
				return sDefaultValue;
			}

			return sValue;            
		}

		/// <summary>
		/// Disposes the trace listener once; repeated calls do nothing because of the null check.
		/// </summary>
		public void Clear()
		{
			if ( output != null )
			{
				output.Dispose();
				output = null;
			}
		}


        /// <summary>
        /// Writes 'context : message' to the trace listener. While a debug configuration file
        /// exists at a fixed path, it also appends the same line to that file. Returns an empty
        /// string.
        /// </summary>
        public string LogMessage(string sContext, string sMessage)
        {
            string sFilePath = @"c:\temp\debug.cfg";

            output.WriteLine(sContext + " : " + sMessage);

            // Check if the Debug To File is Enabled
            if (File.Exists(sFilePath))
            {
                try
                {
                    // Opens in append mode, so the file grows across calls; write failures go to
                    // the trace listener and do not reach the caller.
                    StreamWriter oFileStream = new StreamWriter(sFilePath, true);
                    oFileStream.WriteLine(sContext + " : " + sMessage);
                    oFileStream.Close();
                }
                catch (Exception exe)
                {
                    output.WriteLine("LogMesssage : " + exe.Message);
                }
            }

            return "";
        }

        

		/// <summary>
		/// For each tree, copies the tc element with that id from the document's /trqi/ctrqi/tcs
		/// list into the _CUR key, or stores an empty string when there is none; UpdateTreeContext
		/// reads this value later. sTabName is not read, and the result is always true.
		/// </summary>
		public bool UpdateScreenData_Tree(
		     Hashtable cContextItemsTree
			, string sTabName	
			, ref XmlNode pScreenInfoNode
			, string[] sTreeControl)
		{
			string sTreeID = string.Empty;
			string sTreescreenContext = string.Empty;
			string sTreescreenContext_TreeContent = string.Empty;
			string sILBO = cContextItemsTree["ICT_ILBOCODE"].ToString();
			
			string sFunc = "UpdateScreenData_Tree";
			int i = 0;
			
			LogMessage (sFunc, "Updating Screen Data For Tree Control :" + sTreeID + " Started @ " + System.DateTime.Now.ToString());

            for (i = 0; i <= sTreeControl.GetUpperBound(0); i++)
            {

                sTreeID = sTreeControl[i];

                sTreescreenContext = "ICT_ILBO_TREE_" + sILBO.ToUpper() + "_" + sTreeID.ToUpper() + "_CUR";
                sTreescreenContext_TreeContent = string.Empty;

                // The path starts with '/', so it is evaluated from the document root rather than
                // relative to the parent node, which only supplies the starting context.
                if (pScreenInfoNode.ParentNode.SelectSingleNode("/trqi/ctrqi/tcs/tc[@id='" + sTreeID + "']") != null)
                {
                    sTreescreenContext_TreeContent = pScreenInfoNode.ParentNode.SelectSingleNode("/trqi/ctrqi/tcs/tc[@id='" + sTreeID + "']").OuterXml;
                }
                // An empty _CUR value makes UpdateTreeContext skip carrying over selection and
                // scroll state for this tree.
                cContextItemsTree[sTreescreenContext] = sTreescreenContext_TreeContent;
                LogMessage(sFunc, "Updating Response XML For Tree Id: " + sTreeID);
            }

			LogMessage (sFunc, "Updating Screen Data For Tree Control :" + sTreeID + " Completed @ " + System.DateTime.Now.ToString());

			return true;
		}

		/// <summary>
		/// For each tree with a stored full tree, copies st, sl and sel from the _CUR state into
		/// the full XML. It copies each node's st into both the full and incremental XML, then
		/// appends the chosen XML for each tree to a new _treecontent_ element under nci. Returns
		/// false when any step throws; keys already written for earlier trees stay in place.
		/// </summary>
		public bool UpdateTreeContext(
		Hashtable cContextItemsTree
		, string[] sTreeControl
		, ref XmlNode pScreenInfoNode)
		{
			string sTreeID = string.Empty;
			string sContext = string.Empty;
            string sContextIncr = string.Empty;
            string sContextValue = string.Empty;
            string sContextValueIncr = string.Empty;
            string sILBO = cContextItemsTree["ICT_ILBOCODE"].ToString();

            string sNodeID = string.Empty;

            string sView = string.Empty;
            string sStartLevel = string.Empty;
            string sScrollLeft = string.Empty;
            string sSelectedNode = string.Empty;

            string sFUNC = "UpdateTreeContext";

			XmlNode oNci = null;
            XmlElement oTreeContentNode = null;
            XmlElement oTreeContent = null;
            XmlNodeList oChildNodeList = null;
            XmlDocument oOldXML = new XmlDocument();
            XmlDocument oCurrentXML = new XmlDocument();
            XmlDocument oIncrXML = new XmlDocument();

            XmlElement oOldTreeContent = null;
            XmlElement oCurTreeContent =null;
            XmlElement oSelTreeContent = null;
            XmlDocument oScreenInfoNodeOwnerDocument = pScreenInfoNode.OwnerDocument;
			
			int i = 0;

			LogMessage (sFUNC, "UpdateTreeContext For ILBO Code : " + sILBO + " Started @ " + System.DateTime.Now.ToString());

            try
            {
                for (i = 0; i <= sTreeControl.GetUpperBound(0) ; i++)
                {

                    sTreeID = sTreeControl[i];
                    sContext = "ICT_ILBO_TREE_" + sILBO.ToUpper() + "_" + sTreeID.ToUpper();
                    sContextValue = string.Empty;

                    sContextIncr = "ICT_ILBO_TREE_" + sILBO.ToUpper() + "_" + sTreeID.ToUpper() + "_INCR";

                    // Trees with no stored full tree are skipped here and also add nothing to the
                    // response below.
                    if (cContextItemsTree.ContainsKey(sContext).ToString() == "True")
                    {
                        sContextValue = cContextItemsTree[sContext].ToString();

                        if (cContextItemsTree.ContainsKey(sContextIncr).ToString() == "True")
                            sContextValueIncr = cContextItemsTree[sContextIncr].ToString();
                    


                        oCurrentXML = new XmlDocument();
                        oCurrentXML.LoadXml(sContextValue);

                        oIncrXML = new XmlDocument();
                        // LoadXml rejects an empty string, so a tree whose full key exists needs a
                        // parseable _INCR value; otherwise the exception ends the method with
                        // false.
                        oIncrXML.LoadXml(sContextValueIncr);
                    

                        // The full and _INCR keys are written back only when a _CUR key exists;
                        // with an empty _CUR value they are rewritten unchanged.
                        if (cContextItemsTree.ContainsKey(sContext+ "_CUR").ToString() == "True")
                        {
                            sContextValue = cContextItemsTree[sContext + "_CUR"].ToString();

                            if (sContextValue != string.Empty)
                            {
                                oOldXML = new XmlDocument();
                                oOldXML.LoadXml(sContextValue);


                                oSelTreeContent = (XmlElement)oOldXML.SelectSingleNode("/tc[@id='" + sTreeID + "']");

                                if (oSelTreeContent != null)
                                {
                                    // Tree-level start level, scroll position and selection come
                                    // from the tc element saved by UpdateScreenData_Tree.
                                    sStartLevel = oSelTreeContent.GetAttribute("st");
                                    sScrollLeft = oSelTreeContent.GetAttribute("sl");
                                    sSelectedNode = oSelTreeContent.GetAttribute("sel");
                                }

                            


                                oOldTreeContent = (XmlElement)oCurrentXML.SelectSingleNode("/tc[@id='" + sTreeID + "']");
                                oCurTreeContent = (XmlElement)oCurrentXML.SelectSingleNode("/tc[@id='" + sTreeID + "']");
                                if (oOldTreeContent != null)
                                {
                                    sView = oOldTreeContent.GetAttribute("sel");
                                    // A selection in the stored tree wins; the saved selection is
                                    // used only when the stored value is empty or just the '~#~'
                                    // separator.
                                    if (sView == "" || sView == "~#~")
                                        oOldTreeContent.SetAttribute("sel", sSelectedNode);
                                    oOldTreeContent.SetAttribute("st", sStartLevel);
                                    oOldTreeContent.SetAttribute("sl", sScrollLeft);
                                }
                                if (oCurTreeContent != null)
                                {
                                    sView = oCurTreeContent.GetAttribute("sel");
                                    if (sView == "" || sView == "~#~")
                                        oCurTreeContent.SetAttribute("sel", sSelectedNode);
                                    oCurTreeContent.SetAttribute("st", sStartLevel);
                                    oCurTreeContent.SetAttribute("sl", sScrollLeft);
                                }

                                // Update START LEVEL OF EACH NODE

                                oChildNodeList = oOldXML.SelectNodes("/tc[@id='" + sTreeID + "']/tns/tn");

                                // Copies each saved node's st onto the node with the same id in
                                // the full and incremental trees. Nodes absent from either tree
                                // are skipped, and saved nodes with no id are ignored.
                                foreach (XmlElement oChildNode in oChildNodeList)
                                {
                                    sNodeID = oChildNode.GetAttribute("id");
                                    if(sNodeID!=""){
                                        sStartLevel = oChildNode.GetAttribute("st");
                                        oCurTreeContent = (XmlElement)oCurrentXML.SelectSingleNode("/tc[@id='" + sTreeID + "']/tns/tn[@id='" + sNodeID + "']");
                                        if (oCurTreeContent != null)
                                            oCurTreeContent.SetAttribute("st", sStartLevel);

                                        oTreeContent = (XmlElement)oIncrXML.SelectSingleNode("/tc[@id='" + sTreeID + "']/tns/tn[@id='" + sNodeID + "']");
                                        if (oTreeContent != null)
                                            oTreeContent.SetAttribute("st", sStartLevel);
                                    }
                                }
                            }
                            cContextItemsTree[sContext] = oCurrentXML.OuterXml;
                            cContextItemsTree[sContextIncr] = oIncrXML.OuterXml;
                        }

                    }
                    
                    LogMessage (sFUNC, "UpdateTreeContext For ILBO Code : " + sILBO + " Completed @ " + System.DateTime.Now.ToString());
                    
                }

                // '//nci' searches the whole owner document, not just below pScreenInfoNode; an
                // nci is appended to the screen info node only when none exists.
                oNci = pScreenInfoNode.SelectSingleNode("//nci");
                if (oNci == null)
                {
                    oNci = oScreenInfoNodeOwnerDocument.CreateElement("nci");
                    pScreenInfoNode.AppendChild(oNci);
                }
                // A new _treecontent_ element is appended on each call, so repeated calls add
                // further elements under the same nci.
                oTreeContentNode = oScreenInfoNodeOwnerDocument.CreateElement("_treecontent_");
                oNci.AppendChild(oTreeContentNode);

                for (int j = 0; j <= sTreeControl.GetUpperBound(0); j++)
                {

                    sTreeID = sTreeControl[j];
                    sContext = "ICT_ILBO_TREE_" + sILBO.ToUpper() + "_" + sTreeID.ToUpper();
                    if (cContextItemsTree.ContainsKey(sContext).ToString() == "True")
                    {
                        // An empty-string task entry sends the full tree. Otherwise the
                        // incremental tree is sent and the entry is cleared, so later trees in
                        // this loop get their full XML.
                        if (cContextItemsTree["ICT_ILBO_TREE_TASK"] == (object)"")
                        {
                            sContextValue = cContextItemsTree[sContext].ToString();
                        }
                        else
                        {
                            sContextValue = cContextItemsTree[sContext + "_INCR"].ToString();
                            cContextItemsTree["ICT_ILBO_TREE_TASK"] = "";

                        }

                        // Appending through InnerXml reparses the existing children together with
                        // the new XML, so each stored value must be a well-formed fragment.
                        oTreeContentNode.InnerXml = oTreeContentNode.InnerXml + sContextValue;
                    }
            
                }
				return true;

            }
            catch (Exception e)
            {
                LogMessage(sFUNC, "Exception ex: " + e.Message);
                return false;
            }
            finally
            {
                LogMessage(sFUNC, "UpdateTreeContext Completed");
            }

            
		}

        /// <summary>
        /// Removes the full, _CUR and _INCR keys of each listed tree, so the next
        /// PopulateTreeContext starts from an empty tree; absent keys are skipped. ICT_ILBOCODE is
        /// read before the try block, so its absence reaches the caller instead of returning false.
        /// </summary>
        public bool ResetTreeControls(
        Hashtable cContextItemsTree
        , string[] sTreeControl)
        {
            string sFUNC = "ResetTreeControls";
            string sTreeID = string.Empty;
            string sContext = string.Empty;
            string sContextCUR = string.Empty;
            string sContextINCR = string.Empty;
            string sILBO = cContextItemsTree["ICT_ILBOCODE"].ToString();

            int i = 0;

            try
            {

                for (i = 0; i <= sTreeControl.GetUpperBound(0); i++)
                {
                    sTreeID = sTreeControl[i];
                    sContext = "ICT_ILBO_TREE_" + sILBO.ToUpper() + "_" + sTreeID.ToUpper();
                    sContextCUR = "ICT_ILBO_TREE_" + sILBO.ToUpper() + "_" + sTreeID.ToUpper() + "_CUR";
                    sContextINCR = "ICT_ILBO_TREE_" + sILBO.ToUpper() + "_" + sTreeID.ToUpper() + "_INCR";

                    if (cContextItemsTree.ContainsKey(sContext).ToString() == "True")
                    {
                        cContextItemsTree.Remove(sContext);
                    }

                    if (cContextItemsTree.ContainsKey(sContextCUR).ToString() == "True")
                    {
                        cContextItemsTree.Remove(sContextCUR);
                    }

                    if (cContextItemsTree.ContainsKey(sContextINCR).ToString() == "True")
                    {
                        cContextItemsTree.Remove(sContextINCR);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                LogMessage(sFUNC, "Exception ex: " + e.Message);
                return false;
            }
        
        }

    }
}
