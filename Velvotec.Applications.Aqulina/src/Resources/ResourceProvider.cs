/*
 * Serves the application's images, icons and sounds from files embedded in the assembly, through
 * read-only properties that each load once and then return the cached object. Each resource name
 * joins ResourcePath, a folder suffix from one of the path properties, and a file name, so they
 * all depend on the one string that ResourcePath returns. Most loads go through the base class
 * helpers createBitmap and createSound. AqulinaIcon reads the manifest stream itself, and
 * FolderBitmap asks the shell instead of reading a resource.
 */
using Velvotec.Libraries.Media;
using Velvotec.Libraries.Resources;
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using Windows.APIs.Shell32;

namespace Velvotec.Applications.Aqulina.Resources
{
    /// <summary>
    /// Each resource is loaded on first access and cached in its field, so later reads return the
    /// same instance.
    /// </summary>
    public class ResourceProvider : ResourceProviderBase
    {
        #region 各画像リソース
        /// <summary>
        /// The getters below fill these fields on first read. No member of this class resets or
        /// disposes them, so one object is handed to every caller for as long as the provider
        /// lives.
        /// </summary>
        Bitmap _textWrite16X16SizeBitmap;
        Bitmap _textWriteBitmap;
        Bitmap _keyBitmap;
        Bitmap _applicationBitmap;
        Bitmap _treeEditorBitmap;
        Bitmap _helpBitmap;        
        Image _waitAnimation50x50SizeGif;
        Image _ok25x25SizeGif;
        Bitmap _noneBitmap;
        /// <summary>
        /// Typed Icon rather than Bitmap, because AqulinaIcon builds it directly from an .ico
        /// stream.
        /// </summary>
        Icon _aqulinaIcon;
        Bitmap _folderBitmap;
        Bitmap _urlBitmap;
        Bitmap _mailBitmap;       
        Bitmap _waitBitmap;
        Bitmap _aqulina48X48SizeBitmap;

        /// <summary>
        /// Filled by ShownSound through the base class's createSound, the only getter here that
        /// does not produce an image.
        /// </summary>
        Sound _shownSound;
        Image _soundWaveImage;

        Bitmap _notAccessBitmap;
        Bitmap _leftCursorBitmap;
        Bitmap _calculatorBitmap;
        Bitmap _driveBitmap;
        Bitmap _arrowBitmap;
        Bitmap _itemBitmap;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Only the base class receives the assembly; this class keeps no reference to it, and
        /// AqulinaIcon reads from the executing assembly instead.
        /// </summary>
        public ResourceProvider(Assembly anAssembly)
            : base(anAssembly)
        {
        }
        #endregion

        #region タマシィ
        #region プロパティ
        #region サウンド

        /// <summary>
        /// Shown.wavを取得します。
        /// </summary>
        public Sound ShownSound
        {
            get
            {
                // The field doubles as the loaded flag: the load runs again on any read for which
                // the field is still null.
                if (this._shownSound == null)
                {
                    // Resource names are built as the manifest name of the embedded file: folder
                    // path, then "." and the file name, e.g.
                    // "Velvotec.Applications.Aqulina.Resources.Sounds.Shown.wav".
                    this._shownSound = base.createSound(SoundPath + ".Shown.wav");
                }

                return this._shownSound;
            }
        }

        /// <summary>
        /// SoundWave.jpgを取得します。
        /// </summary>
        public Image SoundWaveImage
        {
            get
            {
                if (this._soundWaveImage == null)
                {
                    // This getter loads a .jpg from the Images folder through createBitmap.
                    this._soundWaveImage = base.createBitmap(this.ImagePath + ".SoundWave.jpg");
                }

                return this._soundWaveImage;
            }
        }
        #endregion

        #region 禁止アイコン
        /// <summary>
        /// 禁止アイコンを取得します。
        /// </summary>
        public Bitmap NotAccessBitmap
        {
            get
            {
                if (this._notAccessBitmap == null)
                {
                    // The embedded file is NoAction.bmp, not a file named after the property.
                    this._notAccessBitmap = base.createBitmap(this.Image16x16SizePath + ".NoAction.bmp");
                }

                return this._notAccessBitmap;
            }
        }
        #endregion

        #region 左向きカーソル
        /// <summary>
        /// 左向きカーソルを取得します。
        /// </summary>
        public Bitmap LeftCursorBitmap
        {
            get
            {
                if (this._leftCursorBitmap == null)
                {
                    // Resolves to
                    // Velvotec.Applications.Aqulina.Resources.Images._16x16.LeftCursor.bmp.
                    this._leftCursorBitmap = base.createBitmap(this.Image16x16SizePath + ".LeftCursor.bmp");
                }

                return this._leftCursorBitmap;
            }
        }
        #endregion

        #region 電卓
        /// <summary>
        /// 電卓を取得します。
        /// </summary>
        public Bitmap CalculatorBitmap
        {
            get
            {
                if (this._calculatorBitmap == null)
                {
                    // Resolves to
                    // Velvotec.Applications.Aqulina.Resources.Images._32x32.Calculator.bmp.
                    this._calculatorBitmap = base.createBitmap(this.Image32x32SizePath + ".Calculator.bmp");
                }

                return this._calculatorBitmap;
            }
        }
        #endregion
        #region ドライブ
        /// <summary>
        /// ドライブを取得します。
        /// </summary>
        public Bitmap DriveBitmap
        {
            get
            {
                if (this._driveBitmap == null)
                {
                    // Reads from the 32x32 folder, unlike 16x16 icons such as LeftCursorBitmap;
                    // moving the file to another size folder means changing the path property used
                    // here.
                    this._driveBitmap = base.createBitmap(this.Image32x32SizePath + ".Drive.bmp");
                }

                return this._driveBitmap;
            }
        }
        #endregion

        #region 右向き矢印
        /// <summary>
        /// 右向き矢印を取得します。
        /// </summary>
        public Bitmap ArrowBitmap
        {
            get
            {
                if (this._arrowBitmap == null)
                {
                    // The property is named ArrowBitmap but loads Allow.bmp; renaming the embedded
                    // file requires changing this string.
                    this._arrowBitmap = base.createBitmap(this.Image16x16SizePath + ".Allow.bmp");
                }

                return this._arrowBitmap;
            }
        }
        #endregion

        #region 規定アイコン
        public Bitmap ItemBitmap
        {
            get
            {
                if (this._itemBitmap == null)
                {
                    // Manifest names are matched case-sensitively, so the lower-case "item.bmp"
                    // must match the embedded file exactly.
                    this._itemBitmap = base.createBitmap(Image16x16SizePath + ".item.bmp");
                }

                return this._itemBitmap;
            }
        }
        #endregion

        #region ファイルアイコン
        /// <summary>
        /// This icon comes from the shell for the Program Files folder, not from the embedded
        /// resources, so it follows the system's current folder icon.
        /// </summary>
        public Bitmap FolderBitmap
        {
            get
            {
                if (this._folderBitmap == null)
                {
                    // A fresh structure is built on each load, and only its hIcon is read back
                    // after the call.
                    SHFILEINFOW shellFileInfo = new SHFILEINFOW();

                    // cbFileInfo must be the marshalled size of the struct for the call to fill
                    // it.
                    Shell32Api.SHGetFileInfoW(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
                        , 0, ref shellFileInfo, (uint)Marshal.SizeOf(shellFileInfo),
                        ShellFileInfoFlags.SHGFI_ICON);

                    // ToBitmap copies the pixels, so the cached bitmap does not depend on the
                    // shell icon handle afterwards, and the wrapping icon is disposed.
                    using (var folderIcon = Icon.FromHandle(shellFileInfo.hIcon))
                    {
                        // Because the result is cached, the shell is asked only once, on the first
                        // read; later changes to the system's folder icon are not picked up.
                        this._folderBitmap = folderIcon.ToBitmap();
                    }
                }

                return this._folderBitmap;
            }
        }
        #endregion

        #region なしアイコン
        /// <summary>
        /// なしアイコンを取得します。
        /// </summary>
        public Bitmap NoneBitmap
        {
            get
            {
                if (this._noneBitmap == null)
                {
                    // Resolves to Velvotec.Applications.Aqulina.Resources.Images._16x16.None.bmp.
                    this._noneBitmap = base.createBitmap(this.Image16x16SizePath + ".None.bmp");
                }

                return this._noneBitmap;
            }
        }
        #endregion

        #region URLアイコン

        /// <summary>
        /// Url.bmpを取得します。
        /// </summary>
        public Bitmap UrlBitmap
        {
            get
            {
                if (this._urlBitmap == null)
                {
                    // Resolves to Velvotec.Applications.Aqulina.Resources.Images._32x32.Url.bmp;
                    // the file name part must keep the case of the embedded file.
                    this._urlBitmap = base.createBitmap(Image32x32SizePath + ".Url.bmp");
                }

                return this._urlBitmap;
            }
        }
        #endregion

        #region メールアイコン
        /// <summary>
        /// メールアイコンを取得します。
        /// </summary>
        public Bitmap MailBitmap
        {
            get
            {
                if (this._mailBitmap == null)
                {
                    this._mailBitmap = base.createBitmap(Image32x32SizePath + ".Mail.bmp");
                }

                return this._mailBitmap;
            }
        }
        #endregion
        #region ヘルプ
        /// <summary>
        /// Help.bmpを取得します。
        /// </summary>
        public Bitmap HelpBitmap
        {
            get
            {
                if (this._helpBitmap == null)
                {
                    // Help.bmp is taken from the 16x16 folder, so it is a small icon, unlike the
                    // 32x32 images such as KeyBitmap.
                    this._helpBitmap = base.createBitmap(this.Image16x16SizePath + ".Help.bmp");
                }

                return this._helpBitmap;
            }
        }
        #endregion
        /// <summary>
        /// aqulina.icoを取得します。
        /// </summary>
        public Icon AqulinaIcon
        {
            get
            {
                // Resolves to Velvotec.Applications.Aqulina.Resources.Images.Icons.aqulina.ico.
                if (this._aqulinaIcon == null)
                {
                    // This icon is read from the executing assembly's manifest, not through the
                    // base class's loading helpers.
                    this._aqulinaIcon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(this.IconPath + ".aqulina.ico"));
                }

                // If no resource has that name, GetManifestResourceStream returns null and the
                // Icon constructor fails. The field then stays null, so the exception comes out of
                // this getter again on every read.
                return this._aqulinaIcon;
            }
        }

        #region 鍵アイコン
        /// <summary>
        /// 鍵アイコンを取得します。
        /// </summary>
        public Bitmap KeyBitmap
        {
            get
            {
                if (this._keyBitmap == null)
                {
                    // Resolves to Velvotec.Applications.Aqulina.Resources.Images._32x32.Key.bmp.
                    this._keyBitmap = base.createBitmap(Image32x32SizePath + ".Key.bmp");
                }

                return this._keyBitmap;
            }
        }
        #endregion

        #region 時アイコン
        public Bitmap WaitBitmap
        {
            get
            {
                if (this._waitBitmap == null)
                {
                    // Resolves to Velvotec.Applications.Aqulina.Resources.Images._32x32.Wait.bmp.
                    this._waitBitmap = base.createBitmap(Image32x32SizePath + ".Wait.bmp");
                }

                return this._waitBitmap;
            }
        }
        #endregion

        #region 外部アプリケーションアイコン
        /// <summary>
        /// Application.bmpを取得します。
        /// </summary>
        public Bitmap ApplicationBitmap
        {
            get
            {
                if (this._applicationBitmap == null)
                {
                    this._applicationBitmap = base.createBitmap(Image32x32SizePath + ".Application.bmp");
                }

                return this._applicationBitmap;
            }
        }
        #endregion

        #region ツリー型編集アイコン
        /// <summary>
        /// RelationshipsHH.bmpを取得します。
        /// </summary>
        public Bitmap TreeEditorBitmap
        {
            get
            {
                if (this._treeEditorBitmap == null)
                {
                    // Uses the public 32x32 path, which returns the same string as the private
                    // Image32x32SizePath.
                    this._treeEditorBitmap = base.createBitmap(this.Image32x32SizeFullPath + ".RelationshipsHH.bmp");
                }

                return this._treeEditorBitmap;
            }
        }
        #endregion

        #region 文字列貼り付けアイコン
        /// <summary>
        /// TextPasting.bmpを取得します。
        /// </summary>
        public Bitmap TextWriteBitmap
        {
            get
            {
                if (this._textWriteBitmap == null)
                {
                    // The property is named TextWrite, but the file it loads is TextPasting.bmp in
                    // the 32x32 folder. The 16x16 TextWrite.bmp is a separate resource, served by
                    // TextWrite16X16SizeBitmap.
                    this._textWriteBitmap = base.createBitmap(Image32x32SizePath + ".TextPasting.bmp");
                }

                return this._textWriteBitmap;
            }
        }
        #endregion

        #region フォルダパス
        /// <summary>
        /// 32x32フォルダのパスを取得します。例：Velvotec.Applications.Aqulina.Resources.Images._32x32
        /// </summary>
        public string Image32x32SizeFullPath
        {
            get
            {
                // Returns the same string as the private Image32x32SizePath. Changing one without
                // the other makes TreeEditorBitmap read from a different folder than the other
                // 32x32 getters.
                return this.ResourcePath + ".Images._32x32";
            }
        }

        /// <summary>
        /// 25x25フォルダのパスを取得します。例：Velvotec.Applications.Aqulina.Resources.Images._25x25
        /// </summary>
        public string Image25x25SizeFullPath
        {
            get
            {
                return this.ResourcePath + ".Images._25x25";
            }
        }

        /// <summary>
        /// 50x50フォルダのパスを取得します。例：Velvotec.Applications.Aqulina.Resources.Images._50x50
        /// </summary>
        public string Image50x50SizeFullPath
        {
            get
            {
                // Like every path property here, this is rebuilt from ResourcePath on each read
                // rather than stored.
                return this.ResourcePath + ".Images._50x50";
            }
        }
        #endregion
        #endregion
        #region 16X16サイズ

        #region 文字アイコン
        /// <summary>
        /// TextWrite.bmpを取得します。
        /// </summary>
        public Bitmap TextWrite16X16SizeBitmap
        {
            get
            {
                if (this._textWrite16X16SizeBitmap == null)
                {
                    // Resolves to
                    // Velvotec.Applications.Aqulina.Resources.Images._16x16.TextWrite.bmp.
                    this._textWrite16X16SizeBitmap = base.createBitmap(Image16x16SizePath + ".TextWrite.bmp");
                }

                return this._textWrite16X16SizeBitmap;
            }
        }
        #endregion
        #endregion

        #region 48x48サイズ
        #region Aqulina
        /// <summary>
        /// Aqulina.bmpを取得します。
        /// </summary>
        public Bitmap Aqulina48X48SizeBitmap
        {
            get
            {
                if (this._aqulina48X48SizeBitmap == null)
                {
                    // Resolves to
                    // Velvotec.Applications.Aqulina.Resources.Images._48x48.Aqulina.bmp, the only
                    // image in this class taken from the 48x48 folder.
                    this._aqulina48X48SizeBitmap = base.createBitmap(Image48x48SizePath + ".Aqulina.bmp");
                }

                return this._aqulina48X48SizeBitmap;
            }
        }
        #endregion
        #endregion
        #endregion

        #region かfか
        /// <summary>
        /// ResourceProvideクラスを使用して画像リソースや音声リソースにアクセスするときの最終ルートパスを取得する抽象プロパティです。例：Velvotec.Libraries.Resouces
        /// </summary>
        protected override string ResourcePath
        {
            // Every folder path, and so every resource name in this class, starts with this
            // string. It has to match the namespace-and-folder prefix under which the files are
            // embedded, or every lookup misses.
            get { return "Velvotec.Applications.Aqulina.Resources"; }
        }

        /// <summary>
        /// 16x16サイズフォルダのパスを取得します。例：Velvotec.Applications.Aqulina.Resources.Images._16x16
        /// </summary>
        string Image16x16SizePath
        {
            get
            {
                // In manifest names, a folder whose name starts with a digit gets a leading
                // underscore, which is why the size folders are written _16x16, _32x32 and so on.
                return this.ResourcePath + ".Images._16x16";
            }
        }

        /// <summary>
        /// 32x32サイズフォルダのパスを取得します。例：Velvotec.Applications.Aqulina.Resources.Images._32x32
        /// </summary>
        string Image32x32SizePath
        {
            get
            {
                return this.ResourcePath + ".Images._32x32";
            }
        }

        /// <summary>
        /// 48x48サイズフォルダのパスを取得します。例：Velvotec.Applications.Aqulina.Resources.Images._48x48
        /// </summary>
        string Image48x48SizePath
        {
            get
            {
                return this.ResourcePath + ".Images._48x48";
            }
        }

        string IconPath
        {
            get
            {
                // The icons folder sits under Images, giving
                // "Velvotec.Applications.Aqulina.Resources.Images.Icons".
                return this.ResourcePath + ".Images.Icons";
            }
        }

        string SoundPath
        {
            get
            {
                // Sounds sits directly under ResourcePath, next to Images rather than inside it,
                // giving Velvotec.Applications.Aqulina.Resources.Sounds.
                return this.ResourcePath + ".Sounds";
            }
        }

        string ImagePath
        {
            get
            {
                // The root image folder, used for files such as SoundWave.jpg that are not in a
                // size folder; the size and icon paths extend this same prefix.
                return this.ResourcePath + ".Images";
            }
        }
        #endregion
    }
}
