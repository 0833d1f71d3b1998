// Stand-in for the maker's library (Velvotec.Libraries.UI): the control list of ExtendablePanel, kept in the panel's own Control.Controls so both always have the same order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Velvotec.Libraries.Collections;
using Velvotec.Libraries.UI.Layouts;

namespace Velvotec.Libraries.UI
{
    public class ExtendableControlCollection : IEnumerable<Control>
    {
        private readonly ExtendablePanel myOwner;
        private readonly ConditionalWeakTable<Control, object> myKinds = new ConditionalWeakTable<Control, object>();

        internal ExtendableControlCollection(ExtendablePanel anOwner)
        {
            myOwner = anOwner;
        }

        /// <summary>コントロールが追加・挿入された後に発生する (Item の Parent はもうパネル)。</summary>
        public event EventHandler<ListEventArgs<Control>> ItemInserted;

        private Control.ControlCollection Items
        {
            get { return myOwner.BaseControls; }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public Control this[int anIndex]
        {
            get { return Items[anIndex]; }
        }

        /// <summary>最後の位置 (空なら -1)。</summary>
        public int LastIndex
        {
            get { return Items.Count - 1; }
        }

        /// <summary>最後のコントロール (空なら null)。</summary>
        public Control LastItem
        {
            get { return Items.Count == 0 ? null : Items[Items.Count - 1]; }
        }

        public void Add(Control aControl)
        {
            Insert(Items.Count, aControl);
        }

        /// <summary>LinearLayoutEngine に配置の仕方を指定して追加する。</summary>
        public void Add(Control aControl, LinearLayoutControlKind aKind)
        {
            myKinds.Remove(aControl);
            myKinds.Add(aControl, aKind);
            Add(aControl);
        }

        public void Insert(int anIndex, Control aControl)
        {
            if (anIndex < 0 || Items.Count < anIndex)
            {
                throw new ArgumentOutOfRangeException("anIndex");
            }
            myOwner.SuspendLayout();
            Items.Add(aControl);
            Items.SetChildIndex(aControl, anIndex);
            myOwner.ResumeLayout(true);
            OnItemInserted(new ListEventArgs<Control>(aControl));
        }

        public void Remove(Control aControl)
        {
            Items.Remove(aControl);
        }

        public void RemoveAt(int anIndex)
        {
            Items.RemoveAt(anIndex);
        }

        public void RemoveLast()
        {
            Items.RemoveAt(Items.Count - 1);
        }

        public void Clear()
        {
            Items.Clear();
        }

        /// <summary>二つの位置のコントロールを入れ替える。</summary>
        public void Interchange(int aFirstIndex, int aSecondIndex)
        {
            if (aFirstIndex == aSecondIndex)
            {
                return;
            }
            int low = Math.Min(aFirstIndex, aSecondIndex);
            int high = Math.Max(aFirstIndex, aSecondIndex);
            Control lowControl = Items[low];
            Control highControl = Items[high];
            myOwner.SuspendLayout();
            Items.SetChildIndex(highControl, low);
            Items.SetChildIndex(lowControl, high);
            myOwner.ResumeLayout(true);
        }

        /// <summary>Add(Control, LinearLayoutControlKind) で指定された配置 (無ければ既定値)。</summary>
        internal LinearLayoutControlKind KindOf(Control aControl)
        {
            object kind;
            return myKinds.TryGetValue(aControl, out kind) ? (LinearLayoutControlKind)kind : default(LinearLayoutControlKind);
        }

        protected void OnItemInserted(ListEventArgs<Control> anEventArgs)
        {
            var handler = ItemInserted;
            if (handler != null)
            {
                handler(this, anEventArgs);
            }
        }

        public IEnumerator<Control> GetEnumerator()
        {
            var controls = new Control[Items.Count];
            Items.CopyTo(controls, 0);
            return ((IEnumerable<Control>)controls).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
