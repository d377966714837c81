// Stand-in for the Syncfusion menu bar items: each BarItem is shown by a ToolStripMenuItem that holds its Text, Checked and
// Enabled state; a click on that menu item, or PerformClick, raises the BarItem's Click with the BarItem as sender.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    public class BarItem
    {
        public BarItem()
        {
            MenuItem.Click += (sender, e) => PerformClick();
        }

        public event EventHandler Click;

        public string Text
        {
            get { return MenuItem.Text; }
            set { MenuItem.Text = value; }
        }

        public bool Checked
        {
            get { return MenuItem.Checked; }
            set { MenuItem.Checked = value; }
        }

        public bool Enabled
        {
            get { return MenuItem.Enabled; }
            set { MenuItem.Enabled = value; }
        }

        /// <summary>
        /// The menu item that shows this bar item (for the controls that host it).
        /// </summary>
        public ToolStripMenuItem MenuItem { get; } = new ToolStripMenuItem();

        public void PerformClick()
        {
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A bar item with a drop-down list of items.
    /// </summary>
    public class ParentBarItem : BarItem
    {
        public ParentBarItem()
        {
            Items = new BarItemCollection(MenuItem.DropDownItems);
        }

        public BarItemCollection Items { get; }

        public bool Visible
        {
            get { return MenuItem.Available; }
            set { MenuItem.Visible = value; }
        }
    }

    /// <summary>
    /// The items of a ParentBarItem; kept in step with its drop-down menu.
    /// </summary>
    public class BarItemCollection : Collection<BarItem>
    {
        private readonly ToolStripItemCollection _menu;

        internal BarItemCollection(ToolStripItemCollection menu)
        {
            _menu = menu;
        }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            _menu.Add(item.MenuItem);
        }

        protected override void ClearItems()
        {
            _menu.Clear();
            base.ClearItems();
        }
    }
}
