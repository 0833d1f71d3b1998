/*
 * Pairs a stored HotKey with the full path of a target to run, and gives the checks and
 * conversions needed to use it. IsMatch compares the key code and then the Alt, Control, Shift and
 * Windows states one by one against a KeyboardEventArgs, returning false at the first difference,
 * so a match needs all five equal and an extra held modifier rejects it. Execute passes the stored
 * path to ItemData.Execute. CreateModufuerKind starts from an empty User32.ModufuerKind and ORs in
 * one flag for each set modifier, so Alt with Control yields Alt | Control.
 */
using System;
using Windows.APIs;
using User32 = Windows.APIs.User32;
using Velvotec.Libraries.UI.Devices;
using static Velvotec.Applications.Aqulina.Core.Manager;
using Velvotec.Libraries.UI;
namespace Velvotec.Applications.Aqulina.HotKeys
{
     ///<summary>HotKeyItemクラスです。</summary>
     [Serializable()]
     public class HotKeyItem
     {
          #region フィールド
          /// <summary>
          /// Reached only through the HotKey property; IsMatch and CreateModufuerKind both
          /// dereference it, so a null passed to the constructor fails only when those are called.
          /// </summary>
          private readonly HotKey _hotKey;
          /// <summary>
          /// The empty initializer is overwritten by the constructor, which assigns whatever path
          /// is passed, including null.
          /// </summary>
          private readonly string _operationFullPath = "";
          #endregion

          #region コンストラクタ
          /// <summary>
          /// Neither argument is validated; both are stored as given and cannot change afterward.
          /// </summary>
          public HotKeyItem(HotKey aHotKey,
                            string aFullPath)
          {
               _hotKey = aHotKey;
               _operationFullPath = aFullPath;
          }
          #endregion

          ///<summary>ホットキーを取得します。</summary>
          public HotKey HotKey
          {
               // Returns the same instance given to the constructor, so every check in this class
               // reads that object's flags.
               get
               {
                    //ホットキーを返します。
		               return _hotKey;
          	}
          }
          ///<summary>実行対象のフルパスを取得します。</summary>
          public string OperationFullPath
          {
               // This is the value handed to ItemData.Execute, so a null or malformed path shows
               // up only when Execute runs, not at construction.
               get
               {
                    //OperationFullPathを返します。
                    return _operationFullPath;
               }
          }

          ///<summary>指定したイベント引数と一致するか。</summary>
          public bool IsMatch(KeyboardEventArgs anArgument)
          {
               //もし、キーコードが一致しなかったら、
               if(this.HotKey.Keys != anArgument.Keys)
                    //falseを返して、終了します。
                    return false;
               //もし、Altトグルステートが一致しなかったら、
               if(this.HotKey.IsPushedAlt != anArgument.IsToggledAlt)
                    //falseを返して、終了します。
                    return false;
               //もし、Controlトグルステートが一致しなかったら、
               if(this.HotKey.IsPushedControl != anArgument.IsToggledControl)
                    //falseを返して、終了します。
                    return false;
               //もし、Shiftトグルステートが一致しなかったら、
               if(this.HotKey.IsPushedShift != anArgument.IsToggledShift)
                    //falseを返して、終了します。
                    return false;
               //もし、Windowsキートグルステートが一致しなかったら、
               if(this.HotKey.IsPushedWindows != anArgument.IsToggledWindowsKey)
                    //falseを返して、終了します。
                    return false;
               //trueを返します。
               return true;
          }

          ///<summary>実行します。</summary>
          /// <exception cref="System.ArgumentNullException">fullPathを null にすることはできません。</exception>
          /// <exception cref="System.ArgumentException">fullPathが、有効な文字の形式ではありません。</exception>
          public void Execute()
          {
               //実行対象フルパスを実行します。
               ItemData.Execute(OperationFullPath);
          }

          ///<summary>ユーザーアプリケーションAPIで扱うモジュファイヤーを生成します。</summary>
          public User32.ModufuerKind CreateModufuerKind()
          {
               //モジュファイヤー種別を宣言します。
               User32.ModufuerKind kind = 0;

               //もし、Altがトグルされていたら、
               if(this.HotKey.IsPushedAlt)
               {
                    //Altトグルステートを有効にします。
                    kind |= User32.ModufuerKind.Alt;
               }
               //もし、Controlがトグルされていたら、
               if(this.HotKey.IsPushedControl)
               {
                    //Controlトグルステートを有効にします。
                    kind |= User32.ModufuerKind.Control;
               }
               //もし、Shiftがトグルされていたら、
               if(this.HotKey.IsPushedShift)
               {
                    //Shiftトグルステートを有効にします。
                    kind |= User32.ModufuerKind.Shift;
               }
               //もし、Windowsキーがトグルされていたら、
               if(this.HotKey.IsPushedWindows)
               {
                    //Windowキートグルステートを有効にします。
                    kind |= User32.ModufuerKind.WindowsKey;
               }

               //結果を返します。
               return kind;
          }
     }
}
