/*
 * The skinned, borderless window every ObbeDex form derives from. It is built from three docked
 * panels the derived forms fill: TopTitlePanel (the title bar, with the title, the clock and the
 * title icons), TopTitleExtendedPanel (shown below it when ShowExtendedTitleBar is set, at
 * ShowExtendedTitleBarHeight) and TopContentPanel (the rest). The title bar moves the window when
 * dragged. Its Help and About icons raise FormPlusIconClicked; minimise, maximise and close act on
 * the window. Dialog forms (FormDialogPlus, FormDialogPlus2) keep only the close icon. The window
 * background and border follow the skin; SkinForceWhite makes the form and the Plus controls on it
 * use the white skin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Skins;

namespace ObbeDex.Controls.ABase.Forms
{
    public delegate void FormPlusIconClickedEventHandler(FormPlusIconClickedArgs args);

    public class FormPlus : Form, IMaximizable
    {
        #region Private Properties

        private IContainer components;
        private PanelPlus _topTitlePanel;
        private Panel _topTitleExtendedPanel;
        private Panel _topContentPanel;
        private LabelPlus _labelTitle;
        private LabelPlus _labelTime;
        private IconPlus _iconHelp;
        private IconPlus _iconAbout;
        private IconPlus _iconMinimize;
        private IconPlus _iconMaximize;
        private IconPlus _iconClose;
        private Timer _timerClock;

        private bool _showExtendedTitleBar;
        private bool _showTime;
        private bool _skinForceWhite;
        /// <summary>
        /// Pointer position on the screen and window location when a title drag started; the
        /// drag is on while _dragging is set.
        /// </summary>
        private bool _dragging;
        private Point _dragStartMouse;
        private Point _dragStartLocation;

        #endregion

        public event FormPlusIconClickedEventHandler FormPlusIconClicked;

        #region Constructors

        public FormPlus() : this(false)
        {
        }

        /// <summary>
        /// A dialog shows only the close icon in its title bar and stays out of the taskbar.
        /// </summary>
        protected FormPlus(bool isDialog)
        {
            SetStyle(ControlStyles.UserPaint
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.DoubleBuffer
                     | ControlStyles.OptimizedDoubleBuffer
                     | ControlStyles.ResizeRedraw, true);

            InitializeComponent();

            _iconHelp.Visible = !isDialog;
            _iconAbout.Visible = !isDialog;
            _iconMinimize.Visible = !isDialog;
            _iconMaximize.Visible = !isDialog;
            ShowInTaskbar = !isDialog;

            MessageBus<SkinChangedArgs>.Instance.MessageRecieved += SkinChangedArgsOnMessageRecieved;
        }

        protected override void Dispose(bool disposing)
        {
            MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= SkinChangedArgsOnMessageRecieved;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The title bar; derived forms set its size and padding.
        /// </summary>
        [Browsable(false)]
        public PanelPlus TopTitlePanel
        {
            get { return _topTitlePanel; }
        }

        /// <summary>
        /// Second bar under the title bar, shown only with ShowExtendedTitleBar.
        /// </summary>
        [Browsable(false)]
        public Panel TopTitleExtendedPanel
        {
            get { return _topTitleExtendedPanel; }
        }

        /// <summary>
        /// The content area under the title bars.
        /// </summary>
        [Browsable(false)]
        public Panel TopContentPanel
        {
            get { return _topContentPanel; }
        }

        [Category("Appearance")]
        [DefaultValue(false)]
        public bool ShowExtendedTitleBar
        {
            get { return _showExtendedTitleBar; }
            set
            {
                _showExtendedTitleBar = value;
                _topTitleExtendedPanel.Visible = value;
            }
        }

        [Category("Appearance")]
        public int ShowExtendedTitleBarHeight
        {
            get { return _topTitleExtendedPanel.Height; }
            set { _topTitleExtendedPanel.Height = value; }
        }

        /// <summary>
        /// Shows the time of day in the title bar, updated every second.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool ShowTime
        {
            get { return _showTime; }
            set
            {
                _showTime = value;
                _labelTime.Visible = value;
                _timerClock.Enabled = value;
                UpdateTime();
            }
        }

        /// <summary>
        /// Makes the form, and the Plus controls that ask their form, paint with the white skin.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool SkinForceWhite
        {
            get { return _skinForceWhite; }
            set
            {
                _skinForceWhite = value;
                Invalidate(true);
            }
        }

        /// <summary>
        /// Fills the working area of the screen the window is on, leaving the taskbar visible.
        /// </summary>
        public void Maximize()
        {
            SetMaximizedBounds(Screen.FromControl(this).WorkingArea);
            WindowState = FormWindowState.Maximized;
        }

        public void SetMaximizedBounds(Rectangle bounds)
        {
            MaximizedBounds = bounds;
        }

        #endregion

        #region Protected Methods

        protected virtual void OnFormPlusIconClicked(FormPlusIconClickedArgs args)
        {
            FormPlusIconClickedEventHandler handler = FormPlusIconClicked;
            if (handler != null) handler(args);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            _labelTitle.Text = Text;
        }

        /// <summary>
        /// Background from the skin's canvas and a one-pixel border in its border colour.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var skin = Skin;
            using (var brush = new SolidBrush(skin.BackColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            using (var pen = new Pen(skin.BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
            base.OnPaint(e);
        }

        #endregion

        #region Private Methods

        private ISkinProfile Skin
        {
            get { return (SkinForceWhite ? SkinContext.SkinWhite : SkinContext.CurrentSkin).Canvas; }
        }

        private void SkinChangedArgsOnMessageRecieved(object sender, MessageBusEventArgs<SkinChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, () => Invalidate(true));
        }

        private void UpdateTime()
        {
            _labelTime.Text = DateTime.Now.ToString("HH:mm:ss");
        }

        private void IconClick(object sender, EventArgs e)
        {
            if (sender == _iconHelp)
                OnFormPlusIconClicked(new FormPlusIconClickedArgs(FormPlusIconClickedArgs.IconEnum.Help));
            else if (sender == _iconAbout)
                OnFormPlusIconClicked(new FormPlusIconClickedArgs(FormPlusIconClickedArgs.IconEnum.About));
            else if (sender == _iconMinimize)
                WindowState = FormWindowState.Minimized;
            else if (sender == _iconMaximize)
                ToggleMaximized();
            else if (sender == _iconClose)
                Close();
        }

        private void ToggleMaximized()
        {
            if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else
                Maximize();
        }

        private void TitleMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || WindowState == FormWindowState.Maximized) return;
            _dragging = true;
            _dragStartMouse = Control.MousePosition;
            _dragStartLocation = Location;
        }

        private void TitleMouseMove(object sender, MouseEventArgs e)
        {
            if (!_dragging) return;
            var mouse = Control.MousePosition;
            Location = new Point(_dragStartLocation.X + mouse.X - _dragStartMouse.X, _dragStartLocation.Y + mouse.Y - _dragStartMouse.Y);
        }

        private void TitleMouseUp(object sender, MouseEventArgs e)
        {
            _dragging = false;
        }

        private void TitleDoubleClick(object sender, EventArgs e)
        {
            if (_iconMaximize.Visible) ToggleMaximized();
        }

        private IconPlus CreateTitleIcon(string name, string glyph, string tooltip)
        {
            var icon = new IconPlus
            {
                BorderSize = 0u,
                Dock = DockStyle.Right,
                ImageSize = new Size(16, 16),
                IsCheckable = false,
                Name = name,
                Size = new Size(28, 28),
                SkinProfile = IconPlus.IconSkinProfileEnum.FormTitleBar,
                Tooltip = tooltip
            };
            icon.ImageFromText(glyph, 12);
            icon.Click += IconClick;
            return icon;
        }

        /// <summary>
        /// Adds the content panel, the extended bar and the title bar in that order, so docking
        /// puts the title bar on top, the extended bar under it and the content in the rest.
        /// Derived forms' designers then set the panels' sizes and SetChildIndex them again.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _topTitlePanel = new PanelPlus();
            _topTitleExtendedPanel = new Panel();
            _topContentPanel = new Panel();
            _labelTitle = new LabelPlus();
            _labelTime = new LabelPlus();
            _iconHelp = CreateTitleIcon("iconHelp", "?", "Help");
            _iconAbout = CreateTitleIcon("iconAbout", "i", "About");
            _iconMinimize = CreateTitleIcon("iconMinimize", "_", "Minimize");
            _iconMaximize = CreateTitleIcon("iconMaximize", "[ ]", "Maximize");
            _iconClose = CreateTitleIcon("iconClose", "X", "Close");
            _timerClock = new Timer(components);
            _topTitlePanel.SuspendLayout();
            SuspendLayout();
            // 
            // _labelTitle
            // 
            _labelTitle.AutoSize = false;
            _labelTitle.BackColor = Color.Transparent;
            _labelTitle.Dock = DockStyle.Fill;
            _labelTitle.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _labelTitle.Name = "labelTitle";
            _labelTitle.Padding = new Padding(6, 0, 0, 0);
            _labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            _labelTitle.MouseDown += TitleMouseDown;
            _labelTitle.MouseMove += TitleMouseMove;
            _labelTitle.MouseUp += TitleMouseUp;
            _labelTitle.DoubleClick += TitleDoubleClick;
            // 
            // _labelTime
            // 
            _labelTime.AutoSize = false;
            _labelTime.BackColor = Color.Transparent;
            _labelTime.Dock = DockStyle.Right;
            _labelTime.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _labelTime.Name = "labelTime";
            _labelTime.Size = new Size(64, 28);
            _labelTime.TextAlign = ContentAlignment.MiddleCenter;
            _labelTime.Visible = false;
            // 
            // _timerClock
            // 
            _timerClock.Interval = 1000;
            _timerClock.Tick += (sender, e) => UpdateTime();
            // 
            // TopTitlePanel
            // 
            _topTitlePanel.BorderSize = 0u;
            _topTitlePanel.Controls.Add(_labelTitle);
            _topTitlePanel.Controls.Add(_labelTime);
            _topTitlePanel.Controls.Add(_iconHelp);
            _topTitlePanel.Controls.Add(_iconAbout);
            _topTitlePanel.Controls.Add(_iconMinimize);
            _topTitlePanel.Controls.Add(_iconMaximize);
            _topTitlePanel.Controls.Add(_iconClose);
            _topTitlePanel.Dock = DockStyle.Top;
            _topTitlePanel.Name = "TopTitlePanel";
            _topTitlePanel.Size = new Size(296, 30);
            _topTitlePanel.SkinProfile = PanelPlus.PanelSkinProfileEnum.TitleBar;
            _topTitlePanel.TabIndex = 0;
            _topTitlePanel.MouseDown += TitleMouseDown;
            _topTitlePanel.MouseMove += TitleMouseMove;
            _topTitlePanel.MouseUp += TitleMouseUp;
            // 
            // TopTitleExtendedPanel
            // 
            _topTitleExtendedPanel.BackColor = Color.Transparent;
            _topTitleExtendedPanel.Dock = DockStyle.Top;
            _topTitleExtendedPanel.Name = "TopTitleExtendedPanel";
            _topTitleExtendedPanel.Size = new Size(296, 0);
            _topTitleExtendedPanel.TabIndex = 1;
            _topTitleExtendedPanel.Visible = false;
            // 
            // TopContentPanel
            // 
            _topContentPanel.BackColor = Color.Transparent;
            _topContentPanel.Dock = DockStyle.Fill;
            _topContentPanel.Name = "TopContentPanel";
            _topContentPanel.TabIndex = 2;
            // 
            // FormPlus
            // 
            ClientSize = new Size(300, 300);
            Controls.Add(_topContentPanel);
            Controls.Add(_topTitleExtendedPanel);
            Controls.Add(_topTitlePanel);
            FormBorderStyle = FormBorderStyle.None;
            Padding = new Padding(2);
            _topTitlePanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
