/*
 * Models a folder entry that holds a name, always reports itself as a folder and raises
 * ValueChanged whenever the name is set. Handlers live in a lazily created EventHandlerList that
 * is not serialized, so a deserialized instance starts with no subscribers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Velvotec.Assertions;

namespace Velvotec.Applications.Aqulina.Core {

  [Serializable]
  public class FolderItem : IItem, ICloneable {

    private string _name;
    /// <summary>
    /// Left out of serialization, so this is null after deserialization until EventHandlers
    /// recreates it.
    /// </summary>
    [NonSerialized]
    private EventHandlerList _eventHandlers;

    #region コンストラクタ

    /// <summary>
    /// 新しいFolderItemクラスのインスタンスを初期化します。
    /// </summary>
    public FolderItem() {}

    public FolderItem(string aName) {
      _name = aName;
    }

    #endregion

    #region プロパティ

    public string Name {
      get {
        return _name;
      }
      set {
        _name = value;
        // Raised on every assignment, even when the new name equals the old one.
        OnValueChanged(EventArgs.Empty);
      }
    }

    /// <summary>
    /// Marked obsolete as an error, so any compiled use fails, and the getter throws anyway.
    /// </summary>
    [Obsolete("このメンバは動作が保証されていません。", true)]
    public virtual Control EditControl {
      get {
        throw new NotSupportedException();
      }
    }

    public bool IsFolder {
      get {
        return true;
      }
    }

    private EventHandlerList EventHandlers {
      get {
        if (_eventHandlers == null) {
          _eventHandlers = new EventHandlerList();
        }
        return _eventHandlers;
      }
    }

    #endregion

    #region イベント

    public event EventHandler<EventArgs> ValueChanged {
      // Synchronized locks on this instance, so concurrent add and remove calls do not interleave.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        EventHandlers.AddHandler("ValueChanged", value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        EventHandlers.RemoveHandler("ValueChanged", value);
      }
    }

    #endregion
    
    #region パブリックメンバ
    
    public virtual Control CreateBindingControl() {
      return new Panel() { Dock = DockStyle.Fill };
    }

    public virtual IItem Clone() {
      // Sets the name through the constructor, so no event fires, and the copy has no subscribers.
      return new FolderItem(Name);
    }

    [Obsolete("このメンバは動作が保証されていません。", true)]
    public virtual void InitializeByControls() {}

    #endregion
    
    #region プロテクテッドメンバ
    
    protected void OnValueChanged(EventArgs anEventArgs) {
      // The "as" cast yields null when no handler is registered, which the check below skips.
      EventHandler<EventArgs> handler = EventHandlers["ValueChanged"] as EventHandler<EventArgs>;
      if (handler != null) {
        handler(this, anEventArgs);
      }
    }
    
    #endregion


    object ICloneable.Clone() {
      // Forwards to the virtual Clone so subclass overrides also serve ICloneable callers.
      return Clone();
    }
  }
}
