/*
 * Toolbar panel whose sliders, checkboxes and preset list set how an image is displayed. Any
 * slider move or checkbox click raises StarHdValueChanged with an empty value. Choosing a preset
 * writes all eight settings at once and then raises the event once more. Handlers learn the
 * current settings by reading the read-only properties, not from the event argument.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObbeDex.Common.Localization;
using ObbeDex.Controls.ABase;

namespace ObbeDex.Controls.Imaging
{
    public partial class StarHdControl : UserControl
    {
        #region EVENTS

        /// <summary>
        /// Every raiser in this class passes an empty string, so NewValue says only that something
        /// changed; the settings themselves come from the properties.
        /// </summary>
        public class StarHdValueEventArgs : EventArgs
        {
            public string NewValue { get; set; }

            public StarHdValueEventArgs(string newvalue)
            {
                NewValue = newvalue;
            }
        }

        public event EventHandler<StarHdValueEventArgs> StarHdValueChanged;

        /// <summary>
        /// Copies the delegate to a local before testing it, so a handler removed between the null
        /// check and the call cannot leave a null to invoke; being public, outside code can raise
        /// it too.
        /// </summary>
        public void OnStarHdValueChanged(StarHdValueEventArgs e)
        {
            EventHandler<StarHdValueEventArgs> handler = StarHdValueChanged;
            if (handler != null) handler(this, e);
        }

        #endregion

        //-------------------------------------------------------------------
        // CONSTRUCTORS
        //-------------------------------------------------------------------
        #region CONSTRUCTORS
        public StarHdControl()
        {
            // Must run first, because InitializeText and InitializeData set properties on the
            // child controls it creates, and those are null before it runs.
            InitializeComponent();

            InitializeText();
            InitializeData();
        }

        private void InitializeText()
        {
            // Localized labels replace the fixed English texts that the designer assigns.
            brightness.TextSlider = SystemText.Label_Brightness;
            contrast.TextSlider = SystemText.Label_Contrast;
            gamma.TextSlider = SystemText.Label_Gamma;
            edge1.Text = SystemText.Label_Edge1;
            edge2.Text = SystemText.Label_Edge2;
            logarihtm.Text = SystemText.Label_Logarithm;
            invert.Text = SystemText.Label_Invert;
            stackcount.TextSlider = SystemText.Label_Stack;

            presets.Text = SystemText.Label_Presets;
        }

        private void InitializeData()
        {
            SetPreset();
        }

        #endregion

        /// <summary>
        /// The item texts built here are rebuilt with the same format in
        /// PresetsComboBoxValueChanged, for example the StarHD label followed by " # 1"; changing
        /// the format in only one place sends every choice to the reset branch.
        /// </summary>
        private void SetPreset()
        {
            presets.SetItems(new List<string>()
            {
                (SystemText.Label_Default),
                string.Format("{0} # {1}",SystemText.Label_StarHD,1),
                string.Format("{0} # {1}", SystemText.Label_BahtinovHD, 1),
                string.Format("{0} # {1}", SystemText.Label_BahtinovHD, 2),
                string.Format("{0} # {1}", SystemText.Label_BahtinovHD, 3),
                string.Format("{0} # {1}", SystemText.Label_BahtinovHD, 4)
            });
        }

        #region EVENT'S 
        #region COMBOS

        /// <summary>
        /// Picks a preset by comparing the chosen text with freshly formatted labels. The default
        /// entry and any unknown text fall through to the final else, which resets everything.
        /// </summary>
        private void PresetsComboBoxValueChanged(object sender, IconComboEditControl.ComboBoxValueEventArgs e)
        {
            if (e.NewValue.Equals(string.Format("{0} # {1}", SystemText.Label_StarHD, 1)))
            {
                // StarHD # 1 uses brightness 20, contrast 90 and logarithmic scale with no edge
                // filters. These all lie within the designer's 0–100 range for the sliders.
                brightness.Value = 20;
                contrast.Value = 90;
                gamma.Value = 0;
                edge1.IsChecked = false;
                edge2.IsChecked = false;
                logarihtm.IsChecked = true;
                invert.IsChecked = false;
                stackcount.Value = 1;
            }
            else if (e.NewValue.Equals(string.Format("{0} # {1}", SystemText.Label_BahtinovHD, 1)))
            {
                brightness.Value = 10;
                contrast.Value = 0;
                gamma.Value = 40;
                edge1.IsChecked = true;
                edge2.IsChecked = false;
                logarihtm.IsChecked = false;
                invert.IsChecked = false;
                // Stack counts set by presets (1 to 4) stay inside the stack slider's designer
                // range of 1 to 20.
                stackcount.Value = 2;
            }
            else if (e.NewValue.Equals(string.Format("{0} # {1}", SystemText.Label_BahtinovHD, 2)))
            {
                brightness.Value = 0;
                contrast.Value = 0;
                gamma.Value = 10;
                edge1.IsChecked = false;
                edge2.IsChecked = true;
                logarihtm.IsChecked = false;
                invert.IsChecked = false;
                stackcount.Value = 1;
            }
            else if (e.NewValue.Equals(string.Format("{0} # {1}", SystemText.Label_BahtinovHD, 3)))
            {
                brightness.Value = 0;
                contrast.Value = 0;
                gamma.Value = 30;
                edge1.IsChecked = false;
                edge2.IsChecked = false;
                logarihtm.IsChecked = false;
                invert.IsChecked = false;
                stackcount.Value = 3;
            }
            else if (e.NewValue.Equals(string.Format("{0} # {1}", SystemText.Label_BahtinovHD, 4)))
            {
                brightness.Value = 0;
                contrast.Value = 10;
                gamma.Value = 0;
                edge1.IsChecked = false;
                edge2.IsChecked = false;
                logarihtm.IsChecked = true;
                invert.IsChecked = false;
                stackcount.Value = 4;
            }
            #endregion
            else
            {
                // Reset values; the stack count goes back to 1 rather than 0 because the designer
                // sets the slider's minimum to 1.
                brightness.Value = 0;
                contrast.Value = 0;
                gamma.Value = 0;
                edge1.IsChecked = false;
                edge2.IsChecked = false;
                logarihtm.IsChecked = false;
                invert.IsChecked = false;
                stackcount.Value = 1;
            }
            // Sends one notification after all values are written, whichever branch was taken, so
            // listeners refresh even when the chosen preset changed nothing.
            OnStarHdValueChanged(new StarHdValueEventArgs(""));
        }

        #region CHECKBOXES

        /// <summary>
        /// The designer wires all four checkboxes (edge1, edge2, logarithm, invert) to this one
        /// handler.
        /// </summary>
        private void IconCheckBoxControl1CheckBoxClicked(object sender, IconCheckBoxControl.CheckBoxEventArgs e)
        {
          OnStarHdValueChanged(new StarHdValueEventArgs(""));
        }

        #endregion

        #region SLIDERS
        /// <summary>
        /// Despite its name, this handler also serves the contrast, gamma and stack sliders.
        /// </summary>
        private void BrightnessSliderValueChanged(object sender, SliderValueEventArgs e)
        {
            OnStarHdValueChanged(new StarHdValueEventArgs(""));
        }
        #endregion
        #endregion

        //-------------------------------------------------------------------
        // METHODS
        //-------------------------------------------------------------------
        #region METHODS

        private void StarHdControlSizeChanged(object sender, EventArgs e)
        {
          // The logo shows only when the width is strictly greater than 650. At the designer's
          // width of exactly 650 it stays hidden; at 651 it appears.
          iconPlusMaskLogo.Visible=(Size.Width>650);
        }

        #endregion

        //-------------------------------------------------------------------
        // PROPERTIES
        //-------------------------------------------------------------------

        #region PROPERTIES

        public int StackCount
        {
            // Ranges from 1 to 20 according to the designer's limits.
            get { return stackcount.Value; }
        }

        public int Brightness
        {
            // Brightness, contrast and gamma each range from 0 to 100 according to their designer
            // limits.
            get { return brightness.Value; }
        }

        public int Contrast
        {
            get { return contrast.Value; }
        }

        public int Gamma
        {
            get { return gamma.Value; }
        }
        
        public bool IsEdge1
        {
            get { return edge1.IsChecked; }
        }
        
        public bool IsEdge2
        {
            get { return edge2.IsChecked; }
        }
        
        public bool IsInvert
        {
            get { return invert.IsChecked; }
        }
        
        public bool IsLogarihtm
        {
            get { return logarihtm.IsChecked; }
        }
        #endregion
    }
}
