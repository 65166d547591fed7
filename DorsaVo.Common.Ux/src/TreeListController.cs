/*
 * Loads a generic tree into a DevExpress TreeList as unbound rows, one row per tree node, with
 * each row's cells read from named properties of that node's value. The public Fill calls wrap a
 * recursive walk in a bulk unbound load. The walk appends each node under its parent's grid node
 * and gets the cell values by reflection.
 */
namespace DorsaVo.Common.Ux
{
    using System.Collections.Generic;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Services;
    using DorsaVo.Common.Tools;
    using DorsaVo.Common.Tools.Ux;

    public static class TreeListController
    {
        /// <summary>
        /// Shows the root node as the top row.
        /// </summary>
        public static void Fill<T>(Tree<T> tree, TreeList treeList, params string[] propertyNamesToShow)
        {
            Fill(tree, treeList, true, propertyNamesToShow);
        }

        public static void Fill<T>(Tree<T> tree, TreeList treeList, bool showRoot, params string[] propertyNamesToShow)
        {
            treeList.BeginUnboundLoad();
            // The finally block ends the unbound load even if appending a node or reading a
            // property throws.
            try
            {
                FillNodes(tree, treeList, showRoot, null, propertyNamesToShow);

            }
            finally
            {
                treeList.EndUnboundLoad();
            }
        }
        #region privat methods
        /// <summary>
        /// If showNode is false, currNode stays null, so the children get the same null parent that
        /// was passed in for this node. Only the first call can pass false, because the recursion
        /// always passes true.
        /// </summary>
        private static void FillNodes<T>(TreeNode<T> treeNode, TreeList treeList, bool showNode, TreeListNode parentNode, params string[] propertyNamesToShow)
        {
            TreeListNode currNode = null;
            if (showNode)
            {
                currNode = treeList.AppendNode(GetProperties(treeNode, propertyNamesToShow), parentNode);
            }
            foreach (var child in treeNode.Children)
            {
                FillNodes(child, treeList, true, currNode, propertyNamesToShow);
            }
        }
        private static object[] GetProperties<T>(TreeNode<T> treeNode, params string[] propertyNamesToShow)
        {
            List<object> result = new List<object>();
            // Cell values follow the order of propertyNamesToShow, so a property's position in
            // that list is the column it fills.
            foreach (var item in propertyNamesToShow)
            {
                result.Add(ReflectionHelper.GetPropertyValue(treeNode.Value, item, false));
            }
            return result.ToArray();
        }
        #endregion
    }
}
