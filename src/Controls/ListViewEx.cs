using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelsaVik.ShiftSimulator.Utils.Config.Controls
{
    /// <summary>
    /// Details view list that draws its own rows and lets the user reorder rows by dragging them
    /// inside the list.
    /// </summary>
    public class ListViewEx : ListView
    {
        private const string cReorder = "Reorder";

        public bool IsAllowRowReorder
        {
            get
            {
                return _allowRowReorder;
            }
            set
            {
                _allowRowReorder = value;
                // Dropping is only accepted while reordering is allowed, so both flags change
                // together.
                AllowDrop = value;
            }
        }

        [Browsable(false)]
        public new bool OwnerDraw { get { return base.OwnerDraw; } set { base.OwnerDraw = value; } }
        [Browsable(false)]
        public new View View { get { return base.View; } }
        /// <summary>
        /// Built-in sorting is always forced off; column sorting goes through ListViewItemSorter.
        /// </summary>
        public new SortOrder Sorting { get { return SortOrder.None; } set { base.Sorting = SortOrder.None; } }

        private bool _allowRowReorder = true;

        public ListViewEx()
        {
            IsAllowRowReorder = true;
            // Owner draw must stay on for OnDrawSubItem to paint the selection border.
            base.OwnerDraw = true;
            base.View = View.Details;
        }

        public void ClearSortImagesIntoColumn()
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                // Resets every column header to image 0, which is taken as the unsorted image.
                this.Columns[i].ImageIndex = 0;
            }
        }
        public void DisableDefaultSort()
        {
            this.ClearSortImagesIntoColumn();
            this.ListViewItemSorter = new EmptyComparer();
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            // Sorting is switched off before items move; otherwise an active sorter would put the
            // inserted items back in sorted order.
            this.DisableDefaultSort();
            base.OnDragDrop(e);

            if (!IsAllowRowReorder || this.SelectedItems.Count == 0)
                return;

            // Retrieve the client coordinates of the drop location.
            Point targetPoint = this.PointToClient(new Point(e.X, e.Y));

            // Retrieve the index of the item closest to the drop location.
            ListViewItem targetItem = this.GetItemAt(targetPoint.X, targetPoint.Y);

            // Confirm that the item is not null. A null reference is returned if the drop location isn't within the bounds of an item.

            // Return if the item is not be found.
            if (targetItem == null)
                return;

            // Example: dragging the item at 1 onto the item at 4 gives 5, so it lands after the
            // target.
            int targetIndex = targetItem.Index;

            // When moving items down, insert them after the target item.
            if (targetIndex > this.SelectedItems[0].Index)
                targetIndex++;

            // Construct a temporary collection to store the items being moved.
            ArrayList temp = new ArrayList(this.SelectedItems);
            // The moved items themselves are taken out and put back at the target, because an item
            // cannot sit in the list twice, and Mono still refers to the dragged item after the
            // drop. Each item taken out above the target moves the target up by one.
            foreach (ListViewItem item in temp)
            {
                if (item.Index < targetIndex)
                    targetIndex--;
                this.Items.Remove(item);
            }
            // Inserting in reverse at the same index keeps the moved items in their original
            // relative order.
            for (int i = temp.Count - 1; i >= 0; i--)
            {
                ListViewItem item = (ListViewItem)temp[i];
                this.Items.Insert(targetIndex, item);
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            // SetEffect only blocks the drag and returns true when reordering is off or no text
            // data is present.
            if (SetEffect(e))
                return;

            // Retrieve the client coordinates of the drop location.
            Point targetPoint = this.PointToClient(new Point(e.X, e.Y));

            // Retrieve the index of the item closest to the drop location.
            ListViewItem targetItem = this.GetItemAt(targetPoint.X, targetPoint.Y);

            // Confirm that the mouse cursor is not over the currently selected item.
            // Provide a visual cue to the user that the item being dragged is over a valid drop location.

            if (targetItem == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // Dropping onto one of the dragged items is refused, because that move would change
            // nothing.
            foreach (ListViewItem i in this.SelectedItems)
            {
                if (i.Index == targetItem.Index)
                {
                    e.Effect = DragDropEffects.None;

                    targetItem.EnsureVisible();
                    return;
                }
            }

            base.OnDragOver(e);

            // Only the exact "Reorder" string started by OnItemDrag counts, so text dragged in
            // from elsewhere is refused.
            if ((string)e.Data.GetData(cReorder.GetType()) == cReorder)
            {
                e.Effect = DragDropEffects.Move;
                targetItem.EnsureVisible();
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);

            if (SetEffect(e))
                return;

            if ((string)e.Data.GetData(cReorder.GetType()) == cReorder)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);

            // Set the drag-and-drop operation to Move.
            if (!IsAllowRowReorder)
                return;
            // The payload is a plain string, which is why SetEffect checks for text data.
            this.DoDragDrop(cReorder, DragDropEffects.Move);
        }

        protected override void OnParentVisibleChanged(EventArgs e)
        {
            base.OnParentVisibleChanged(e);

            // Under Mono, rows added while the list is hidden (Add on the edit step) leave the
            // header row beneath the rows, so it is neither drawn nor clicked. Laying the list out
            // again once it shows puts the header back on top.
            if (Visible)
            {
                BeginUpdate();
                EndUpdate();
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // Headers keep the system look; only the rows are drawn here.
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);

            e.DrawBackground();
            e.DrawText(TextFormatFlags.VerticalCenter);

            if (e.Item.Selected)
            {
                // The item bounds are shrunk by one pixel so the 2 pixel border stays inside the
                // row.
                Rectangle bounds = e.Item.Bounds;
                bounds.Inflate(-1, -1);
                using (Pen borderPen = new Pen(SystemColors.Highlight, 2.0f))
                {
                    e.Graphics.DrawRectangle(borderPen, bounds);
                }
            }
        }

        private bool SetEffect(DragEventArgs e)
        {
            if (!IsAllowRowReorder || !e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.None;
                return true;
            }
            return false;
        }
    }
}
