// Stand-in for the maker's library (Velvotec.Libraries.UI.Commands): an action that tool strip items run when clicked.
using System.Windows.Forms;

namespace Velvotec.Libraries.UI.Commands
{
    public abstract class Command
    {
        private readonly System.Collections.Generic.List<ToolStripItem> myItems = new System.Collections.Generic.List<ToolStripItem>();
        private bool myEnabled = true;

        public abstract void Execute();

        /// <summary>既定で true。バインドした項目の Enabled も合わせる。</summary>
        public bool Enabled
        {
            get { return myEnabled; }
            set
            {
                myEnabled = value;
                foreach (ToolStripItem item in myItems)
                {
                    item.Enabled = value;
                }
            }
        }

        /// <summary>項目のクリックで Execute を呼ぶ (無効の間は呼ばない)。</summary>
        public void Bind(ToolStripItem anItem)
        {
            myItems.Add(anItem);
            anItem.Enabled = myEnabled;
            anItem.Click += (sender, args) => {
                if (Enabled)
                {
                    Execute();
                }
            };
        }
    }
}
