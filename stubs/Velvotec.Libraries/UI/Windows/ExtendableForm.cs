// Stand-in for the maker's library (Velvotec.Libraries.UI.Windows): a Form with switchable painting styles, a background renderer and a replaceable layout engine.
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace Velvotec.Libraries.UI.Windows
{
    /// <summary>
    /// Holds the layout engine the framework asks for; ExtendableForm adds the setter under the same name.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ExtendableFormBase : Form
    {
        protected LayoutEngine myLayoutEngine;

        public override LayoutEngine LayoutEngine
        {
            get { return myLayoutEngine ?? base.LayoutEngine; }
        }
    }

    public class ExtendableForm : ExtendableFormBase
    {
        private bool myIsEnabledBasePainting = true;
        private ControlRenderer myRenderer;

        /// <summary>null で既定のレイアウトに戻る。</summary>
        public new LayoutEngine LayoutEngine
        {
            get { return base.LayoutEngine; }
            set
            {
                myLayoutEngine = value;
                PerformLayout();
            }
        }

        /// <summary>背景を描く。null なら基底の描画だけ。</summary>
        public ControlRenderer Renderer
        {
            get { return myRenderer; }
            set
            {
                myRenderer = value;
                Invalidate();
            }
        }

        /// <summary>基底クラスが背景 (BackColor) を塗るかどうか。</summary>
        public bool IsEnabledBasePainting
        {
            get { return myIsEnabledBasePainting; }
            set
            {
                myIsEnabledBasePainting = value;
                Invalidate();
            }
        }

        public bool IsEnabledDoubleBuffered
        {
            get { return DoubleBuffered; }
            set { DoubleBuffered = value; }
        }

        public bool IsEnabledResizeRedraw
        {
            get { return ResizeRedraw; }
            set { ResizeRedraw = value; }
        }

        public bool IsSupportTransparentBackColor
        {
            get { return GetStyle(ControlStyles.SupportsTransparentBackColor); }
            set { SetStyle(ControlStyles.SupportsTransparentBackColor, value); }
        }

        protected override void OnPaintBackground(PaintEventArgs anEventArgs)
        {
            if (IsEnabledBasePainting)
            {
                base.OnPaintBackground(anEventArgs);
            }
            if (Renderer != null)
            {
                Renderer.Render(anEventArgs.Graphics, ClientRectangle);
            }
        }
    }
}
