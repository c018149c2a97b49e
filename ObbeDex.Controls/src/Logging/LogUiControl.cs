/*
 * The on-screen log of the main window. Every line Logger.LogUI writes reaches this control through
 * Logger.LineLoggedToUI, on whatever thread logged it. Lines are queued under a lock and the queue
 * is emptied on the control's own thread through BeginInvoke, so a logging thread never waits for
 * the screen. Lines logged before the window handle exists are shown once it is created. The list
 * keeps the newest MaximumLines lines and always scrolls to the last one.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Skins;
#endregion

namespace ObbeDex.Controls.Logging
{
    public class LogUiControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Older lines are dropped from the top once the list holds this many.
        /// </summary>
        private const int MaximumLines = 500;

        private readonly object _locker = new object();
        private readonly Queue<string> _pending = new Queue<string>();
        private ListBox listLines;
        #endregion

        #region Constructors

        public LogUiControl()
        {
            InitializeComponent();
            ApplySkin(SkinContext.CurrentSkin);

            Logger.LineLoggedToUI += LineLoggedToUI;
            MessageBus<SkinChangedArgs>.Instance.MessageRecieved += SkinChangedOnMessageRecieved;
        }
        #endregion

        #region Methods

        private void LineLoggedToUI(string line)
        {
            lock (_locker)
            {
                _pending.Enqueue(string.Format("{0:HH:mm:ss} {1}", DateTime.Now, line));
            }
            if (!IsHandleCreated || IsDisposed || Disposing) return;
            try
            {
                BeginInvoke((Action)ShowPendingLines);
            }
            catch (InvalidOperationException)
            {
                // The handle went away between the check and the call; the line stays queued.
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowPendingLines();
        }

        private void ShowPendingLines()
        {
            if (IsDisposed) return;
            string[] lines;
            lock (_locker)
            {
                lines = _pending.ToArray();
                _pending.Clear();
            }
            if (lines.Length == 0) return;

            listLines.BeginUpdate();
            foreach (var line in lines) listLines.Items.Add(line);
            while (listLines.Items.Count > MaximumLines) listLines.Items.RemoveAt(0);
            listLines.EndUpdate();
            listLines.TopIndex = listLines.Items.Count - 1;
        }

        private void SkinChangedOnMessageRecieved(object sender, MessageBusEventArgs<SkinChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, () => ApplySkin(SkinContext.CurrentSkin));
        }

        private void ApplySkin(ISkinPlus skin)
        {
            listLines.BackColor = skin.Canvas.BackColor;
            listLines.ForeColor = skin.Canvas.ForeColor;
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            Logger.LineLoggedToUI -= LineLoggedToUI;
            MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= SkinChangedOnMessageRecieved;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            listLines = new ListBox();
            SuspendLayout();
            // 
            // listLines
            // 
            listLines.BorderStyle = BorderStyle.None;
            listLines.Dock = DockStyle.Fill;
            listLines.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            listLines.IntegralHeight = false;
            listLines.Name = "listLines";
            listLines.SelectionMode = SelectionMode.None;
            listLines.TabStop = false;
            // 
            // LogUiControl
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(listLines);
            Name = "LogUiControl";
            Size = new Size(370, 52);
            ResumeLayout(false);
        }
        #endregion
    }
}
