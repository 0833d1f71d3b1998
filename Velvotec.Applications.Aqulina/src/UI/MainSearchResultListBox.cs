/*
 * Draws list items in owner-draw fixed mode with double buffering, and lets callers switch item
 * drawing off through IsEnableDrawing, which OnDrawItem checks before it hands each item to the
 * base drawing. The constructor runs InitializeComponent first, so border, draw mode and integral
 * height are set before the buffering styles are applied. Size, Bounds, Location and ClientSize
 * hide the base properties. They drop an assignment when EnabledSizeLock is true or when the value
 * equals the current one, so an unchanged value starts no layout.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
namespace Velvotec.Applications.Aqulina.UI
{
	public class MainSearchResultListBox
		: ListBox
	{
		public MainSearchResultListBox()
			: base()
		{
			this.InitializeComponent();
			
			this.DoubleBuffered = true;
			this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.ContainerControl, false);
			// Applies the changed style bits to a window handle that may already exist.
			this.UpdateStyles();
		}
		
		/// <summary>_ResizeRedrawの値を取得もしくは、設定します</summary>
		public bool EnableResizeRedraw
		{
			get
			{
				return this.ResizeRedraw;
			}
			set
			{
				// Both calls set the same style bit; when it is true, every resize repaints the
				// whole control.
				this.SetStyle(ControlStyles.ResizeRedraw, value);
				ResizeRedraw = value;
			}
		}
		

		public void Invalidate(bool isDrawingChildControl)
		{
			base.Invalidate(isDrawingChildControl);
		}
		
		/// <summary>コントロールのサイズを取得もしくは、
		/// 設定します</summary>
		public new Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				// Because these properties hide rather than override, code that holds the control
				// as a Control or ListBox reaches the base setter and skips these checks.
				if (EnabledSizeLock)
				{
					return;
				}
				
				if (value == this.Size)
				{
					return;
				}

				base.Size = value;
			}
		}
		
		/// <summary>コントロールのバウンドを取得もしくは、
		/// 設定します</summary>
		public new Rectangle Bounds
		{
			get
			{
				return base.Bounds;
			}
			set
			{
				if (EnabledSizeLock)
				{
					return;
				}
				
				if (value == this.Bounds)
				{
					return;
				}

				base.Bounds = value;
			}
		}
		
		/// <summary>コントロールのロケーションを取得もしくは、
		/// 設定します</summary>
		public new Point Location
		{
			get
			{
				return base.Location;
			}
			set
			{
				if (EnabledSizeLock)
				{
					return;
				}
				
				if (value == this.Location)
				{
					return;
				}

				base.Location = value;
			}
		}
		
		/// <summary>コントロールのクライアントサイズを取得もしくは、
		/// 設定します</summary>
		public new Size ClientSize
		{
			get
			{
				return base.ClientSize;
			}
			set
			{
				if (EnabledSizeLock)
				{
					return;
				}
				
				if (value == this.ClientSize)
				{
					return;
				}

				base.ClientSize = value;
			}
		}

		/// <summary>サイズの変更をロックするか</summary>
		public bool EnabledSizeLock
		{
			get
			{
				return _enabledSizeLock;
			}
			set
			{
				
			}
		}
		
		/// <summary>描画が有効か</summary>
		public bool IsEnableDrawing
		{
			get
			{
				return _isEnableDrawing;
			}
			set
			{
				// Setting the flag does not repaint, so items already shown change only after an
				// Invalidate.
				if (value == _isEnableDrawing)
				{
					return;
				}
				
				_isEnableDrawing = value;
			}
		}
		
		
		protected override void OnPaint(PaintEventArgs pe)
		{
		}

		protected override void OnPaintBackground(PaintEventArgs pe)
		{
			base.OnPaintBackground(pe);
		}
		
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			try
			{
				// When drawing is off, the item area is left as the background painted it.
				if (!IsEnableDrawing)
				{
					return;
				}

				// Drawing existing items
				base.OnDrawItem(e);
			}
			catch
			{
				
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.IntegralHeight = false;
			this.ResumeLayout(false);
		}
		
		private bool _enabledSizeLock = false;
		private bool _isEnableDrawing = true;
		private System.ComponentModel.IContainer components = null;
	}
}
