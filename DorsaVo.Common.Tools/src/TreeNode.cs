/*
 * A generic tree in which each node holds a value, a Parent link and a TreeNodeList of children
 * that records its owning node, so adding through that list sets the child's Parent. Depth and
 * Root walk the Parent links upward. Dispose raises the node's Disposing event and then disposes
 * its children recursively, so a parent's event fires before its children's. Tree and Subtree add
 * only constructors.
 */
using System;
using System.Collections.Generic;

namespace DorsaVo.Common.Tools
{
	public class TreeNode<T> : IDisposable
	{
		public event EventHandler Disposing;

		public TreeNode()
		{
			this.Parent = null;
			this.Children = new TreeNodeList<T>(this);
		}

		public TreeNode(T value)
			: this()
		{
			this.Value = value;
		}

		public TreeNode(TreeNodeList<T> children)
			: this(null, children)
		{
		}

		public TreeNode(TreeNode<T> parent)
			: this(parent, null)
		{
		}

		public TreeNode(TreeNode<T> parent, TreeNodeList<T> children) : this()
		{
			this.Parent = parent;
			if (children != null)
			{
				// A passed-in list is adopted and made to point at this node, and so are the children
				// already in it.
				this.Children = children;
				foreach (var child in children)
				{
					child.Parent = this;
				}
			}
			else if (Children == null)
			{
				this.Children = new TreeNodeList<T>(this);
			}

			// Points the list at this node, because a list passed in may have been created for
			// another node.
			this.Children.Parent = this;
		}

		public TreeNodeList<T> Children { get; private set; }

		/// <summary>
		/// Counts the edges up to the root, so the root is 0, its child is 1 and a grandchild is 2.
		/// </summary>
		public int Depth
		{
			get
			{
				var depth = 0;
				var treeNode = this;
				while (treeNode.Parent != null)
				{
					treeNode = treeNode.Parent;
					++depth;
				}
				return depth;
			}
		}

		public bool IsDisposed { get; private set; }

		public TreeNode<T> Parent { get; set; }

		public TreeNode<T> Root
		{
			get
			{
				var treeNode = this;
				while (treeNode.Parent != null)
				{
					treeNode = treeNode.Parent;
				}
				return treeNode;
			}
		}

		public T Value { get; set; }

		public virtual void Dispose()
		{
			// A second Dispose throws ObjectDisposedException instead of raising Disposing again.
			this.CheckDisposed();
			this.OnDisposing();
			foreach (var current in this.Children)
			{
				current.Dispose();
			}
			this.IsDisposed = true;
		}

		public override string ToString()
		{
			string s1 = "V: {0}";
			string s2;
			if (Value != null)
				s2 = Value.ToString();
			else
				s2 = "NULL";
			string s = string.Format(s1, s2);
			// For example, a leaf holding 5 directly under the root gives "V: 5 | D: 1, C: 0".
			s += string.Format(" | D: {0}, C: {1}", this.Depth, this.Children.Count);
			if (this.Root == this)
				s += " (ROOT)";
			return s;
		}

		protected void CheckDisposed()
		{
			if (this.IsDisposed)
				throw new ObjectDisposedException(this.GetType().Name);
		}

		protected void OnDisposing()
		{
			if (this.Disposing == null)
				return;
			this.Disposing(this, EventArgs.Empty);
		}
	}

	public class Subtree<T> : TreeNode<T>
	{
		public Subtree()
		{
		}
	}

	public class Tree<T> : TreeNode<T>
	{
		public Tree()
		{
		}

		public Tree(T rootValue)
			: base(rootValue)
		{
		}
	}

    public class TreeNodeList<T> : List<TreeNode<T>>
    {
        public TreeNode<T> Parent;

		public TreeNodeList(TreeNode<T> parent)
        {
            this.Parent = parent;
        }

        /// <summary>
        /// This hides List.Add rather than overriding it, so adding through a
        /// List&lt;TreeNode&lt;T&gt;&gt; reference does not set Parent. The node is also not
        /// removed from any earlier parent's list.
        /// </summary>
        public TreeNode<T> Add(TreeNode<T> node)
        {
            base.Add(node);
            node.Parent = this.Parent;
            return node;
        }

        public TreeNode<T> Add(T value)
        {
            var treeNode = new TreeNode<T>();
            treeNode.Value = value;
            return this.Add(treeNode);
        }

        public override string ToString()
        {
            return "C: " + Count.ToString();
        }
    }
}
