/*
 * Shows a borderless, topmost popup near the mouse cursor that previews what the clipboard holds:
 * a sound-wave image for audio, the dropped file paths, the image itself, the text, or a fixed
 * label for anything else. Show measures that content to size the inner panel, and the panel's
 * SizeChanged handler then grows the form to match. Show then starts a background processor that
 * runs Action, which shows the form on the UI thread, returns focus to the window that was active
 * and, when an auto-close time is set, hides the form once a shared stopwatch passes it. The paint
 * handler reads the clipboard again on every paint.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Windows.APIs.User32;
using Velvotec.Libraries;
using Velvotec.Libraries.Threading;
using Velvotec.Libraries.UI;
using Velvotec.Libraries.UI.Devices;
using Velvotec.Libraries.UI.Windows;
using Velvotec.Libraries.Collections;
using static Velvotec.Applications.Aqulina.Core.Manager;

namespace Velvotec.Applications.Aqulina.UI {
    public class ClipboardNotify : ExtendableForm {
        static ClipboardNotify() { }
        /// <summary>
        /// Shared by every instance; Show and Action both reset it, and the auto-close loop in
        /// Action measures from the latest reset.
        /// </summary>
        private static Stopwatch _stopwatch = null;
        private Velvotec.Libraries.Threading.AsynchronousProcessor _showProcessor;
        private IContainer components;
        private ExtendablePanel myPanel;

        public ClipboardNotify() {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.IsSupportTransparentBackColor = false;
            this.IsEnabledBasePainting = true;
            this.IsEnabledDoubleBuffered = true;
            this.IsEnabledResizeRedraw = true;
            this.myPanel.Paint += new PaintEventHandler(this.myPanelOnPaint);
            // Keeps the form 6 pixels larger than the panel, which sits at (3,3), so there is a
            // 3-pixel margin on each side. For a 208x38 panel the client becomes 214x44. The early
            // return skips a resize when the sizes already match.
            this.myPanel.SizeChanged += (sender, e) => {
                if((myPanel.Width + 6 == this.ClientSize.Width) && (myPanel.Height + 6 == this.ClientSize.Height)) { return; }
                this.ClientSize = new Size(myPanel.Width + 6, myPanel.Height + 6);
            };
            // The popup follows the cursor at the configured offset while the mouse moves.
            Velvotec.Libraries.UI.Devices.Mouse.Moved += (object sender, MouseEventArgs args) => {
                this.Location = new Point(args.X + Settings.ClipboardNotifyMouseOffset.X, args.Y + Settings.ClipboardNotifyMouseOffset.Y);
            };
            this.Initialize();
            // The handle is made here on the UI thread, so that Action can show and hide the popup
            // there.
            this.CreateHandle();
        }

        public void Initialize() {
            this.AllowTransparency = true;
            this.TopMost = true;
            this.SetTransparent(Settings.ClipboardNotifyTransparentLevel);
            this.MaximumSize = Settings.ClipboardNotifyMaxSize;
            // The gradient brush is built from the client rectangle as it is at this call, not
            // from later sizes.
            var renderer = new ControlRenderer(new LinearGradientBrush(this.ClientRectangle, Settings.InputFormBackStartColor, Settings.InputFormBackEndColor, LinearGradientMode.Vertical), new Pen(Settings.MainSearchFormBorderColor), Settings.MainSearchFormRound);
            renderer.SmoothingMode = SmoothingMode.HighSpeed;
            this.Renderer = renderer;
            // The panel limit is the popup limit minus the 6-pixel margin, so panel plus margin
            // never exceeds the configured maximum.
            myPanel.Size = new Size(Settings.ClipboardNotifyMaxSize.Width - 6, Settings.ClipboardNotifyMaxSize.Height - 6);
            myPanel.MaximumSize = new Size(Settings.ClipboardNotifyMaxSize.Width - 6, Settings.ClipboardNotifyMaxSize.Height - 6);
        }

        private void myPanelOnPaint(object sender, PaintEventArgs anEventArgs) {
            if(Settings.EnabledAntiAlias) {
                anEventArgs.Graphics.InterpolationMode = InterpolationMode.High;
                anEventArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            } else {
                anEventArgs.Graphics.InterpolationMode = InterpolationMode.Low;
                anEventArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            }
            var controlFont = Settings.ClipboardNotifyFont;
            using(var backBrush = new SolidBrush(Settings.InputFormTextBackColor)) {
                // Clears the damaged area first, so content left from an earlier, larger clipboard
                // item does not show through.
                anEventArgs.Graphics.FillRectangle(backBrush, anEventArgs.ClipRectangle);
            }
            try {
                // Uses the same type order as calculatePanelSize, so the drawing matches the
                // measured size. When measuring throws, the catch below draws the wrapped message
                // instead.
                var panelSize = this.calculatePanelSize();
                // Drops the 8 pixels that calculatePanelSize added: a 208x38 panel gives a 200x30
                // drawing area at (3,3).
                var panelInnerRect = new Rectangle(3, 3, panelSize.Width - 8, panelSize.Height - 8);
                if(Clipboard.ContainsAudio()) {
                    anEventArgs.Graphics.DrawImage(Core.Manager.Resources.SoundWaveImage, panelInnerRect, 0, 0, Core.Manager.Resources.SoundWaveImage.Size.Width, Core.Manager.Resources.SoundWaveImage.Size.Height, GraphicsUnit.Pixel);
                    TextRenderer.DrawText(anEventArgs.Graphics, "音声形式", controlFont, panelInnerRect, Settings.InputFormTextForeColor, TextFormatFlags.EndEllipsis);
                } else if(Clipboard.ContainsFileDropList() == true) {
                    var drops = Velvotec.Libraries.Environments.Clipboard.GetFileDropPaths();
                    var builder = new StringBuilder();
                    foreach(var drop in drops) {
                        builder.AppendLine(drop);
                    }
                    TextRenderer.DrawText(anEventArgs.Graphics, builder.ToString().GetInnerFromBack("", Environment.NewLine), controlFont, panelInnerRect, Settings.InputFormTextForeColor, TextFormatFlags.EndEllipsis);
                } else if(Clipboard.ContainsImage() == true) {
                    using(var image = Clipboard.GetImage()) {
                        anEventArgs.Graphics.DrawImage(image, panelInnerRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
                    }
                } else if(Clipboard.ContainsText() == true) {
                    Thread.Sleep(50);
                    TextRenderer.DrawText(anEventArgs.Graphics, Clipboard.GetText(), controlFont, panelInnerRect, Settings.InputFormTextForeColor, TextFormatFlags.EndEllipsis);
                } else {
                    TextRenderer.DrawText(anEventArgs.Graphics, "未知の形式", controlFont, panelInnerRect, Settings.InputFormTextForeColor, TextFormatFlags.EndEllipsis);
                }
            }catch(Exception ex) {
                var message = ex.Message;
                var textSize = TextRenderer.MeasureText(message, controlFont);
                // Sizes the panel to fit the message. Setting myPanel.Size fires SizeChanged,
                // which resizes the form to match.
                var panelSize = new Size(textSize.Width + 8, textSize.Height + 8);
                var panelInnerRect = new Rectangle(3, 3, panelSize.Width - 8, panelSize.Height - 8);
                myPanel.Size = panelSize;
                TextRenderer.DrawText(anEventArgs.Graphics, message, controlFont, panelInnerRect, Settings.InputFormTextForeColor, TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>
        /// Returns the content size plus 8 pixels in each direction. The content size is capped by
        /// the form's MaximumSize before the 8 is added. Example: with a 300x200 maximum, text
        /// measuring 400x50 becomes 300x50 and then 308x58. The panel's own MaximumSize then caps
        /// that width again when it is applied.
        /// </summary>
        private Size calculatePanelSize() {
            Size panelSize = Size.Empty;
            try {
                if(Clipboard.ContainsAudio()) {
                    var image = Core.Manager.Resources.SoundWaveImage;
                    panelSize = image.Size;
                } else if(Clipboard.ContainsFileDropList() == true) {
                    var drops = Velvotec.Libraries.Environments.Clipboard.GetFileDropPaths();
                    var builder = new StringBuilder();
                    foreach(var drop in drops) {
                        builder.AppendLine(drop);
                    }
                    panelSize = TextRenderer.MeasureText(builder.ToString().GetInnerFromBack("", Environment.NewLine), Settings.ClipboardNotifyFont);
                } else if(Clipboard.ContainsImage() == true) {
                    using(var image = Clipboard.GetImage()) {
                        panelSize = image.Size;
                    }
                } else if(Clipboard.ContainsText() == true) {
                    var text = Clipboard.GetText();
                    panelSize = TextRenderer.MeasureText(text, Settings.ClipboardNotifyFont);
                } else {
                    panelSize = TextRenderer.MeasureText("未知の形式", Settings.ClipboardNotifyFont);
                }
                if(MaximumSize.Width < panelSize.Width) {
                    panelSize = new Size(MaximumSize.Width, panelSize.Height);
                }
                if(MaximumSize.Height < panelSize.Height) {
                    panelSize = new Size(panelSize.Width, MaximumSize.Height);
                }
            } catch(Exception ex) {
                // Rethrows with a fixed prefix ahead of the original message. Both Show and the
                // paint handler catch it, and the paint handler draws this text.
                throw new Exception("エラーが発生しました。" + Environment.NewLine + Environment.NewLine + ex.Message + Environment.NewLine);
            }
            panelSize = new Size(panelSize.Width + 8, panelSize.Height + 8);
            return panelSize;
        }

        protected override CreateParams CreateParams {
            get {
                var result = base.CreateParams;
                // Adds one extended window style bit to whatever the base form requests.
                result.ExStyle |= 0x80;
                return result;
            }
        }

        private static System.Diagnostics.Stopwatch Stopwatch {
            get {
                if(_stopwatch == null) { _stopwatch = new System.Diagnostics.Stopwatch(); }
                return _stopwatch;
            }
        }

        private Velvotec.Libraries.Threading.AsynchronousProcessor showProcessor {
            get {
                // Created on first use, so Action is subscribed exactly once for the form's
                // lifetime.
                if(_showProcessor == null) {
                    _showProcessor = new AsynchronousProcessor();
                    this._showProcessor.Action += this.Action;
                }
                return _showProcessor;
            }
        }

        [STAThread]
        public void Show() {
            try {
                Stopwatch.Reset();
                Stopwatch.Start();
                // Sizing happens here before the processor starts, so the form already has its
                // final size when Action shows it.
                this.myPanel.Size = this.calculatePanelSize();
                // Any earlier run is cancelled before a new one starts.
                this.showProcessor.Cancel();
                this.showProcessor.Start();
            } catch(Exception) {
                // The size could not be measured; the popup is shown anyway and its paint handler
                // draws the error message.
                this.showProcessor.Cancel();
                this.showProcessor.Start();
            }
        }

        [STAThread]
        private void Action(AsynchronousActionArgument anArgument) {
            // The position is set on every call. If the popup is already visible, a new clipboard
            // change only moves it.
            this.Location = new Point(Mouse.Location.X + Settings.ClipboardNotifyMouseOffset.X, Mouse.Location.Y + Settings.ClipboardNotifyMouseOffset.Y);
            if(this.Visible) {
                return;
            }
            // Read before showing, so focus can be handed back after the popup appears.
            var prevActiveWindow = User32Api.GetActiveWindow();
            // Shown and hidden on the UI thread: a window mapped from another thread waits there
            // for events that only the UI thread receives.
            this.Invoke((MethodInvoker)delegate {
                ((Control)this).Show();
                this.Refresh();
            });
            // The auto-close time counts from the moment the form is shown.
            Stopwatch.Reset();
            Stopwatch.Start();
            Thread.Sleep(1);
            Application.DoEvents();
            // Hands focus back to the earlier window, so showing the popup does not take input
            // away from the user.
            WindowUtility.SetForegroundWindow(prevActiveWindow);
            // A setting of 0 keeps the popup open until something else hides it.
            if(Settings.ClipboardNotifyAutoCloseMillisecond == 0) { return; }
            // Polls every 250 ms, so closing can lag by up to about that much. With 1000 ms the
            // check fails after about four sleeps. Because Show also resets the shared stopwatch,
            // a loop still running restarts its count.
            do {
                Thread.Sleep(250);
            }while(Settings.ClipboardNotifyAutoCloseMillisecond > Stopwatch.ElapsedMilliseconds);
            this.Invoke((MethodInvoker)this.Hide);
        }

        #region コンポーネントデザイナで生成されたコード

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 284x193 panel at (3,3) inside a 290x200 client. Initialize and the
        /// SizeChanged handler replace these sizes at runtime.
        /// </summary>
        private void InitializeComponent() {
            var nullLayout1 = new NullLayoutEngine();
            this.myPanel = new Velvotec.Libraries.UI.ExtendablePanel();
            this.SuspendLayout();
            // 
            // myPanel
            // 
            this.myPanel.BackColor = System.Drawing.SystemColors.Window;
            this.myPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myPanel.IsEnabledBasePainting = true;
            this.myPanel.IsEnabledDoubleBuffered = true;
            this.myPanel.IsEnabledResizeRedraw = true;
            this.myPanel.IsSupportTransparentBackColor = false;
            nullLayout1.ContainerControl = null;
            nullLayout1.Enabled = true;
            this.myPanel.LayoutEngine = nullLayout1;
            this.myPanel.Location = new System.Drawing.Point(3, 3);
            this.myPanel.Name = "myPanel";
            this.myPanel.Renderer = null;
            this.myPanel.Size = new System.Drawing.Size(284, 193);
            this.myPanel.TabIndex = 0;
            // 
            // ClipboardNotify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 200);
            this.ControlBox = false;
            this.Controls.Add(this.myPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "ClipboardNotify";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ClipboardNotify";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
