/*
 * Holds an ordered list of operations, runs them in order, and builds an editor panel where each
 * operation's editor can be moved up, moved down or deleted. Each move or delete in the panel is
 * applied to both the panel's controls and the Operations list, so the two keep the same order.
 * Renaming raises ValueChanged through a handler list that is created lazily and is not
 * serialized. Clone builds a new item from a clone of each operation.
 */
namespace Velvotec.Applications.Aqulina.Core {
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Text;
	using System.Windows.Forms;

	using Velvotec.Applications.Aqulina.UI;
	using Velvotec.Libraries;
	using Velvotec.Libraries.Collections;
	using Velvotec.Libraries.UI;
	using Velvotec.Libraries.UI.ExplorerContextMenu;
	using Velvotec.Libraries.UI.Layouts;
	using Velvotec.Libraries.UI.Windows;

	[Serializable]
	public class OperationContainerItem : IItem, ICloneable {
		private string _name = "";
		private List<IOperation> _operations;
		/// <summary>
		/// Not serialized, so after deserialization it is null and the EventHandlers property
		/// creates an empty list when it is first needed.
		/// </summary>
		[NonSerialized]
		private EventHandlerList _eventHandlers;

		/// <summary>
		/// Marked obsolete as an error, so any compiled reference fails, and both accessors throw
		/// NotSupportedException anyway.
		/// </summary>
		[Obsolete("このメンバは動作が保証されていません。", true)]
		public Control EditControl {
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public String Name {
			get { return _name; }
			set {
				_name = value;
				OnValueChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Created lazily, so callers never get null even when the field was never assigned.
		/// </summary>
		public List<IOperation> Operations {
			get {
				if (_operations == null) {
					_operations = new List<IOperation>();
				}
				return _operations;
			}
		}

		public Boolean IsFolder {
			get { return false; }
		}

		private EventHandlerList EventHandlers {
			get {
				if (_eventHandlers == null) {
					_eventHandlers = new EventHandlerList();
				}
				return _eventHandlers;
			}
		}

		[Obsolete("このメンバは動作が保証されていません。", true)]
		public void InitializeByControls() {
		}

		public Control CreateBindingControl() {
			var panel = new ExtendablePanel();
			panel.LayoutEngine = new LinearLayoutEngine(LinearLayoutKind.BottomUp);
			InitializeControls(panel);
			return panel;
		}

		public void InitializeControls(ExtendablePanel aPanel) {
			aPanel.SuspendLayout();

			// Hooked before any container is added, so each Add below reruns ControlsOnChanged and
			// the arrow buttons are refreshed as the list grows.
			aPanel.Controls.ItemInserted += ControlsOnChanged;

			for (var i = 0; i < this.Operations.Count; i++) {
				IOperation operation = this.Operations[i];

				var container = new OperationEditorContainer();
				container.Set(operation.CreateBindingControl(), operation.SymbolBitmap);
				aPanel.Add(container);

				// Index is taken right after Add, so for a panel that starts empty the i-th
				// container stores i and matches Operations[i].
				container.Index = aPanel.Controls.LastIndex;
				container.UpButtonClicked += (sender, e) => {
					int index = container.Index;
					if (index <= 0) {
						return;
					}

					// The control and the operation are moved by the same step, so both lists keep
					// the same order. Index 0 is rejected above because it cannot move up.
					aPanel.Controls.RemoveAt(index);
					aPanel.Controls.Insert(index - 1, container);

					IOperation movedOperation = Operations[index];
					this.Operations.RemoveAt(index);
					this.Operations.Insert(index - 1, movedOperation);
				};
				container.DownButtonClicked += (sender, e) => {
					int index = container.Index;
					if (aPanel.Controls.LastIndex <= index) {
						return;
					}

					aPanel.Controls.RemoveAt(index);
					aPanel.Controls.Insert(index + 1, container);

					IOperation movedOperation = Operations[index];
					this.Operations.RemoveAt(index);
					this.Operations.Insert(index + 1, movedOperation);
				};
				container.DeleteButtonClicked += (sender, e) => {
					// The operation is removed by the container's stored index first, and the
					// control is removed after it.
					this.Operations.RemoveAt(container.Index);
					aPanel.Controls.Remove(container);
				};
			}
			aPanel.ResumeLayout();
		}

		/// <summary>
		/// Resets and then sets the arrow visibility for every container. With three containers,
		/// position 0 shows only Down, position 1 shows both when its Index is 1, and position 2
		/// shows only Up. A single container shows neither.
		/// </summary>
		private void ControlsOnChanged(object sender, ListEventArgs<Control> listEventArgs) {
			var panel = (ExtendablePanel)listEventArgs.Item.Parent;
			for (int i = 0; i < panel.Controls.Count; i++) {
				var container = (OperationEditorContainer)panel.Controls[i];
				container.VisibleDownButton = false;
				container.VisibleUpButton = false;

				if (i == 0 && panel.Controls.Count == 1) {
					container.VisibleDownButton = false;
					container.VisibleUpButton = false;
				} else if (i == 0) {
					container.VisibleDownButton = true;
					container.VisibleUpButton = false;
				} else if (i == (panel.Controls.Count - 1) || panel.Controls.LastItem == container) {
					container.VisibleUpButton = true;
					container.VisibleDownButton = false;
				} else if (0 < container.Index && container.Index < panel.Controls.Count - 1) {
					container.VisibleDownButton = true;
					container.VisibleUpButton = true;
				}
			}
		}

		public void Operate() {
			// The search form is hidden only while the setting is off, and shown again only under
			// the same condition, so each Hide is paired with a Show, also when an operation throws.
			if (!Manager.Settings.EnabledHideCommandExecutedAfter) {
				Manager.MainSearchForm.Hide();
			}
			// Cleared before the first operation, so variables left by an earlier run are not seen
			// by this one.
			Manager.OperationVariableDictionary.Clear();

			try {
				foreach (IOperation operation in Operations) {
					operation.Operate();
				}
			} finally {
				if (!Manager.Settings.EnabledHideCommandExecutedAfter) {
					Manager.MainSearchForm.Show();
					Manager.MainSearchForm.Active();
				}
			}
		}

		/// <summary>
		/// Trims each operation's text, joins the pieces with ", ", then cuts off the trailing
		/// separator. For example, "A " and "B" give "A, B", and no operations give an empty
		/// string.
		/// </summary>
		public override String ToString() {
			var sb = new StringBuilder();
			foreach (IOperation operation in Operations) {
				sb.Append(operation.ToString().Trim() + ", ");
			}
			if (sb.ToString().EndsWith(", ")) {
				return sb.ToString().Substring(0, sb.ToString().Length - 2);
			}
			return sb.ToString();
		}

		public IItem Clone() {
			var container = new OperationContainerItem();
			var list = new List<IOperation>();
			foreach (IOperation operation in this.Operations) {
				list.Add(operation.Clone());
			}
			// The name is set after the operations, which raises ValueChanged on the new item
			// before anyone can have subscribed to it.
			container.Operations.Apply(list);
			container.Name = _name;
			return container;
		}

		Object ICloneable.Clone() {
			return Clone();
		}

		protected void OnValueChanged(EventArgs anEmptyArgs) {
			var handler = this.EventHandlers["ValueChanged"] as EventHandler;
			if (handler != null) {
				handler(this, anEmptyArgs);
			}
		}

		public event EventHandler ValueChanged {
			// Synchronized locks on the instance, so concurrent add and remove calls on the same
			// item do not interleave.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.EventHandlers.AddHandler("ValueChanged", value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.EventHandlers.RemoveHandler("ValueChanged", value);
			}
		}
	}
}
