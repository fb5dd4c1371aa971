// Stand-in for DevExpress.XtraTreeList (DevExpress not served here): a tree list over nodes that
// hold one value per column, with node ids, selection, expansion and check marks.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeList : Control
    {
        private int _nextId;

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListNodes Nodes { get; } = new TreeListNodes();
        public TreeListNode FocusedNode { get; set; }

        /// <summary>Adds a node with one value per column under parentNode, or at the root when it is null. Ids follow the order nodes are added in.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(_nextId++, (object[])nodeData, this);
            (parentNode == null ? Nodes : parentNode.Nodes).Add(node);
            return node;
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly object[] _values;

        internal TreeListNode(int id, object[] values, TreeList treeList)
        {
            Id = id;
            _values = values;
            TreeList = treeList;
        }

        public int Id { get; }
        public TreeList TreeList { get; }
        public TreeListNodes Nodes { get; } = new TreeListNodes();
        public bool HasChildren => Nodes.Count > 0;
        public bool Selected { get; set; }
        public bool Expanded { get; set; }
        public bool Checked { get; set; }

        /// <summary>The value in the column's position, or null.</summary>
        public object GetValue(TreeListColumn column)
        {
            var index = TreeList.Columns.IndexOf(column);
            return index >= 0 && index < _values.Length ? _values[index] : null;
        }

        public string GetDisplayText(TreeListColumn column)
        {
            return GetValue(column)?.ToString() ?? string.Empty;
        }

        /// <summary>Checks the node and all nodes below it.</summary>
        public void CheckAll()
        {
            SetChecked(true);
        }

        public void UncheckAll()
        {
            SetChecked(false);
        }

        private void SetChecked(bool value)
        {
            Checked = value;
            foreach (var node in Nodes)
                node.SetChecked(value);
        }
    }

    public class TreeListNodes : Collection<TreeListNode>
    {
    }
}
