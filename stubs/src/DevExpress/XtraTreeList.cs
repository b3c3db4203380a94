// Stands in for DevExpress.XtraTreeList, which can't be had here: the tree list is a Windows Forms TreeView
// showing each node's first value; state images come from StateImageList through GetStateImage, and
// with OptionsBehavior.DragNodes a dragged node is offered to the control's DragDrop as a TreeListNode.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode : TreeNode
    {
        internal TreeListNode(string text) : base(text)
        {
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Caption { get; set; }
        public int VisibleIndex { get; set; }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public TreeListColumn Add()
        {
            TreeListColumn column = new TreeListColumn();
            Add(column);
            return column;
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Cell }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node)
        {
            Node = node;
            // Any point on a node's row counts as Cell here, even over its expand button or
            // indent. DevExpress reports other HitInfoType values for those places.
            HitInfoType = node != null ? HitInfoType.Cell : HitInfoType.None;
        }

        public HitInfoType HitInfoType { get; }
        public TreeListNode Node { get; }
    }

    public class GetStateImageEventArgs : EventArgs
    {
        internal GetStateImageEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
        public int NodeImageIndex { get; set; } = -1;
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class TreeListOptionsBehavior
    {
        private readonly TreeList owner;
        internal TreeListOptionsBehavior(TreeList owner) { this.owner = owner; }

        public bool DragNodes { get { return owner.AllowDrop; } set { owner.AllowDrop = value; } }
    }

    public class TreeListOptionsSelection
    {
        public bool UseIndicatorForSelection { get; set; }
    }

    public class TreeListOptionsView
    {
        private readonly TreeList owner;
        internal TreeListOptionsView(TreeList owner) { this.owner = owner; }

        public bool ShowButtons { get { return owner.ShowPlusMinus; } set { owner.ShowPlusMinus = value; } }
    }

    /// <summary>The selected nodes: the focused node, if any.</summary>
    public class TreeListMultiSelection
    {
        private readonly TreeList owner;
        internal TreeListMultiSelection(TreeList owner) { this.owner = owner; }

        public int Count { get { return owner.FocusedNode != null ? 1 : 0; } }

        public TreeListNode this[int index]
        {
            get
            {
                if (index != 0 || owner.FocusedNode == null) throw new ArgumentOutOfRangeException(nameof(index));
                return owner.FocusedNode;
            }
        }
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        private object stateImageList;
        private TreeListNode pressedNode;

        public TreeList()
        {
            HideSelection = false;
            FullRowSelect = true;
            LabelEdit = true;
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            OptionsBehavior = new TreeListOptionsBehavior(this);
            OptionsSelection = new TreeListOptionsSelection();
            OptionsView = new TreeListOptionsView(this);
            Selection = new TreeListMultiSelection(this);
        }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; }
        public TreeListOptionsSelection OptionsSelection { get; }
        public TreeListOptionsView OptionsView { get; }
        public TreeListMultiSelection Selection { get; }

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event GetStateImageEventHandler GetStateImage;
        /// <summary>Raised before a node's text is edited in place; Cancel keeps it read-only.</summary>
        public event CancelEventHandler ShowingEditor;

        /// <summary>An ImageCollection whose images GetStateImage indexes.</summary>
        public object StateImageList
        {
            get { return stateImageList; }
            set
            {
                stateImageList = value;
                ImageList = (value as ImageCollection)?.Images.List;
                UpdateStateImages(Nodes);
            }
        }

        public TreeListNode FocusedNode
        {
            get { return SelectedNode as TreeListNode; }
            set { SelectedNode = value; }
        }

        public void SetFocusedNode(TreeListNode node)
        {
            SelectedNode = node;
        }

        /// <summary>nodeData holds the column values (an object[]); the node shows the first one.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            object[] values = nodeData as object[];
            object first = values != null ? (values.Length > 0 ? values[0] : null) : nodeData;
            TreeListNode node = new TreeListNode(first == null ? "" : first.ToString());
            (parentNode != null ? parentNode.Nodes : Nodes).Add(node);
            return node;
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        /// <summary>Ends the load and asks GetStateImage for the image of every node (Tags are set by now).</summary>
        public void EndUnboundLoad()
        {
            // GetStateImage is asked only here and when StateImageList is set, so a node added or
            // given a new Tag later keeps its old image. DevExpress asks for the image as nodes
            // are drawn.
            UpdateStateImages(Nodes);
            EndUpdate();
        }

        private void UpdateStateImages(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                TreeListNode node = n as TreeListNode;
                if (node != null && ImageList != null)
                {
                    GetStateImageEventArgs e = new GetStateImageEventArgs(node);
                    GetStateImage?.Invoke(this, e);
                    node.ImageIndex = node.SelectedImageIndex = e.NodeImageIndex;
                }
                UpdateStateImages(n.Nodes);
            }
        }

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            return new TreeListHitInfo(GetNodeAt(pt) as TreeListNode);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // The args are empty and DrawDefault is always set, so a handler can't change how a
            // node is drawn. In DevExpress, the args carry the node, column and appearance.
            CustomDrawNodeCell?.Invoke(this, new CustomDrawNodeCellEventArgs());
            e.DrawDefault = true;
            base.OnDrawNode(e);
        }

        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            if (args.Cancel) e.CancelEdit = true;
            base.OnBeforeLabelEdit(e);
        }

        /// <summary>The node pressed on is the one dragged (Mono's ItemDrag may name the selected node instead).</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressedNode = GetNodeAt(e.Location) as TreeListNode;
            base.OnMouseDown(e);
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            TreeListNode node = pressedNode ?? e.Item as TreeListNode;
            if (AllowDrop && node != null && e.Button == MouseButtons.Left)
                DoDragDrop(node, DragDropEffects.Move);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            // Only the drag effect is set here, and nothing moves the node on drop, so the
            // control's DragDrop handler has to. DevExpress moves dragged nodes itself.
            e.Effect = e.Data.GetDataPresent(typeof(TreeListNode)) ? DragDropEffects.Move : DragDropEffects.None;
            base.OnDragOver(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
