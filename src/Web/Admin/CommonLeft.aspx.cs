using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using BLL.Admin;
using System.Collections;

namespace Web.Admin
{
    public partial class CommonLeft : System.Web.UI.Page
    {
        private DataTable _dataTable;

        /// <summary>
        /// 页面载入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                ShowTree();
            }
        }


        /// <summary>
        /// 加载列表
        /// </summary>
        private void ShowTree()
        {
            // Clearing first keeps a repeated call from appending a second copy of every node.
            GroupTree.Nodes.Clear();
            InitTree();
            // Top-level nodes are the rows whose parentId is "0"; each call binds one level and
            // recurses for the next.
            BindTree(GroupTree.Nodes, "0");
            //多层菜单闭合
            GroupTree.CollapseAll();
            // Indexes the first root, so this throws when no MaintFlag=1 row has parentId "0".
            GroupTree.Nodes[0].Expand();   //首条树菜单展开
        }

        /// <summary>
        /// 初始化树型列表的节点和数据源
        /// </summary>
        private void InitTree()
        {
            ArrayList al_contion = new ArrayList();//查询条件
            al_contion.Add("MaintFlag=1");

            // Only rows with MaintFlag=1 become nodes; _dataTable must be set before BindTree
            // runs.
            _dataTable = CommonManage.GetTablesList(al_contion);
        }


        /// <summary>
        /// 递归显示所有节点
        /// </summary>
        /// <param name="nds"></param>
        /// <param name="parentId"></param>
        private void BindTree(TreeNodeCollection nds, string parentId)
        {
            
            TreeNode nd = null;
            // Recursion stops at rows with no children; the parent links must not form a cycle, or
            // this recurses until the stack overflows.
            foreach (DataRow dr in _dataTable.Select(("parentId='" + parentId + "'")))
            {
                nd = new TreeNode(dr["name"].ToString(), dr["id"].ToString());
                // Children of "0" and of "@" are headings only: clicking them raises no
                // SelectedNodeChanged.
                if (parentId == "0")
                {
                    nd.SelectAction = TreeNodeSelectAction.None;
                }
                if (parentId == "@")
                {
                    nd.SelectAction = TreeNodeSelectAction.None;
                }


                nds.Add(nd);
                BindTree(nd.ChildNodes, Convert.ToString(dr["id"]));
                
            }
        }

        /// <summary>
        /// Walks up to the top-level ancestor; a root node returns itself.
        /// </summary>
        protected TreeNode getParentNode(TreeNode node)
        {
            TreeNode nodeParent = node.Parent;
            TreeNode nodeReturn = null;
            if (nodeParent == null)
            {
                nodeReturn = node;
            }
            else
            {
               nodeReturn =  getParentNode(nodeParent);
            }

            return nodeReturn;
                
        }
        protected void GroupTree_SelectedNodeChanged(object sender, EventArgs e)
        {
            TreeNode nd = GroupTree.SelectedNode;
            TreeNode ndParent = getParentNode(nd);
            string tableName = nd.Value.Trim();  //子节点
            // The selected node's value is the row id; the client script url() reads it from this
            // hidden field.
            hid_TableName.Value = tableName;
            Page.RegisterStartupScript("跳转", "<script> url()</script>");
        }


    }
}
