// Stand-in for the maker's library (Velvotec.Libraries.UI): a Panel with switchable painting styles, a background renderer, a replaceable layout engine and its own control list.
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using Velvotec.Libraries.UI.Layouts;
using Velvotec.Libraries.UI.Windows;

namespace Velvotec.Libraries.UI
{
    /// <summary>
    /// Holds the layout engine the framework asks for; ExtendablePanel adds the setter under the same name.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ExtendablePanelBase : Panel
    {
        protected LayoutEngine myLayoutEngine;

        public override LayoutEngine LayoutEngine
        {
            get { return myLayoutEngine ?? base.LayoutEngine; }
        }
    }

    public class ExtendablePanel : ExtendablePanelBase
    {
        private readonly ExtendableControlCollection myControls;
        private bool myIsEnabledBasePainting = true;
        private ControlRenderer myRenderer;

        public ExtendablePanel()
        {
            myControls = new ExtendableControlCollection(this);
        }

        /// <summary>
        /// 子コントロールの一覧。並びは基底の Control.Controls と常に同じ (その並びがレイアウトの順)。
        /// </summary>
        public new ExtendableControlCollection Controls
        {
            get { return myControls; }
        }

        /// <summary>基底の (実際の) コントロールコレクション。</summary>
        internal Control.ControlCollection BaseControls
        {
            get { return base.Controls; }
        }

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

        /// <summary>Controls.Add(aControl, LinearLayoutControlKind.WidthFit) と同じ。</summary>
        public void Add(Control aControl)
        {
            myControls.Add(aControl, LinearLayoutControlKind.WidthFit);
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
