/*
 * Shows the active label's elements as a tree and turns clicks and drags on element nodes into
 * events for the owner. RefreshExplorer rebuilds the tree from the draw area's GraphicsList. Each
 * handler sets the tree's Tag before raising its event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DrawToolLib;
using WeifenLuo.WinFormsUI.Docking;

namespace DockForms
{
    /// <summary>
    /// The elements of the active label as a tree: the label at the root, one node per element in drawing order,
    /// each node's Tag its index. Events carry the tree as sender, its Tag set to the index of the node concerned.
    /// </summary>
    public class LabelExplorer : DockContent
    {
        public delegate void TreeNodeClickEventHandler(object sender, TreeViewEventArgs e);
        public delegate void TreeNodeMoveEventHandler(object sender, NodeMoveEventArgs e);
        public event TreeNodeClickEventHandler TreeNodeClickEvent;
        public event TreeNodeMoveEventHandler TreeNodeMoveEvent;

        TreeView treeView = new TreeView();

        public LabelExplorer()
        {
            Name = "LabelExplorer";
            Text = TabText = "Label explorer";
            HideOnClose = true;
            treeView.Name = "treeView";
            treeView.Dock = DockStyle.Fill;
            // Keeps the selected node highlighted while focus is in the draw area.
            treeView.HideSelection = false;
            // Without this, DragOver and DragDrop are never raised.
            treeView.AllowDrop = true;
            treeView.NodeMouseClick += OnNodeMouseClick;
            treeView.ItemDrag += OnNodeDrag;
            treeView.DragOver += OnNodeDragOver;
            treeView.DragDrop += OnNodeDrop;
            Controls.Add(treeView);
        }

        public void ResetExplorer(string docName)
        {
            treeView.Nodes.Clear();
            // A null or empty name leaves the tree empty, so RefreshExplorer adds no element
            // nodes.
            if (!string.IsNullOrEmpty(docName))
                treeView.Nodes.Add(docName);
        }

        public void RefreshExplorer(string docName, DrawArea drawArea)
        {
            treeView.BeginUpdate();
            ResetExplorer(docName);
            if (treeView.Nodes.Count > 0)
            {
                // Tags are the list indexes at this moment; a later reorder only renumbers them at
                // the next refresh.
                for (int i = 0; i < drawArea.GraphicsList.Count; i++)
                {
                    TreeNode node = treeView.Nodes[0].Nodes.Add(drawArea.GraphicsList[i].ToString());
                    node.Tag = i;
                }
                treeView.Nodes[0].Expand();
            }
            treeView.EndUpdate();
        }

        void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A click on the root sets Tag to null, since the root has no Tag.
            treeView.Tag = e.Node.Tag;
            if (TreeNodeClickEvent != null)
                TreeNodeClickEvent(treeView, new TreeViewEventArgs(e.Node, TreeViewAction.ByMouse));
        }

        void OnNodeDrag(object sender, ItemDragEventArgs e)
        {
            // The root node has no Tag, so it cannot be dragged.
            if (((TreeNode)e.Item).Tag != null)
                treeView.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        void OnNodeDragOver(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(TreeNode)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        // An element node dropped onto another element node: that element moves to the other's place in the drawing order.
        void OnNodeDrop(object sender, DragEventArgs e)
        {
            TreeNode source = (TreeNode)e.Data.GetData(typeof(TreeNode));
            // Drag coordinates are in screen pixels, hence the conversion before the hit test.
            TreeNode dest = treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y)));
            // Drops onto the root, onto empty space or onto the node itself raise nothing.
            // Dragging node 3 onto node 1 raises SourceIndex 3, DestIndex 1.
            if (source == null || dest == null || source.Tag == null || dest.Tag == null || source == dest)
                return;
            treeView.Tag = source.Tag;
            if (TreeNodeMoveEvent != null)
                TreeNodeMoveEvent(treeView, new NodeMoveEventArgs { SourceIndex = (int)source.Tag, DestIndex = (int)dest.Tag });
        }
    }
}
