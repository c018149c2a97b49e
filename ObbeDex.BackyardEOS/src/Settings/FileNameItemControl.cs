/*
 * Loads a pipe-separated file-name template from configuration into ten name-part combo boxes and
 * one identifier combo box, rebuilds the template from them, saves it back and shows a sample file
 * name. The constructor fills a hidden combo box with the available name parts, and that list
 * later becomes the item source for the visible part boxes. OnLoad parses the stored template
 * while Loading is set, so the TextChanged events it causes do not rebuild the preview, and then
 * renders the preview once. After that, every text change rebuilds the template and the preview,
 * and Save writes the current template to configuration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObbeDex.Common;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

namespace ObbeDex.BackyardEOS.Settings
{
    public partial class FileNameItemControl : UserControl
    {
        public FileNameItemControl()
        {
            InitializeComponent();
            InitializeText();
        }

        /// <summary>
        /// Builds the numbered labels from one localized prefix and fills the hidden lstItem0 with
        /// FileHelper.FileItems. This must run before OnLoad, because TemplateToText copies its
        /// items from lstItem0.
        /// </summary>
        private void InitializeText()
        {
            lblItem1.Text = string.Format("{0} {1}", SystemText.Label_FileNameItem, 1);
            lblItem2.Text = string.Format("{0} {1}", SystemText.Label_FileNameItem, 2);
            lblItem3.Text = string.Format("{0} {1}", SystemText.Label_FileNameItem, 3);
            lblItem4.Text = string.Format("{0} {1}", SystemText.Label_FileNameItem, 4);
            lblItem5.Text = string.Format("{0} {1}", SystemText.Label_FileNameItem, 5);
            lblItem6.Text = string.Format("{0} {1}", SystemText.Label_FileNameItem, 6);
            lblItem7.Text = string.Format("{0} {1}", SystemText.Label_FileNameItem, 7);
            lblItem8.Text = string.Format("{0} {1}", SystemText.Label_FileNameItem, 8);
            lblItem9.Text = string.Format("{0} {1}", SystemText.Label_FileNameItem, 9);
            lblItem10.Text = string.Format("{0} {1}", SystemText.Label_FileNameItem, 10);
            lblUniqueIdentifier.Text = SystemText.Label_FineNameUniqueID;
            lblPreview.Text = SystemText.Label_FileNamePreview;

            // Clearing first keeps the list free of duplicates if this method runs again.
            lstItem0.Properties.Items.Clear();
            foreach (string item in FileHelper.FileItems)
            {
                lstItem0.Properties.Items.Add(item);
            }
          
        }
        #region Load and init logic

        /// <summary>
        /// While this is true, SetPreview returns at once, so the preview is not rebuilt eleven
        /// times from half-filled boxes while the template is being applied.
        /// </summary>
        private bool Loading { get; set; }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Loading = true;

            line.Text = "";

            // 25 passes of ten dashes give a separator of 250 characters.
            for (int i=0;i<25;i++)
                line.Text += "----------";
           

            // This returns before configuration is read, and Loading stays true, so no preview is
            // rendered in the designer.
            if (DesignMode)
                return;

            // Focus goes to the editor placed at -4000,-4000, so none of the visible combo boxes
            // starts out focused.
            textDummy.Focus();
            SetFromTemplateString(ObbeDex.Common.Configurations.CaptureFileNameTemplate1.Value);
           
            Loading = false;

            // One explicit refresh is needed because every TextChanged during loading was
            // suppressed.
            SetPreview();
        }
        private void SetFromTemplateString(string templatestring)
        {
            List<string> pulldown = FileHelper.FileItems;
            List<string> pulldownidentifier = FileHelper.GetFileItemsIdentifier;

            // Field i goes to lstItem(i+1) and field 10 goes to the identifier. For "A|B", split
            // has length 2, so split[2] onward throws IndexOutOfRangeException, and each catch
            // clears that box.
            string[] split = templatestring.Split('|');

            //Fix 10 positions

            try
            {
                TemplateToText(split[0], lstItem1, pulldown);
            }
            catch
            {
                TemplateToText("", lstItem1, pulldown);
            }
            try
            {
                TemplateToText(split[1], lstItem2, pulldown);
            }
            catch
            {
                TemplateToText("", lstItem2, pulldown);
            }

            try
            {
                TemplateToText(split[2], lstItem3, pulldown);
            }
            catch
            {
                TemplateToText("", lstItem3, pulldown);
            }

            try
            {
                TemplateToText(split[3], lstItem4, pulldown);
            }
            catch
            {
                TemplateToText("", lstItem4, pulldown);
            }

            try
            {
                TemplateToText(split[4], lstItem5, pulldown);
            }
            catch
            {
                TemplateToText("", lstItem5, pulldown);
            }

            try
            {
                TemplateToText(split[5], lstItem6, pulldown);
            }
            catch
            {
                TemplateToText("", lstItem6, pulldown);
            }

            try
            {
                TemplateToText(split[6], lstItem7, pulldown);
            }
            catch
            {
                TemplateToText("", lstItem7, pulldown);
            }
            try
            {
                TemplateToText(split[7], lstItem8, pulldown);
            }
            catch
            {
                TemplateToText("", lstItem8, pulldown);
            }

            try
            {
                TemplateToText(split[8], lstItem9, pulldown);
            }
            catch
            {
                TemplateToText("", lstItem9, pulldown);
            }

            try
            {
                TemplateToText(split[9], lstItem10, pulldown);
            }
            catch
            {
                TemplateToText("", lstItem10, pulldown);
            }

            try
            {
                // The identifier box already holds its two designer items, so TemplateToText
                // copies no name parts into it.
                TemplateToText(split[10], lstIdenfier, pulldownidentifier);
            }
            catch
            {
                TemplateToText("", lstIdenfier, pulldownidentifier);
            }

        }


        /// <summary>
        ///     Creates the template string.
        /// </summary>
        /// <returns></returns>
        private string CreateTemplateString()
        {
            // Every call prepends a pipe, so the result always has exactly eleven fields. With A,
            // B, eight empty parts and <timestamp>, the string is "|A|B" followed by nine pipes
            // and "<timestamp>".
            string template = "";

            template = TextToTemplate(lstItem1.Text, template);
            template = TextToTemplate(lstItem2.Text, template);
            template = TextToTemplate(lstItem3.Text, template);
            template = TextToTemplate(lstItem4.Text, template);
            template = TextToTemplate(lstItem5.Text, template);
            template = TextToTemplate(lstItem6.Text, template);
            template = TextToTemplate(lstItem7.Text, template);
            template = TextToTemplate(lstItem8.Text, template);
            template = TextToTemplate(lstItem9.Text, template);
            template = TextToTemplate(lstItem10.Text, template);
            template = TextToTemplate(lstIdenfier.Text, template);

            // Only the single pipe added by the first call is removed. An empty first part still
            // leaves a leading pipe, which keeps field positions aligned with
            // SetFromTemplateString.
            if (template.StartsWith("|"))
                template = template.Substring(1);

            return template;
        }
        #endregion

        #region Save logic

        /// <summary>
        /// Persists whatever the boxes currently show. Nothing is validated.
        /// </summary>
        internal void Save()
        {
            string template = CreateTemplateString();
            ObbeDex.Common.Configurations.CaptureFileNameTemplate1.Value = template;
        }


        #endregion

        #region UI Logic

        /// <summary>
        ///     Template to text.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="cbe">The cbe.</param>
        /// <param name="pulldown">The pulldown.</param>
        private void TemplateToText(string template, ComboBoxEdit cbe, IEnumerable<string> pulldown)
        {
            // If assigning the text throws, the box is left empty.
            try
            {
                cbe.Text = template;
            }
            catch
            {
                cbe.Text = "";
            }

            // The part list is copied from lstItem0 only while the box has no items, so a box is
            // filled once and later loads do not add duplicates.
            if (cbe.Properties.Items.Count <=0)
                cbe.Properties.Items.AddRange(lstItem0.Properties.Items);
        }

        /// <summary>
        ///     Texts to template.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="template">The template.</param>
        /// <returns></returns>
        private static string TextToTemplate(string text, string template)
        {
            // The text is trimmed, so a part made only of spaces becomes an empty field.
            return string.Format("{0}|{1}", template, text.Trim());
        }

        /// <summary>
        ///     Handles the TextChanged event of the LstItem1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void LstItem1TextChanged(object sender, EventArgs e)
        {
            // All ten part boxes and the identifier box share this handler.
            SetPreview();
        }

        #endregion

        /// <summary>
        ///     Sets the preview.
        /// </summary>
        private void SetPreview()
        {
            if (Loading)
                return;

            string teststring = CreateTemplateString();

            // Expands the template with fixed sample values and a true flag, so the preview shows
            // the file-name shape, not a real capture.
            teststring = FileHelper.GetFileFromTemplate(teststring, "40D", "M33", "LIGHT", "300", "1600", "-11f", "351", "1951", "5-6", "IDAS",
                                                        "+71f", "54%", "+32f", true);
 
            // The preview always ends in .cr2, whatever the template contains.
            teststring = string.Format("{0}.cr2", teststring);

            txtTest.Text = teststring;
        }

    }
}
