/*
 * Shows a control inside a borderless top-level popup window, optionally with a separate painted
 * shadow form and an alpha fade driven by a timer. ShowDropDown builds a fresh PopupWindow on each
 * call, reparents the control into it and positions it and any shadow. It then either marks the
 * dropdown open at once or starts a fade-in. CloseDropDown either starts a reverse fade or closes
 * immediately, and every close path ends in Popup_Closed, which tears down the shadow, drops the
 * popup and raises DropDownClosed once per popup. The container also subclasses the parent's
 * window handle so that it can alter one parent message while a popup exists.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Behaviour of dropdown when it opens/closes: none, on opening, on closing or on bouth actions.
    /// </summary>
    public enum DropDownAnimationType
    {
        None = 0,
        OnOpening = 1,
        OnClosing = 2,
        /// <summary>
        /// The class tests these by equality, for example OnOpening or OnOpeningAndClosing, not by
        /// bit masks, so the four values act as distinct choices.
        /// </summary>
        OnOpeningAndClosing = 3
    }

    /// <summary>
    /// One instance can show popups repeatedly: each ShowDropDown resets the fade state and creates
    /// a new PopupWindow, while the fade timer is created once and reused.
    /// </summary>
    class DropDownContainer : NativeWindow, IDisposable
    {
        #region Parent control

        /// <summary>
        /// The window whose handle this instance subclasses, and the target of the notifications
        /// sent in ShowDropDown and Popup_Closed. It is null when no parent was given and no form
        /// was active, and always null after the parameterless constructor.
        /// </summary>
        private Control MyParent = null;

        #endregion

        #region Shadow properties

        /// <summary>
        /// Exists only from a ShowDropDown with a Path shadow until Popup_Closed, which disposes it
        /// and sets it back to null.
        /// </summary>
        private Form MyShadowControl = null;

        #endregion

        #region Popup properties

        /// <summary>
        /// Non-null from ShowDropDown until Popup_Closed; WndProc, CloseDropDown and the timer act
        /// only while it is set.
        /// </summary>
        private PopupWindow MyControlPopUp = null;
        private bool PopUpAlreadyClosed = false;

        #endregion

        #region Animation properties

        /// <summary>
        /// True while fading in and false while fading out; MyTimer_Tick moves CurrentAnimationStep
        /// toward 1 or 0 accordingly.
        /// </summary>
        private bool AnimationState = true;
        /// <summary>
        /// Target alpha of a fade-in, taken from ShowDropDown's alpha argument; 0 keeps the popup
        /// invisible even when fully faded in.
        /// </summary>
        private byte MaxAlpha = 255;
        /// <summary>
        /// Created by the first ShowDropDown whose AnimationType is not None, then reused; Dispose
        /// releases it.
        /// </summary>
        private Timer MyTimer = null;
        /// <summary>
        /// Fade position from 0, fully transparent, to 1, full MaxAlpha, changed by 0.1 per tick.
        /// </summary>
        private double CurrentAnimationStep = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// A null parent falls back to the active form; if there is none, no handle is assigned and
        /// WndProc receives nothing.
        /// </summary>
        public DropDownContainer(Control parent)
        {
            MyParent = parent;

            if (MyParent == null)
            {
                MyParent = Form.ActiveForm;
            }

            if (MyParent != null)
            {
                AssignHandle(MyParent.Handle);
            }
        }

        /// <summary>
        /// Subclasses the active form, if any, but leaves MyParent null, so ShowDropDown and
        /// Popup_Closed send nothing to a parent.
        /// </summary>
        public DropDownContainer()
        {
            if (Form.ActiveForm != null)
            {
                AssignHandle(Form.ActiveForm.Handle);
            }
        }

        #endregion

        #region Contents/Dropdown properties

        /// <summary>
        /// The control last passed to ShowDropDown; Popup_Closed does not clear it.
        /// </summary>
        internal Control MyInternalControl = null;

        private bool PIsOpened = false;
        /// <summary>
        /// Becomes true only once the popup is fully shown: at once without an opening fade,
        /// otherwise when the fade reaches step 1. Popup_Closed clears it.
        /// </summary>
        public bool IsOpened
        {
            get { return PIsOpened; }
            set { PIsOpened = value; }
        }

        private DropDownShadowType PShadowType = DropDownShadowType.None;
        public DropDownShadowType ShadowType
        {
            get { return PShadowType; }
            set { PShadowType = value; }
        }

        /// <summary>
        /// Filled by the shadow form's Paint handler in that form's client coordinates; when it is
        /// null, the whole client area is filled instead.
        /// </summary>
        private GraphicsPath PShadowPath = null;
        public GraphicsPath ShadowPath
        {
            get { return PShadowPath; }
            set { PShadowPath = value; }
        }

        /// <summary>
        /// Opacity of the shadow form once shown; during a fade-in it stays 0 until the popup is
        /// fully faded in.
        /// </summary>
        private double PShadowOpacity = 0.4;
        public double ShadowOpacity
        {
            get { return PShadowOpacity; }
            set { PShadowOpacity = value; }
        }

        /// <summary>
        /// Added to the popup location to place the shadow form, so the default puts the shadow 3
        /// pixels right of and below the popup.
        /// </summary>
        private Point PShadowOffset = new Point(3, 3);
        public Point ShadowOffset
        {
            get { return PShadowOffset; }
            set { PShadowOffset = value; }
        }

        private Color PShadowColor = Color.Gray;
        public Color ShadowColor
        {
            get { return PShadowColor; }
            set { PShadowColor = value; }
        }

        private DropDownAnimationType PAnimationType = DropDownAnimationType.None;
        public DropDownAnimationType AnimationType
        {
            get { return PAnimationType; }
            set { PAnimationType = value; }
        }

        /// <summary>
        /// Gets or sets if the DropDown closes when it loses focus.
        /// If true, the DropDown will be closed when it loses focus, false otherwise.
        /// </summary>
        private bool PCloseOnLostFocus = true;
        /// <summary>
        /// Read when each popup is created, so a change affects only later ShowDropDown calls.
        /// </summary>
        public bool CloseOnLostFocus
        {
            get { return PCloseOnLostFocus; }
            set { PCloseOnLostFocus = value; }
        }

        #endregion

        internal bool IsClosing = false;

        #region ShowDropDown

        /// <summary>
        /// Does nothing when control is null or location equals Point.Empty, so a popup is never
        /// placed at (0, 0).
        /// </summary>
        public void ShowDropDown(Control control, Point location, byte alpha)
        {
            if (control != null && location != Point.Empty)
            {
                this.MyInternalControl = control;
                this.MaxAlpha = alpha;
                // Each popup fades in from the start and raises its own DropDownClosed.
                AnimationState = true;
                CurrentAnimationStep = 0;
                PopUpAlreadyClosed = false;
                //Initialize popup
                if (PAnimationType == DropDownAnimationType.OnOpening || PAnimationType == DropDownAnimationType.OnOpeningAndClosing)
                {
                    // With an opening fade the popup starts at alpha 0, so it stays invisible
                    // until the first tick raises it.
                    MyControlPopUp = new PopupWindow(PShadowType, 0, PCloseOnLostFocus);
                }
                else
                {
                    MyControlPopUp = new PopupWindow(PShadowType, alpha, PCloseOnLostFocus);
                }
                // Runs both for explicit closes and when the popup closes itself on focus loss or
                // Escape.
                MyControlPopUp.PopupClosed += new EventHandler(Popup_Closed);
                //Create the timer once if we are in an animation mode
                if (PAnimationType != DropDownAnimationType.None && MyTimer == null)
                {
                    MyTimer = new Timer();
                    // A 10 ms interval with a step of 0.1 makes a fade last about ten ticks.
                    MyTimer.Interval = 10;
                    MyTimer.Tick += new EventHandler(MyTimer_Tick);
                }
                //Initialize shadow(form) if the shadow type selected is Path
                if (ShadowType == DropDownShadowType.Path)
                {
                    MyShadowControl = new Form();
                    MyShadowControl.FormBorderStyle = FormBorderStyle.None;
                    MyShadowControl.StartPosition = FormStartPosition.Manual;
                    MyShadowControl.ShowInTaskbar = false;
                    MyShadowControl.Size = control.Size;
                    //Set initial opacity
                    if (PAnimationType == DropDownAnimationType.OnOpening || PAnimationType == DropDownAnimationType.OnOpeningAndClosing)
                    {
                        MyShadowControl.Opacity = 0;
                    }
                    else
                    {
                        MyShadowControl.Opacity = ShadowOpacity;
                    }
                    // Magenta is both the back color and the TransparencyKey, so every pixel the
                    // Paint handler leaves unfilled shows through.
                    MyShadowControl.TransparencyKey = Color.Magenta;
                    MyShadowControl.BackColor = Color.Magenta;
                    MyShadowControl.Paint += new PaintEventHandler(MyShadowControl_Paint);
                }

                NativeMethods.SetWindowPos(MyControlPopUp.Handle, NativeMethods.HWND_TOPMOST, location.X, location.Y, 0, 0, 0x0001);
                // The shadow sits at the popup location plus ShadowOffset; with the default (3, 3)
                // and a location of (100, 50) it lands at (103, 53).
                if (MyShadowControl != null) NativeMethods.SetWindowPos(MyShadowControl.Handle, NativeMethods.HWND_TOPMOST, location.X + ShadowOffset.X, location.Y + ShadowOffset.Y, 0, 0, 0x0001);

                // Reparents the control into the popup and sizes the popup to it. This must come
                // before Open, which shows and focuses the child only if one is already set.
                MyControlPopUp.ChildControl = control;
                if (MyParent != null) NativeMethods.SendMessage(MyParent.Handle, 0x211, new IntPtr(1), IntPtr.Zero);
                if (MyShadowControl != null) NativeMethods.ShowWindow(MyShadowControl.Handle, 4);
                MyControlPopUp.Open();
                // With an opening fade, IsOpened stays false until MyTimer_Tick reaches step 1.
                if (PAnimationType == DropDownAnimationType.OnOpening || PAnimationType == DropDownAnimationType.OnOpeningAndClosing)
                {
                    MyTimer.Start();
                }
                else
                {
                    PIsOpened = true;
                }
            }
        }

        /// <summary>
        /// Runs one fade step per tick. The timer is stopped on entry and restarted only while the
        /// fade has not reached its end, so ticks never overlap. Once the popup is gone the timer
        /// stays stopped.
        /// </summary>
        private void MyTimer_Tick(object sender, EventArgs e)
        {
            MyTimer.Stop();
            if (MyControlPopUp != null)
            {
                if (AnimationState == true && CurrentAnimationStep < 1)
                {
                    CurrentAnimationStep = CurrentAnimationStep + 0.1;
                    // The clamp makes the step land exactly on 1, or on 0 below, which the
                    // equality tests later need. Ten additions of 0.1 give 0.9999999999999999, not
                    // 1.
                    if (CurrentAnimationStep > 1) CurrentAnimationStep = 1;
                }
                if (AnimationState == false && CurrentAnimationStep > 0)
                {
                    CurrentAnimationStep = CurrentAnimationStep - 0.1;
                    if (CurrentAnimationStep < 0) CurrentAnimationStep = 0;
                }
                // At the end points the alpha is MaxAlpha at step 1 and 0 at step 0. In between it
                // is MaxAlpha times the step; for example, step 0.2 of 255 gives 51.
                byte currentAlpha = MaxAlpha;
                if (CurrentAnimationStep > 0 && CurrentAnimationStep < 1)
                {
                    // Convert.ToByte rounds to the nearest whole number, halves to even, so step
                    // 0.5 of 255 gives 127.5 and becomes 128. The product fits a byte because the
                    // step is below 1 here.
                    currentAlpha = Convert.ToByte(MaxAlpha * CurrentAnimationStep); 
                }
                else if (CurrentAnimationStep == 0)
                {
                    currentAlpha = 0;
                }
                NativeMethods.SetLayeredWindowAttributes(MyControlPopUp.Handle, ColorTranslator.ToWin32(Color.Magenta), currentAlpha, 0x2 | 0x1);
                // The fade-in is complete, so the shadow, kept at opacity 0 until now, appears.
                if (AnimationState == true && CurrentAnimationStep == 1)
                {
                    if (MyShadowControl != null)
                        MyShadowControl.Opacity = ShadowOpacity;
                    PIsOpened = true;
                    return;
                }
                else if (AnimationState == false && CurrentAnimationStep == 0)
                {
                    MyControlPopUp.Close();
                    Popup_Closed(this, new EventArgs());
                    return;
                }
                else
                {
                    MyTimer.Start();
                }
            }
        }

        private void MyShadowControl_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush brush = new SolidBrush(this.PShadowColor);
            if(this.ShadowPath != null)
                e.Graphics.FillPath(brush, this.ShadowPath);
            else
                e.Graphics.FillRectangle(brush, this.MyShadowControl.ClientRectangle);
            brush.Dispose();
        }

        #endregion

        /// <summary>
        /// Has no effect when no popup exists. With a closing fade the shadow vanishes at once, and
        /// the popup fades from full MaxAlpha no matter how far a fade-in had got; otherwise the
        /// popup closes immediately.
        /// </summary>
        public void CloseDropDown()
        {
            if (MyControlPopUp != null)
            {
                IsClosing = true;
                if (PAnimationType == DropDownAnimationType.OnClosing || PAnimationType == DropDownAnimationType.OnOpeningAndClosing)
                {
                    if (MyShadowControl != null)
                        MyShadowControl.Opacity = 0;
                    AnimationState = false;
                    CurrentAnimationStep = 1;
                    MyTimer.Start();
                }
                else
                {
                    MyControlPopUp.Close();
                    Popup_Closed(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The rewrite applies only while a popup exists; after Popup_Closed the parent's messages
        /// pass through unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (MyControlPopUp != null)
            {
                if (m.Msg == 0x0086 && m.WParam == IntPtr.Zero) m.WParam = new IntPtr(1);
            }
            base.WndProc(ref m);
        }

        #region Popup events

        private event EventHandler PDropDownClosed;
        /// <summary>
        /// Add and remove take a lock on this instance so that concurrent subscriptions do not lose
        /// handlers; Popup_Closed raises the event without the lock.
        /// </summary>
        public event EventHandler DropDownClosed
        {
            add
            {
                lock (this)
                {
                    PDropDownClosed += value;
                }
            }
            remove
            {
                lock (this)
                {
                    PDropDownClosed -= value;
                }
            }
        }

        /// <summary>
        /// Common end point of every close path. It hides and disposes the shadow, then forgets the
        /// popup so that WndProc, CloseDropDown and the timer stop acting. Finally it notifies the
        /// parent if that parent has not been disposed.
        /// </summary>
        private void Popup_Closed(object sender, EventArgs e)
        {
            PIsOpened = false;
            if (MyShadowControl != null)
            {
                MyShadowControl.Paint -= new PaintEventHandler(MyShadowControl_Paint);
                MyShadowControl.Hide();
                MyShadowControl.Dispose();
                MyShadowControl = null;
            }
            MyControlPopUp = null;
            if (MyParent != null && !MyParent.IsDisposed) NativeMethods.SendMessage(MyParent.Handle, 0x212, IntPtr.Zero, IntPtr.Zero);

            // DropDownClosed is raised once for each popup, though a close by CloseDropDown or the
            // fade-out runs this handler twice; ShowDropDown resets the flag.
            if (PDropDownClosed != null && !PopUpAlreadyClosed)
            {
                PDropDownClosed(this, e);
                PopUpAlreadyClosed = true;
            }
        }
                
        #endregion

        #region Dispose

        /// <summary>
        /// Releases the parent's handle and the fade timer. The popup and the shadow form are not
        /// touched.
        /// </summary>
        public void Dispose()
        {
            this.ReleaseHandle();
            if (MyTimer != null)
                MyTimer.Dispose();
        }

        #endregion

        #region Popup Window
        /// <summary>
        /// Owns a borderless native window created in its constructor. The child control is
        /// reparented into it and restored to its earlier parent on close.
        /// </summary>
        private class PopupWindow : NativeWindow
        {
            private const string MENU_CLASS = "#32768";
            private const string DLG_CLASS = "#32770";
            /// <summary>
            /// Set by Open and cleared by OnPopupClosed, so closing happens at most once per Open
            /// and a close before Open is ignored.
            /// </summary>
            private bool _started = false;
            /// <summary>
            /// Alpha applied in Open; the container passes 0 here to start a fade-in.
            /// </summary>
            private byte MyAlpha = 255;
            private bool MyCloseOnLostFocus = true;
            private DropDownShadowType MyShadowType;

            public event EventHandler PopupClosed;

            /// <summary>
            /// Creates the window handle at once with fixed style bits. Only the class name depends
            /// on the shadow type: MENU_CLASS for System, DLG_CLASS otherwise.
            /// </summary>
            public PopupWindow(DropDownShadowType shadowType, byte alpha, bool closeOnLostFocus)
            {
                MyAlpha = alpha;
                MyShadowType = shadowType;
                MyCloseOnLostFocus = closeOnLostFocus;
                CreateParams createParms = new CreateParams();
                // Mono gives a window its caption as text and refuses a null one.
                createParms.Caption = string.Empty;
                createParms.ExStyle = 0x08000000 | 0x00080000 | 0x00000080 | 0x00000004;
                createParms.Style = unchecked((int)(0x80000000 | 0x04000000 | 0x02000000));
                if (MyShadowType == DropDownShadowType.System)
                {
                    createParms.ClassName = MENU_CLASS;
                }
                else
                {
                    createParms.ClassName = DLG_CLASS;
                }
                CreateHandle(createParms);
            }

            /// <summary>
            /// Applies MyAlpha, moves the child to the popup's top-left corner, shows and focuses
            /// it, then marks the popup started so that later focus loss may close it.
            /// </summary>
            public void Open()
            {
                bool hasDropShadow = false;
                NativeMethods.SystemParametersInfo(0x1002, 0, new IntPtr(1), 0);
                if (hasDropShadow) NativeMethods.SystemParametersInfo(0x1003, 0, IntPtr.Zero, 1);
                NativeMethods.SetWindowPos(Handle, IntPtr.Zero, 0, 0, 0, 0, 0x43);
                NativeMethods.SetLayeredWindowAttributes(Handle, ColorTranslator.ToWin32(Color.Magenta), MyAlpha, 0x2 | 0x1);
                if (_ChildControl != null)
                {
                    _ChildControl.Location = new Point(0, 0);
                    _ChildControl.Show();
                    _ChildControl.Focus();
                }
                if (hasDropShadow) NativeMethods.SystemParametersInfo(0x1003, 0, new IntPtr(1), 1);
                _started = true;
            }

            private Control _ChildControl;
            public Control ChildControl
            {
                get
                {
                    return _ChildControl;
                }
                // Setting a control sizes the popup to that control and reparents it, keeping the
                // previous parent in _orgParent for OnPopupClosed; setting null only clears the
                // field.
                set
                {
                    _ChildControl = value;
                    if (value != null)
                    {
                        NativeMethods.SetWindowPos(Handle, IntPtr.Zero, 0, 0, _ChildControl.Width, _ChildControl.Height, 0x0002);
                        _orgParent = NativeMethods.SetParent(_ChildControl.Handle, Handle);
                        //Assign handlers
                        AttachHandler(_ChildControl);
                    }
                }
            }

            #region Control states trigger control

            /// <summary>
            /// Hooks the whole control tree recursively, so focus loss or Escape in any nested
            /// control closes the popup. OnPopupClosed removes them again.
            /// </summary>
            private void AttachHandler(Control control)
            {
                control.LostFocus += new EventHandler(ctl_Leave);
                control.KeyDown += new KeyEventHandler(ctl_KeyDown);
                // Only controls present at the time of the call are hooked; controls added to the
                // tree later are not.
                foreach (Control ctlChild in control.Controls)
                {
                    AttachHandler(ctlChild);
                }
            }

            private void DetachHandler(Control control)
            {
                // Removing a freshly created delegate works because delegates compare equal when
                // their target and method match.
                control.LostFocus -= new EventHandler(ctl_Leave);
                control.KeyDown -= new KeyEventHandler(ctl_KeyDown);
                foreach (Control ctlChild in control.Controls)
                {
                    DetachHandler(ctlChild);
                }
            }

            /// <summary>
            /// Depth-first search that stops at the first focused control; it returns false when
            /// nothing in the tree has focus.
            /// </summary>
            private bool DoWeHaveFocus(Control MyControl)
            {
                bool MyFocus = false;
                if (MyControl.Focused) return true;
                foreach (Control MyChild in MyControl.Controls)
                {
                    MyFocus = DoWeHaveFocus(MyChild);
                    if (MyFocus) return MyFocus;
                }
                return MyFocus;
            }

            /// <summary>
            /// Runs when any hooked control loses focus, and only if CloseOnLostFocus was set. A
            /// child with no nested controls closes the popup at once. Otherwise the popup closes
            /// when, after Open, the cursor lies outside the child's bounds, or when focus has left
            /// the whole tree. Both checks may call Close, and a second call does nothing because
            /// _started is already false.
            /// </summary>
            private void ctl_Leave(object sender, EventArgs e)
            {
                if (MyCloseOnLostFocus == true)
                {
                    if (!_ChildControl.HasChildren)
                    {
                        this.Close();
                        return;
                    }
                    if (!_ChildControl.Bounds.Contains(_ChildControl.PointToClient(Cursor.Position)) && _started == true) this.Close();
                    if (!DoWeHaveFocus(_ChildControl)) this.Close();
                }
            }

            private void ctl_KeyDown(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    // Marking the key handled stops further KeyDown processing before the popup
                    // closes.
                    e.Handled = true;
                    Close();
                }
            }

            #endregion

            public void Close()
            {
                OnPopupClosed();
            }

            /// <summary>
            /// Does nothing unless the popup was started. It first unhooks and hides the child and
            /// restores its original parent, a step skipped while the child is disposing. Then it
            /// destroys the window, raises PopupClosed with null arguments and finally clears
            /// _started.
            /// </summary>
            protected virtual void OnPopupClosed()
            {
                if (_started)
                {
                    if (_ChildControl != null && !_ChildControl.Disposing)
                    {
                        DetachHandler(_ChildControl);
                        _ChildControl.Visible = false;
                        NativeMethods.SetParent(_ChildControl.Handle, _orgParent);
                    }
                    try
                    {
                        DestroyHandle();
                    }
                    catch (InvalidCastException)
                    {
                        // Mono's window manager takes every window for a control's and refuses
                        // to destroy a plain NativeWindow; the hidden window is left as it is.
                    }
                    if (PopupClosed != null) PopupClosed(this, null);
                    _started = false;
                }
            }

            /// <summary>
            /// Parent handle returned by SetParent in the ChildControl setter.
            /// </summary>
            private IntPtr _orgParent;

            ~PopupWindow()
            {
                _ChildControl = null;
            }
        }
        #endregion
    }
}
