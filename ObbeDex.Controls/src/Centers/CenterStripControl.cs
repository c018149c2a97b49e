/*
 * Lays out up to four titled panels (camera information, focuser, filter wheel, telescope) side by
 * side and shows as many as fit the width, with the camera panel always first and always shown.
 * Visibility changes go through SetVisible; each panel's VisibleChanged handler then syncs its
 * selector icon and rebuilds the column widths in SetPercentWidth. Size changes re-run
 * SetVisibles, while icon clicks swap which panels fill the slots that fit. Camera state
 * and name messages from the message bus update the camera panel title. Without access to the
 * Ascom feature, only the camera panel is shown and the selector column is hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Security;

namespace ObbeDex.Controls.Centers
{
    public partial class CenterStripControl : UserControl
    {
        /// <summary>
        /// Width in pixels that each visible panel needs; SetVisibles and GuessVisibleCount compare
        /// the free width against multiples of it. The new value counts from the next size change
        /// (or ResetSize).
        /// </summary>
        public int MinimumSizePerCenter
        {
            get { return _minimumsizepercenter; }
            set
            {
                _minimumsizepercenter = value;
                Invalidate();
            }
        }
        private int _minimumsizepercenter = 150;

        /// <summary>
        /// Last camera state taken from the bus. It starts as Disconnected, so an initial
        /// Disconnected message counts as a repeat and is ignored.
        /// </summary>
        private CameraStateEnum _state = CameraStateEnum.Disconnected;

        public CenterStripControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized titles and tooltips replace the
            // fixed texts set by the designer.
            InitializeText();

            MessageBus<CameraStateChangedArgs>.Instance.MessageRecieved += CameraStateChangedOnMessageRecieved;
            MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved += CameraPropertyChangedOnMessageRecieved;
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes on every call, not only when disposing is true, so the bus stops
            // calling into this control once it is disposed.
            MessageBus<CameraStateChangedArgs>.Instance.MessageRecieved -= CameraStateChangedOnMessageRecieved;
            MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved -= CameraPropertyChangedOnMessageRecieved;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void CameraStateChangedOnMessageRecieved(object sender, MessageBusEventArgs<CameraStateChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, () =>
            {
                if (messageBusEventArgs == null) { return; }
                // Repeated messages with the same state are dropped, so the panel layout and title
                // only react to real transitions.
                if (messageBusEventArgs.Message.State == _state) { return; }
                _state = messageBusEventArgs.Message.State;

                // Reuses the camera icon handler (it ignores sender and arguments); when only one
                // slot fits, this brings the camera panel back in place of any other single panel.
                IconCameraSelectorMouseClick(null, null);

                if (_state == CameraStateEnum.Disconnected)
                {
                    // On disconnect the title drops any camera name that
                    // CameraPropertyChangedOnMessageRecieved appended.
                    panelCameraCenter.Text = SystemText.Title_CameraInfoCenter;
                }

            });
        }

        private void CameraPropertyChangedOnMessageRecieved(object sender, MessageBusEventArgs<CameraPropertyChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, () =>
            {
                // Only the Name property is handled; all other properties leave the title
                // unchanged.
                switch (messageBusEventArgs.Message.Property)
                {
                    case CameraPropertyEnum.CameraName:
                        {
                            // While disconnected the plain title set on disconnect is kept, even
                            // if a name arrives.
                            if (_state == CameraStateEnum.Disconnected)
                            {
                                return;
                            }
                            // With a name of ABC the title becomes the base title followed by "
                            // (ABC)". When the name is not supported, or is empty, the brackets
                            // are empty, Replace removes them, and the base title is left with a
                            // trailing space.
                            panelCameraCenter.Text = string.Format("{0} ({1})", SystemText.Title_CameraInfoCenter, (messageBusEventArgs.Message.IsNotSupported ? "" : messageBusEventArgs.Message.NewStringValue)).Replace("()", "");
                        }
                        break;
                }

            });
        }

        public void InitializeText()
        {
            panelCameraCenter.Text = SystemText.Title_CameraInfoCenter;
            panelFocuserCenter.Text = SystemText.Title_AscomFocuser;
            panelFilterWheelCenter.Text = SystemText.Title_AscomFilterWheel;
            panelTelescopeCenter.Text = SystemText.Title_AscomTelescope;

            iconCameraSelector.Tooltip = SystemText.Title_CameraInfoCenter;
            iconFocuserSelector.Tooltip = SystemText.Title_AscomFocuser;
            iconFilterWheelSelector.Tooltip = SystemText.Title_AscomFilterWheel;
            iconTelescopeSelector.Tooltip = SystemText.Title_AscomTelescope;
        }

        public void ResetSize()
        {
            // Runs the size handler directly so panel visibility is re-evaluated without waiting
            // for a size change.
            CenterStripControlSizeChanged(null, null);
        }

        /// <summary>
        /// Counts the panels now shown (0 to 4). The icon handlers use it to know how many slots
        /// they may fill.
        /// </summary>
        private int CurrentVisibleCount
        {
            get
            {
                int visiblecount = 0;
                if (panelCameraCenter.Visible) { visiblecount++; }
                if (panelFocuserCenter.Visible) { visiblecount++; }
                if (panelFilterWheelCenter.Visible) { visiblecount++; }
                if (panelTelescopeCenter.Visible) { visiblecount++; }
                return visiblecount;
            }
        }

        /// <summary>
        /// Count the current width can hold, from 1 to 4; the camera panel always counts. Example
        /// with the default 150: a width of 914 less a 33 pixel icon column leaves 881, which
        /// reaches 300, 450 and 600, giving 4; a width of 400 leaves 367, giving 2.
        /// </summary>
        private int GuessVisibleCount
        {
            get
            {
                int guessvisiblecount = 1;
                int width = Size.Width - tableLayoutPanelIconContainer.Width;
                if (width >= MinimumSizePerCenter * 2) { guessvisiblecount++; }
                if (width >= MinimumSizePerCenter * 3) { guessvisiblecount++; }
                if (width >= MinimumSizePerCenter * 4) { guessvisiblecount++; }
                return guessvisiblecount;
            }
        }

        /// <summary>
        /// Shares 95 percent among the visible panels and gives the camera column the remaining 5
        /// on top. With two panels visible each gets 47.5 and the camera 52.5; with four, 23.75
        /// each and the camera 28.75. Hidden columns get an absolute width of 0 so they take no
        /// space; the selector column's style is left as it is.
        /// </summary>
        private void SetPercentWidth()
        {
            float totalpercentage = 95.0f;

            float percentage = totalpercentage / CurrentVisibleCount;
            tableLayoutPanelCenterContainer.ColumnStyles[0] = (panelCameraCenter.Visible ? new ColumnStyle(SizeType.Percent, percentage + (100.0f - totalpercentage)) : new ColumnStyle(SizeType.Absolute, 0));
            tableLayoutPanelCenterContainer.ColumnStyles[1] = (panelFocuserCenter.Visible ? new ColumnStyle(SizeType.Percent, percentage) : new ColumnStyle(SizeType.Absolute, 0));
            tableLayoutPanelCenterContainer.ColumnStyles[2] = (panelFilterWheelCenter.Visible ? new ColumnStyle(SizeType.Percent, percentage) : new ColumnStyle(SizeType.Absolute, 0));
            tableLayoutPanelCenterContainer.ColumnStyles[3] = (panelTelescopeCenter.Visible ? new ColumnStyle(SizeType.Percent, percentage) : new ColumnStyle(SizeType.Absolute, 0));
        }

        /// <summary>
        /// Each visibility handler keeps its selector icon's check mark equal to the panel's
        /// visibility and rebuilds the column widths.
        /// </summary>
        private void PanelCameraCenterVisibleChanged(object sender, EventArgs e)
        {
            iconCameraSelector.IsChecked = panelCameraCenter.Visible;
            SetPercentWidth();
        }

        private void PanelFocuserCenterVisibleChanged(object sender, EventArgs e)
        {
            iconFocuserSelector.IsChecked = panelFocuserCenter.Visible;
            SetPercentWidth();
        }

        private void PanelFilterWheelCenterVisibleChanged(object sender, EventArgs e)
        {
            iconFilterWheelSelector.IsChecked = panelFilterWheelCenter.Visible;
            SetPercentWidth();
        }

        private void PanelTelescopeCenterVisibleChanged(object sender, EventArgs e)
        {
            iconTelescopeSelector.IsChecked = panelTelescopeCenter.Visible;
            SetPercentWidth();
        }

        private void CenterStripControlSizeChanged(object sender, EventArgs e)
        {
            // Re-evaluates visibility only when the shown count differs from what the width
            // allows, with drawing suspended while panels switch.
            ControlHelper.DoWithDrawingSuspended(this, () =>
            {
                if (CurrentVisibleCount == GuessVisibleCount) { return; }
                SetVisibles();
            });
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // At design time the panels keep their designer visibility.
            if (DesignMode) { return; }
            // Only the edition gate in SetVisible runs on every paint; the width rule runs on size
            // changes, so the panels chosen through the selector icons stay across repaints.
            SetVisible(panelCameraCenter, panelCameraCenter.Visible);
        }

        private void SetVisibles()
        {
            // Same width thresholds as GuessVisibleCount: focuser from 2, filter wheel from 3 and
            // telescope from 4 times MinimumSizePerCenter.
            int width = Size.Width - tableLayoutPanelIconContainer.Width;

            SetVisible(panelCameraCenter, true);
            SetVisible(panelFocuserCenter, width >= MinimumSizePerCenter * 2);
            SetVisible(panelFilterWheelCenter, width >= MinimumSizePerCenter * 3);
            SetVisible(panelTelescopeCenter, width >= MinimumSizePerCenter * 4);
        }

        private void SetVisible(Control panel, bool show)
        {
            // Without Ascom access, every call hides the selector column, shows only the camera
            // panel whatever show says, and caps the camera panel at 350 pixels wide.
            if (!Features.HasAccess(Feature.IntegrationAscom))
            {
                panelSelectorContainer.Visible = false;
                panel.Visible = (panel == panelCameraCenter);
                panelCameraCenter.MaximumSize = new System.Drawing.Size(350, 1000);
                return;
            }

            panelSelectorContainer.Visible = true;
            // The panel is touched only when its state really changes; a change fires its
            // VisibleChanged handler, which updates the icon and the column widths.
            if (panel.Visible == show) { return; }
            panel.Visible = show;
        }

        private void IconCameraSelectorMouseClick(object sender, MouseEventArgs e)
        {
            // Single and double clicks on each selector icon arrive in these handlers. The work is
            // queued through ControlHelper.DoInWindowsTimer with an argument of 1 and runs with
            // drawing suspended. The check mark is first reset to the panel's current visibility,
            // and VisibleChanged updates it for any panel that then changes.
            ControlHelper.DoInWindowsTimer(this, () => ControlHelper.DoWithDrawingSuspended(this, () =>
            {
                iconCameraSelector.IsChecked = panelCameraCenter.Visible;
                int visiblecount = CurrentVisibleCount;
                // The camera panel is always shown once two or more slots are visible, so only the
                // single slot case needs a swap.
                switch (visiblecount)
                {
                    case 1:
                        SetVisible(panelCameraCenter, true);
                        SetVisible(panelFocuserCenter, false);
                        SetVisible(panelFilterWheelCenter, false);
                        SetVisible(panelTelescopeCenter, false);
                        break;
                }
            }), 1);
        }

        private void IconFocuserSelectorMouseClick(object sender, MouseEventArgs e)
        {
            ControlHelper.DoInWindowsTimer(this, () => ControlHelper.DoWithDrawingSuspended(this, () =>
            {
                iconFocuserSelector.IsChecked = panelFocuserCenter.Visible;
                int visiblecount = CurrentVisibleCount;
                // Keeps the number of visible panels and fills the slots with the clicked panel,
                // the camera panel when there are two or more, and panels from the left. Counts
                // not listed already show the clicked panel.
                switch (visiblecount)
                {
                    case 1:
                        SetVisible(panelCameraCenter, false);
                        SetVisible(panelFocuserCenter, true);
                        SetVisible(panelFilterWheelCenter, false);
                        SetVisible(panelTelescopeCenter, false);
                        break;

                    case 2:
                        SetVisible(panelCameraCenter, true);
                        SetVisible(panelFocuserCenter, true);
                        SetVisible(panelFilterWheelCenter, false);
                        SetVisible(panelTelescopeCenter, false);
                        break;
                }
            }), 1);
        }

        private void IconFilterWheelSelectorMouseClick(object sender, MouseEventArgs e)
        {
            ControlHelper.DoInWindowsTimer(this, () => ControlHelper.DoWithDrawingSuspended(this, () =>
            {
                iconFilterWheelSelector.IsChecked = panelFilterWheelCenter.Visible;
                int visiblecount = CurrentVisibleCount;
                switch (visiblecount)
                {
                    case 1:
                        SetVisible(panelCameraCenter, false);
                        SetVisible(panelFocuserCenter, false);
                        SetVisible(panelFilterWheelCenter, true);
                        SetVisible(panelTelescopeCenter, false);
                        break;

                    case 2:
                        SetVisible(panelCameraCenter, true);
                        SetVisible(panelFocuserCenter, false);
                        SetVisible(panelFilterWheelCenter, true);
                        SetVisible(panelTelescopeCenter, false);
                        break;

                    // Example: with three slots, clicking the filter wheel shows camera, focuser
                    // and filter wheel and hides the telescope.
                    case 3:
                        SetVisible(panelCameraCenter, true);
                        SetVisible(panelFocuserCenter, true);
                        SetVisible(panelFilterWheelCenter, true);
                        SetVisible(panelTelescopeCenter, false);
                        break;
                }
            }), 1);
        }

        private void IconTelescopeSelectorMouseClick(object sender, MouseEventArgs e)
        {
            ControlHelper.DoInWindowsTimer(this, () => ControlHelper.DoWithDrawingSuspended(this, () =>
            {
                iconTelescopeSelector.IsChecked = panelTelescopeCenter.Visible;
                int visiblecount = CurrentVisibleCount;
                switch (visiblecount)
                {
                    case 1:
                        SetVisible(panelCameraCenter, false);
                        SetVisible(panelFocuserCenter, false);
                        SetVisible(panelFilterWheelCenter, false);
                        SetVisible(panelTelescopeCenter, true);
                        break;

                    case 2:
                        SetVisible(panelCameraCenter, true);
                        SetVisible(panelFocuserCenter, false);
                        SetVisible(panelFilterWheelCenter, false);
                        SetVisible(panelTelescopeCenter, true);
                        break;

                    case 3:
                        SetVisible(panelCameraCenter, true);
                        SetVisible(panelFocuserCenter, true);
                        SetVisible(panelFilterWheelCenter, false);
                        SetVisible(panelTelescopeCenter, true);
                        break;

                    // With four slots every panel is shown, so clicking the telescope leaves all
                    // four visible.
                    case 4:
                        SetVisible(panelCameraCenter, true);
                        SetVisible(panelFocuserCenter, true);
                        SetVisible(panelFilterWheelCenter, true);
                        SetVisible(panelTelescopeCenter, true);
                        break;
                }
            }), 1);
        }
    }
}
