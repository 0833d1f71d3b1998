/*
 * Captures a keyboard event as a fixed key combination: the constructor copies the key code and
 * the Alt, Control, Shift and Windows states from a KeyboardEventArgs, and read-only properties
 * expose them. ToString builds a readable label by appending a prefix for each set modifier in the
 * fixed order Alt, Control, Shift, Windows, then the key text returned by KeysUtility.Arrange; for
 * example Control and Shift with a key give "Control + Shift + " followed by that text. Every
 * field is readonly and set only in the constructor, so a combination cannot change after it is
 * created, and the class is marked serializable.
 */
using System;
using System.Windows.Forms;
using Velvotec.Libraries.UI.Devices;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.UI;
namespace Velvotec.Applications.Aqulina.HotKeys
{
     ///<summary>ホットキークラスです。</summary>
     [Serializable()]
     public class HotKey
     {
          #region フィールド
          //ボタンの押して離されたフラグ。
          private readonly Keys _keys;
          //Windowsキーの押して離されたフラグ。
          private readonly bool _isPushedWindows;
          //Shiftキーの押して離されたフラグ。
          private readonly bool _isPushedShift;
          //Controlキーの押して離されたフラグ。
          private readonly bool _isPushedControl;
          //Altキーの押して離されたフラグ。
          private readonly bool _isPushedAlt;
          #endregion

          #region コンストラクタ
          ///<summary>ホットキークラスを初期化するコンストラクタです。</summary>
          ///<param name="anArgument">イベント引数です。</param>
          public HotKey(KeyboardEventArgs anArgument)
          {
               // The key code is stored as given, with no check on its value.
               _keys = anArgument.Keys;
               // Each modifier flag takes the event's toggled state, so the IsPushed properties
               // report what the matching IsToggled value was at construction.
               _isPushedAlt = anArgument.IsToggledAlt;
               _isPushedControl = anArgument.IsToggledControl;
               _isPushedShift = anArgument.IsToggledShift;
               _isPushedWindows = anArgument.IsToggledWindowsKey;
          }
          #endregion

          ///<summary>キーコードを取得出来ます。</summary>
          public Keys Keys
          {
               // Only the key code, without modifiers; HotKeyItem.IsMatch compares it with the
               // event's key code before any modifier.
               get
               {
                    //このクラスが持つキーを返します。
                    return _keys;
               }
          }
          ///<summary>Altキーがトグルかどうか取得出来ます。</summary>
          public bool IsPushedAlt
          {
               // ToString reads this, and a true value puts "Alt + " first in the label.
               get
               {
                    //_isPushedAltを返します。
                    return _isPushedAlt;
               }
          }
          ///<summary>Controlキーがトグルかどうか取得出来ます。</summary>
          public bool IsPushedControl
          {
               // A true value adds "Control + " after any Alt prefix in ToString.
               get
               {
                    //_isPushedControlを返します。
                    return _isPushedControl;
               }
          }
          ///<summary>Shiftキーがトグルかどうか取得出来ます。</summary>
          public bool IsPushedShift
          {
               // A true value adds "Shift + " after the Alt and Control prefixes in ToString.
               get
               {
                    //_isPushedShiftを返します。
                    return _isPushedShift;
               }
          }
          ///<summary>Windowsキーがトグルかどうか取得出来ます。</summary>
          public bool IsPushedWindows
          {
               // A true value adds "Windows + " last among the prefixes, just before the key text.
               get
               {
                    //_isPushedWindowsを返します。
                    return _isPushedWindows;
               }
          }

          ///<summary>このオブジェクトを文字列で表現します。</summary>
          public override string ToString()
          {
               //文字列を生成するオブジェクトを生成します。
               System.Text.StringBuilder myBuilder = new System.Text.StringBuilder();
               //もし、Altがトグルされていたら、
               if(IsPushedAlt)
               {
                    //Alt + を追加します。
                    myBuilder.Append("Alt + ");
               }
               //もし、Controlがトグルされていたら、
               if(IsPushedControl)
               {
                    //Control + を追加します。
                    myBuilder.Append("Control + ");
               }
               //もし、Shiftがトグルされていたら、
               if(IsPushedShift)
               {
                    //Shift + を追加します。
                    myBuilder.Append("Shift + ");
               }
               //もし、Windowsキーがトグルされていたら、
               if(IsPushedWindows)
               {
                    //Windows + を追加します。
                    myBuilder.Append("Windows + ");
               }
               //キーを修飾して、を追加します。
               myBuilder.Append(KeysUtility.Arrange(Keys));

               //結果を返します。
               return myBuilder.ToString();
          }
     }
}
