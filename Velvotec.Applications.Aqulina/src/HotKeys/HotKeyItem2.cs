/*
 * Ties a library HotKey to a target path and runs that target when the hot key raises its Callied
 * event. Regist subscribes a private handler that calls Execute, which passes the path to
 * ItemData.Execute; Unregist removes it, and since delegates built from the same instance method
 * compare equal, the removal takes out one subscription added by Regist. Calling Regist twice adds
 * the handler twice, so one Callied would run the target twice. IsMatch compares text: it wraps a
 * KeyEventArgs in a new library HotKey and checks that its ToString equals the stored key's.
 */
using System;
using Velvotec.Libraries.UI;
using static Velvotec.Applications.Aqulina.Core.Manager;
using System.Windows.Forms;
namespace Velvotec.Applications.Aqulina.HotKeys
{
     ///<summary>HotKeyItem2クラスです。</summary>
     [Serializable()]
     public class HotKeyItem2
     {
          #region フィールド
          /// <summary>
          /// Regist, Unregist and IsMatch all dereference this, so it must be non-null before any
          /// of them is called.
          /// </summary>
          private readonly Velvotec.Libraries.UI.HotKey _hotKey;
          private readonly string _operationFullPath = "";
          #endregion

          #region コンストラクタ
          /// <summary>
          /// As in HotKeyItem, the constructor replaces the empty default path with whatever is
          /// passed, with no validation of either argument.
          /// </summary>
          public HotKeyItem2(Velvotec.Libraries.UI.HotKey aHotkey, string aFullPath)
          {
               _hotKey = aHotkey;
               _operationFullPath = aFullPath;
          }
          #endregion

          ///<summary>登録します。</summary>
          public void Regist()
          {
               //HotKeyのCalliedに処理を追加します。
               this.HotKey.Callied += new EventHandler(hotKeyOnCallied);
          }
          ///<summary>登録を解除します。</summary>
          public void Unregist()
          {
               //HotKeyのCalliedに処理を削除します。
               this.HotKey.Callied -= new EventHandler(hotKeyOnCallied);
          }
          ///<summary>ホットキー要求時に行われる動作です。</summary>
          private void hotKeyOnCallied(object sender, System.EventArgs eventArgs)
          {
               //実行します。
               Execute();
          }

          ///<summary>ホットキーを取得します。</summary>
          public Velvotec.Libraries.UI.HotKey HotKey
          {
               get
               {
                    //ホットキーを返します。
				return _hotKey;
          	}
          }
          ///<summary>実行対象のフルパスを取得します。</summary>
          public string OperationFullPath
          {
               get
               {
                    //OperationFullPathを返します。
                    return _operationFullPath;
               }
          }

          ///<summary>実行します。</summary>
          /// <exception cref="System.ArgumentNullException">fullPathを null にすることはできません。</exception>
          /// <exception cref="System.ArgumentException">fullPathが、有効な文字の形式ではありません。</exception>
          public void Execute()
          {
               //実行対象フルパスを実行します。
               ItemData.Execute(OperationFullPath);
          }

          ///<summary>指定した引数と一致するかどうか検査します。</summary>
          ///<param name="anArgument">検査対象の引数です。</param>
          public bool IsMatch(KeyEventArgs anArgument)
          {
               //ホットキーを文字列表記したのが、引数を文字列表記したのと一致するか返します。
               return this.HotKey.ToString() == new Velvotec.Libraries.UI.HotKey(anArgument).ToString();
          }
     }
}
