/*
 * Edits a single camera capture plan and turns it into image session items through
 * planItemDslrEx1. The constructor builds the layout, sets the label texts and fills the lists
 * from the CaptureCable and CaptureSaveTo settings. It then subscribes to the message bus for plan
 * loads and setting changes, and Dispose unsubscribes. Each editor change raises FieldChanged,
 * while cable and save-to changes are broadcast on the bus and written back to their settings.
 * FormMode switches between the capture fields and the plan file list by giving one table column
 * 100 percent width and the other zero, and plans are read and written through
 * OfflinePlanEditorExtentions.
 */
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Security;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.IO;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ObbeDex.Controls.Capture
{
  /// <summary>
  /// Each instance subscribes to the shared MessageBus instances. A filter, cable or save-to
  /// message that one control sends therefore reaches every other PlanItemDslrCapture and any other
  /// listener of that message type.
  /// </summary>
  public class PlanItemDslrCapture : UserControl
  {
    private IContainer components;
    /// <summary>
    /// Save link. It is disabled at construction and by Reset, and its click does nothing while
    /// PlanName is empty.
    /// </summary>
    internal LabelPlus lblSave;
    /// <summary>
    /// Child editor that turns an ImagePlanDslr into the session item list. Reset restores it with
    /// ResetDefault, and ShowAv and ShowPause forward to it.
    /// </summary>
    internal PlanItemDslrEx planItemDslrEx1;
    internal TextEditPlus txtTargetName;
    /// <summary>
    /// Filled from the Capture.Filters setting by SettingChangedOnMessageRecieved. Its text,
    /// whether picked or typed, becomes the plan filter.
    /// </summary>
    internal ComboBoxEditPlus lstFilters;
    internal SpinEditPlus spinDelay;
    internal ComboBoxEditPlus lstFrameType;
    internal SpinEditPlus spinAntiVibration;
    /// <summary>
    /// Shows CaptureSaveTo display values. SaveTo maps the shown value back to its key.
    /// </summary>
    internal ComboBoxEditPlus lstSaveTo;
    /// <summary>
    /// Outer two-column table. FormMode gives one column 100 percent width and the other 0, so only
    /// one pane takes space at a time.
    /// </summary>
    private TableLayoutPanel tableLayoutPanel2;
    private PanelPlus panelLoadSave;
    private TableLayoutPanel tableLayoutPanel1;
    private PanelPlus panelCancel;
    private TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.Panel panelCaptureItems;
    private System.Windows.Forms.Panel panelTopCaptureItems;
    private TableLayoutPanel tableLayoutPanel4;
    private TableLayoutPanel tableLayoutPanel5;
    private System.Windows.Forms.Panel panelTopSaveItems;
    private System.Windows.Forms.Panel panel1;
    private LabelPlus lblClear;
    private LabelPlus lblSaveAs;
    private LabelPlus lblLoad;
    private LabelPlus lblCancel;
    private LabelPlus lblFrameType;
    private LabelPlus lblCableProvider;
    private LabelPlus lblAntiVibration;
    private LabelPlus lblTarget;
    private LabelPlus lblFilter;
    private LabelPlus lblDelay;
    /// <summary>
    /// Lists CaptureCable display values, plus a separator when more than one cable exists. Cable
    /// maps the shown text back to a key, and OfflinePlanEditor can disable the list.
    /// </summary>
    private ComboBoxEditPlus lstCableProvider;
    /// <summary>
    /// Plan file list shown in Load mode. LblLoadClick calls LoadPlans on it before switching to
    /// that mode.
    /// </summary>
    private FileNameEx fileNameEx1;
    private LabelPlus labelDummy;
    /// <summary>
    /// Backing field for OfflinePlanEditor, which uses it to decide whether the cable list is
    /// enabled.
    /// </summary>
    private bool _offlineplaneditor;
    private LabelPlus lblSaveTo;

    /// <summary>
    /// LblSaveClick saves only when this is non-empty. Reset sets it back to an empty string.
    /// </summary>
    public string PlanName { get; set; }

    /// <summary>
    /// Raised once for each editor value change, and once per field by FireEvents. Subscribers
    /// receive the value as the editor's EditValue text.
    /// </summary>
    public event PlanItemDslrCapture.FieldChangedHandler FieldChanged;

    /// <summary>
    /// The delegate is copied to a local before the null check, so a handler removed between the
    /// check and the call cannot cause a null invocation.
    /// </summary>
    private void OnFieldChanged(FieldChangedArgs args)
    {
      PlanItemDslrCapture.FieldChangedHandler fieldChangedHandler = this.FieldChanged;
      if (fieldChangedHandler == null)
        return;
      fieldChangedHandler(args);
    }

    /// <summary>
    /// Republishes the current value of every field in a fixed order, with the filter sent as
    /// FieldEnum.Gear, then broadcasts cable and save-to. Every editor's EditValue must be non-null
    /// here, or ToString throws.
    /// </summary>
    public void FireEvents()
    {
      // After construction every editor read here holds a non-null value. Both spins start at
      // zero, the frame type at LIGHTS, and the target name and filter at empty strings.
      this.OnFieldChanged(new FieldChangedArgs(FieldChangedArgs.FieldEnum.FrameType, ((BaseEdit) this.lstFrameType).EditValue.ToString(), string.Empty));
      this.OnFieldChanged(new FieldChangedArgs(FieldChangedArgs.FieldEnum.MirrorLock, ((BaseEdit) this.spinAntiVibration).EditValue.ToString(), string.Empty));
      this.OnFieldChanged(new FieldChangedArgs(FieldChangedArgs.FieldEnum.TargetName, ((BaseEdit) this.txtTargetName).EditValue.ToString(), string.Empty));
      this.OnFieldChanged(new FieldChangedArgs(FieldChangedArgs.FieldEnum.Gear, ((BaseEdit) this.lstFilters).EditValue.ToString(), string.Empty));
      this.OnFieldChanged(new FieldChangedArgs(FieldChangedArgs.FieldEnum.Delay, ((BaseEdit) this.spinDelay).EditValue.ToString(), string.Empty));
      // Cable and SaveTo are derived again from the current list text. A text that matches no
      // setting value therefore goes out as CAMERA-USB or PC.
      MessageBus<CableSelectionChangedArgs>.Instance.SendMessage((object) this, new CableSelectionChangedArgs(this.Cable));
      MessageBus<SaveToSelectionChangedArgs>.Instance.SendMessage((object) this, new SaveToSelectionChangedArgs(this.SaveTo));
    }

    /// <summary>
    /// InitializeText runs before InitializeValues, and its FormMode assignment already shows the
    /// capture pane. The designer sets lstFilters to DisableTextEditor, and the Standard style set
    /// below overrides it so a filter name can also be typed in. The SettingChanged subscription
    /// comes before the filter message is sent, so this instance also receives that message and
    /// fills its filter list.
    /// </summary>
    public PlanItemDslrCapture()
    {
      this.InitializeComponent();
      this.InitializeText();
      this.InitializeValues();
      // This class only ever disables the Save link, here and in Reset.
      this.lblSave.Enabled = false;
      ((BaseEdit) this.lstFilters).EditValue = (object) string.Empty;
      this.lstFilters.Properties.TextEditStyle = TextEditStyles.Standard;
      // MessageBus instances are shared, so every PlanItemDslrCapture receives every plan load.
      // The sender check inside the handler decides which instance actually loads.
      MessageBus<LoadSessionPlanArgs>.Instance.MessageRecieved += new System.EventHandler<MessageBusEventArgs<LoadSessionPlanArgs>>(this.LoadSessionPlanArgsOnMessageRecieved);
      MessageBus<SettingChangedArgs>.Instance.MessageRecieved += new System.EventHandler<MessageBusEventArgs<SettingChangedArgs>>(this.SettingChangedOnMessageRecieved);
      // Sends the stored filter list as though the setting had just changed. Every other
      // SettingChangedArgs subscriber receives this message as well.
      MessageBus<SettingChangedArgs>.Instance.SendMessage((object) this, new SettingChangedArgs("Capture.Filters", CaptureFilters.Value));
    }

    /// <summary>
    /// Both bus handlers are removed before anything else is disposed. Otherwise the bus instances
    /// would keep referencing this control and keep calling into it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      MessageBus<LoadSessionPlanArgs>.Instance.MessageRecieved -= new System.EventHandler<MessageBusEventArgs<LoadSessionPlanArgs>>(this.LoadSessionPlanArgsOnMessageRecieved);
      MessageBus<SettingChangedArgs>.Instance.MessageRecieved -= new System.EventHandler<MessageBusEventArgs<SettingChangedArgs>>(this.SettingChangedOnMessageRecieved);
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      // In design mode the panel keeps whatever visibility it already has.
      if (this.DesignMode)
        return;
      // Load/save links are reevaluated on every paint and appear only with offline editor or
      // offline planning access.
      this.panelLoadSave.Visible = Features.HasAccess(Feature.ImageCaptureLoadSavePlansOffline) || Features.HasAccess(Feature.ImageCaptureLoadSavePlans);
    }

    private void SettingChangedOnMessageRecieved(
      object sender,
      MessageBusEventArgs<SettingChangedArgs> messageBusEventArgs)
    {
      // Runs on the UI thread because the message can come from another thread. Messages with any
      // other config key are ignored.
      ControlHelper.DoInUiThread((System.Windows.Forms.Control) this, (System.Action) (() =>
      {
        // Uses string Equals, so the key must match exactly, including letter case.
        if (!messageBusEventArgs.Message.ConfigKey.Equals("Capture.Filters"))
          return;
        this.lstFilters.Properties.Items.Clear();
        // The setting is a space-separated list with blank entries dropped, so "L R  G B Ha"
        // becomes L, R, G, B, Ha. Clearing first keeps old entries from piling up, but duplicates
        // within one string are kept.
        IEnumerable<string> strings = ((IEnumerable<string>) messageBusEventArgs.Message.NewStringValue.Split(' ')).Where<string>((System.Func<string, bool>) (x => !string.IsNullOrWhiteSpace(x)));
        // Only spaces split the string, so Trim is what strips tabs or line breaks at the ends of
        // an entry, turning " Ha\n" into "Ha".
        foreach (string str in (IEnumerable<string>) strings)
          this.lstFilters.Properties.Items.Add((object) str.Trim());
      }));
    }

    /// <summary>
    /// Replaces the designer's fixed label texts with SystemText strings. It must run after
    /// InitializeComponent has created the labels.
    /// </summary>
    private void InitializeText()
    {
      // Assigning Default resolves to Capture, so the control starts on the capture pane.
      this.FormMode = PlanItemDslrCapture.FormModeENUM.Default;
      this.lblTarget.Text = SystemText.Label_PlanTargetName;
      this.lblFilter.Text = SystemText.Label_PlanFilter;
      this.lblDelay.Text = SystemText.Label_Delay;
      this.lblFrameType.Text = SystemText.Label_ImageType;
      this.lblCableProvider.Text = SystemText.Label_BulbProvider;
      this.lblAntiVibration.Text = SystemText.Label_AntiVibration;
      this.lblSaveTo.Text = SystemText.Label_SaveTo;
      this.lblLoad.Text = SystemText.Label_Load;
      this.lblSaveAs.Text = SystemText.Label_SaveAs;
      this.lblSave.Text = SystemText.Label_Save;
      this.lblClear.Text = SystemText.Label_Reset;
      this.lblCancel.Text = SystemText.Button_Cancel;
    }

    /// <summary>
    /// Frame types are listed as upper-cased enum names, such as LIGHTS and LIGHT_SAVE. The initial
    /// cable and save-to texts are the display values of the stored keys. When
    /// CollectionHelper.GetValue returns Message_NotSupported for the stored key, they fall back to
    /// CAMERA-USB and PC.
    /// </summary>
    private void InitializeValues()
    {
      ((BaseEdit) this.lstFrameType).EditValue = (object) FrameTypeEnum.Lights.ToString().ToUpperInvariant();
      this.lstFrameType.Properties.Items.Clear();
      // ImageSessionItems converts this text back to FrameTypeEnum, so every entry must stay an
      // enum name.
      this.lstFrameType.Properties.Items.Add((object) FrameTypeEnum.Lights.ToString().ToUpperInvariant());
      this.lstFrameType.Properties.Items.Add((object) FrameTypeEnum.Darks.ToString().ToUpperInvariant());
      this.lstFrameType.Properties.Items.Add((object) FrameTypeEnum.Bias.ToString().ToUpperInvariant());
      this.lstFrameType.Properties.Items.Add((object) FrameTypeEnum.LIGHT_SAVE.ToString().ToUpperInvariant());
      this.lstFrameType.Properties.Items.Add((object) FrameTypeEnum.Flats.ToString().ToUpperInvariant());
      ((BaseEdit) this.lstCableProvider).EditValue = (object) (CollectionHelper.GetValue<string>((ICollection<KeyValuePair<string, string>>) CaptureCable.Items, CaptureCable.Value).Equals(SystemText.Message_NotSupported) ? "CAMERA-USB" : CollectionHelper.GetValue<string>((ICollection<KeyValuePair<string, string>>) CaptureCable.Items, CaptureCable.Value));
      this.lstCableProvider.Properties.Items.Clear();
      foreach (KeyValuePair<string, string> keyValuePair in CaptureCable.Items)
      {
        // Items show display values, not keys. Cable and LstCableProviderSelectedValueChanged
        // translate the shown text back to a key.
        this.lstCableProvider.Properties.Items.Add((object) keyValuePair.Value);
        // A dashed separator follows the CAMERA-USB entry when more cables exist. Selecting it
        // makes Cable fall back to "CAMERA-USB", because the dashes are not a value in
        // CaptureCable.Items.
        if (keyValuePair.Key.Equals("CAMERA-USB") && CaptureCable.Items.Count > 1)
          this.lstCableProvider.Properties.Items.Add((object) "---------------");
      }
      // Announces the initial cable and save-to choices so listeners start in step with the lists.
      MessageBus<CableSelectionChangedArgs>.Instance.SendMessage((object) this, new CableSelectionChangedArgs(this.Cable));
      ((BaseEdit) this.lstSaveTo).EditValue = (object) (CollectionHelper.GetValue<string>((ICollection<KeyValuePair<string, string>>) CaptureSaveTo.Items, CaptureSaveTo.Value).Equals(SystemText.Message_NotSupported) ? "PC" : CollectionHelper.GetValue<string>((ICollection<KeyValuePair<string, string>>) CaptureSaveTo.Items, CaptureSaveTo.Value));
      // Clearing the items does not change the text chosen just above, and the same values are
      // added back below.
      this.lstSaveTo.Properties.Items.Clear();
      foreach (KeyValuePair<string, string> keyValuePair in CaptureSaveTo.Items)
        this.lstSaveTo.Properties.Items.Add((object) keyValuePair.Value);
      // Sent after the save-to text is set, so listeners receive the key that matches the stored
      // setting.
      MessageBus<SaveToSelectionChangedArgs>.Instance.SendMessage((object) this, new SaveToSelectionChangedArgs(this.SaveTo));
      ((BaseEdit) this.txtTargetName).EditValue = (object) string.Empty;
    }

    /// <summary>
    /// Clears the form before every load. It passes false so no blank LoadSessionPlanArgs is sent
    /// back to the bus, which would call this handler again.
    /// </summary>
    private void LoadSessionPlanArgsOnMessageRecieved(
      object sender,
      MessageBusEventArgs<LoadSessionPlanArgs> messageBusEventArgs)
    {
      this.Reset(false);
      Thread.Sleep(10);
      // Reset and this load both run through DoInUiThread, so the fields are changed on the
      // control's own thread.
      ControlHelper.DoInUiThread((System.Windows.Forms.Control) this, (System.Action) (() =>
      {
        // Loads only when the path names an existing file and the sender is a FileItem inside this
        // control. A request from another panel's file list, or the blank path Reset sends, leaves
        // the form cleared.
        if (string.IsNullOrEmpty(messageBusEventArgs.Message.Fullpath) || !System.IO.File.Exists(messageBusEventArgs.Message.Fullpath) || !ControlHelper.GetAllChildControls((System.Windows.Forms.Control) this, typeof (FileItem)).Contains<object>(sender))
          return;
        // Reset has just emptied PlanName and disabled Save, so after a load those two reflect
        // only what LoadPlan sets.
        OfflinePlanEditorExtentions.LoadPlan(this, messageBusEventArgs.Message.Fullpath);
        // Focus has to move first, because SendKeys delivers END to whichever control holds focus.
        this.txtTargetName.Focus();
        // Focuses the target name and sends END so the caret sits after the loaded text.
        SendKeys.Send("{END}");
      }));
    }

    /// <summary>
    /// Write-only. Default and any unknown value both end up as Capture, the unknown one by way of
    /// Default. Changing panel visibility also fires the VisibleChanged handlers that swap the
    /// bottom link panels.
    /// </summary>
    internal PlanItemDslrCapture.FormModeENUM FormMode
    {
      set
      {
        switch (value)
        {
          // Calls the setter again with Capture, one extra level of recursion.
          case PlanItemDslrCapture.FormModeENUM.Default:
            this.FormMode = PlanItemDslrCapture.FormModeENUM.Capture;
            break;
          case PlanItemDslrCapture.FormModeENUM.Capture:
            ControlHelper.DoWithDrawingSuspended((System.Windows.Forms.Control) this, (System.Action) (() =>
            {
              // Hiding panelCaptureItems also hides its child panelTopCaptureItems. That raises
              // the child's VisibleChanged, which hides the load/save links.
              this.panelCaptureItems.Visible = true;
              this.panelTopSaveItems.Visible = false;
              // A percent column of 100 next to one of 0 gives the capture pane the whole width of
              // the table.
              this.tableLayoutPanel2.ColumnStyles[0].Width = 100f;
              this.tableLayoutPanel2.ColumnStyles[1].Width = 0.0f;
            }));
            break;
          case PlanItemDslrCapture.FormModeENUM.Load:
            ControlHelper.DoWithDrawingSuspended((System.Windows.Forms.Control) this, (System.Action) (() =>
            {
              this.panelCaptureItems.Visible = false;
              this.panelTopSaveItems.Visible = true;
              this.tableLayoutPanel2.ColumnStyles[0].Width = 0.0f;
              this.tableLayoutPanel2.ColumnStyles[1].Width = 100f;
            }));
            break;
          // An unknown value such as 7 passes through Default and then Capture, two recursive
          // calls before anything changes.
          default:
            this.FormMode = PlanItemDslrCapture.FormModeENUM.Default;
            break;
        }
      }
    }

    /// <summary>
    /// Returns to the capture pane and leaves every field value as it was.
    /// </summary>
    private void LblCancelClick(object sender, System.EventArgs e)
    {
      this.FormMode = PlanItemDslrCapture.FormModeENUM.Capture;
    }

    /// <summary>
    /// Refreshes the plan list before showing it, so new saves appear.
    /// </summary>
    private void LblLoadClick(object sender, System.EventArgs e)
    {
      this.fileNameEx1.LoadPlans();
      this.FormMode = PlanItemDslrCapture.FormModeENUM.Load;
    }

    /// <summary>
    /// Saves under the current PlanName without a dialog. While PlanName is empty the click does
    /// nothing, and Save as is the way to give a plan a name.
    /// </summary>
    private void LblSaveClick(object sender, System.EventArgs e)
    {
      if (string.IsNullOrEmpty(this.PlanName))
        return;
      this.Save(this.PlanName);
    }

    private void LblSaveAsClick(object sender, System.EventArgs e)
    {
      this.ShowSave();
    }

    /// <summary>
    /// Builds the suggested name from the frame type, with a trailing S removed except for
    /// BIAS, and then the target. For example, FLAT with target M31 gives "FLAT-M31", and an
    /// empty target gives just "FLAT".
    /// </summary>
    private void ShowSave()
    {
      string str1 = this.lstFrameType.Text;
      // Tracing the list texts: LIGHTS gives LIGHT, DARKS gives DARK and FLATS gives FLAT. BIAS
      // stays BIAS, and LIGHT_SAVE, which has no trailing S, is unchanged.
      if (str1.EndsWith("S", System.StringComparison.InvariantCultureIgnoreCase) && !str1.Equals(FrameTypeEnum.Bias.ToString(), System.StringComparison.InvariantCultureIgnoreCase))
        str1 = str1.Substring(0, str1.Length - 1);
      string str2 = str1;
      str2 = this.txtTargetName.Text.Length > 0 ? string.Format("{0}-{1}", (object) str2, (object) this.txtTargetName.Text) : str2;
      // Centers the dialog horizontally, 50 pixels from the top of this control.
      Point point = new Point((this.Width - IO.SaveAs.GetSize().Width) / 2, 50);
      // With this control 690 wide and a dialog 300 wide, the point is (195, 50) in control
      // coordinates before GetLocationRelativeToForm converts it.
      IO.SaveAs saveAs = new IO.SaveAs(ControlHelper.GetLocationRelativeToForm(this, point));
      saveAs.SetSaveName(str2);
      // ShowDialog blocks until the dialog closes, so GetSaveName below reads the name the user
      // confirmed.
      saveAs.ShowDialog();
      // An empty name from the dialog means nothing is saved.
      if (saveAs.GetSaveName().Length <= 0)
        return;
      this.Save(saveAs.GetSaveName());
    }

    /// <summary>
    /// Focusing lblSave moves focus away from any editor still being typed in. WinForms then
    /// validates that editor before SavePlan reads the fields.
    /// </summary>
    private void Save(string filename)
    {
      this.lblSave.Focus();
      OfflinePlanEditorExtentions.SavePlan(this, filename);
    }

    /// <summary>
    /// Clears every field to its default, selects the first save-to entry, disables Save and
    /// returns to the capture pane. With sendblankmessage true, an empty-path load message is sent.
    /// This control's own handler then runs Reset(false) again and ignores the empty path.
    /// </summary>
    internal void Reset(bool sendblankmessage = true)
    {
      ControlHelper.DoInUiThread((System.Windows.Forms.Control) this, (System.Action) (() =>
      {
        // An empty PlanName makes the Save link do nothing until a name is set again.
        this.PlanName = "";
        ((BaseEdit) this.lstFrameType).Text = FrameTypeEnum.Lights.ToString().ToUpperInvariant();
        // Assigning Value can raise the spin edits' EditValueChanged handlers, so FieldChanged may
        // fire for each cleared field whose value actually changes.
        this.spinAntiVibration.Value = new decimal(0);
        this.spinDelay.Value = new decimal(0);
        ((BaseEdit) this.txtTargetName).Text = "";
        ((BaseEdit) this.lstFilters).Text = "";
        // Guards against an empty save-to list, where Items[0] would throw.
        if (this.lstSaveTo.Properties.Items.Count > 0)
          ((BaseEdit) this.lstSaveTo).Text = this.lstSaveTo.Properties.Items[0].ToString();
        this.planItemDslrEx1.ResetDefault();
        this.lblSave.Enabled = false;
        // Default resolves to Capture, so a reset always hides the file list.
        this.FormMode = PlanItemDslrCapture.FormModeENUM.Default;
        if (!sendblankmessage)
          return;
        MessageBus<LoadSessionPlanArgs>.Instance.SendMessage((object) this, new LoadSessionPlanArgs(""));
      }));
    }

    /// <summary>
    /// Joins values with '|': ["L", "R", "G"] gives "L|R|G". A null or empty sequence gives an
    /// empty string.
    /// </summary>
    internal string GetStringValues(IEnumerable<string> values)
    {
      if (values == null)
        return "";
      // The seed is empty and each step tests current.Length, so leading empty items vanish: ["",
      // "R"] gives "R" and not "|R". A later empty item is kept, so ["L", "", "G"] gives "L||G".
      return values.Aggregate<string, string>("", (Func<string, string, string>) ((current, i) => current.Length == 0 ? i : string.Format("{0}{1}{2}", (object) current, (object) '|', (object) i)));
    }

    /// <summary>
    /// Uses the default sendblankmessage of true, so every LoadSessionPlanArgs listener also
    /// receives an empty path.
    /// </summary>
    private void LblClearClick(object sender, System.EventArgs e)
    {
      this.Reset();
    }

    /// <summary>
    /// The Cancel link is shown only while the file list pane is visible.
    /// </summary>
    private void PanelTopSaveItemsVisibleChanged(object sender, System.EventArgs e)
    {
      this.panelCancel.Visible = this.panelTopSaveItems.Visible;
    }

    /// <summary>
    /// The load/save links follow the capture pane's visibility.
    /// </summary>
    private void PanelTopCaptureItemsVisibleChanged(object sender, System.EventArgs e)
    {
      this.panelLoadSave.Visible = this.panelTopCaptureItems.Visible;
    }

    /// <summary>
    /// When true, the cable list is disabled. Enabled is read only at the moment of assignment, so
    /// a later change to Enabled is not applied here.
    /// </summary>
    [Browsable(true)]
    [Category("Appearance")]
    [DefaultValue(typeof (bool), "false")]
    public bool OfflinePlanEditor
    {
      get
      {
        return this._offlineplaneditor;
      }
      set
      {
        this._offlineplaneditor = value;
        this.lstCableProvider.Enabled = !this._offlineplaneditor && this.Enabled;
      }
    }

    /// <summary>
    /// Truncated to int. The spin edit takes whole numbers from 0 to 9999.
    /// </summary>
    public int Delay
    {
      get
      {
        return (int) this.spinDelay.Value;
      }
    }

    /// <summary>
    /// Truncated to int like Delay. ImageSessionItems reads the spin edit directly and does not use
    /// this property.
    /// </summary>
    public int MirrorLock
    {
      get
      {
        return (int) this.spinAntiVibration.Value;
      }
    }

    /// <summary>
    /// Maps the displayed cable text back to its CaptureCable key. It returns "CAMERA-USB" when the
    /// text is not found, and also when an exception is logged, such as a null EditValue.
    /// </summary>
    public string Cable
    {
      get
      {
        string str = "CAMERA-USB";
        try
        {
          // ContainValue is checked first, so FindByValue runs only for a shown text that exists
          // among the values. The dashed separator fails this test and leaves CAMERA-USB.
          if (CollectionHelper.ContainValue<string, string>((ICollection<KeyValuePair<string, string>>) CaptureCable.Items, ((BaseEdit) this.lstCableProvider).EditValue.ToString()))
            str = CollectionHelper.FindByValue<string, string>((ICollection<KeyValuePair<string, string>>) CaptureCable.Items, ((BaseEdit) this.lstCableProvider).EditValue.ToString()).Key;
        }
        catch (System.Exception ex)
        {
          // Logged at info level only. A null EditValue here still yields the fallback and no
          // error entry.
          Logger.LogInfo(ex.Message);
          str = "CAMERA-USB";
        }
        return str;
      }
    }

    /// <summary>
    /// Same mapping for the save-to list, with "PC" as the default and fallback.
    /// </summary>
    public string SaveTo
    {
      get
      {
        string str = "PC";
        try
        {
          // The save-to list has no separator, so only a text absent from CaptureSaveTo values, or
          // a null EditValue, yields PC.
          if (CollectionHelper.ContainValue<string, string>((ICollection<KeyValuePair<string, string>>) CaptureSaveTo.Items, ((BaseEdit) this.lstSaveTo).EditValue.ToString()))
            str = CollectionHelper.FindByValue<string, string>((ICollection<KeyValuePair<string, string>>) CaptureSaveTo.Items, ((BaseEdit) this.lstSaveTo).EditValue.ToString()).Key;
        }
        catch (System.Exception ex)
        {
          Logger.LogInfo(ex.Message);
          str = "PC";
        }
        return str;
      }
    }

    /// <summary>
    /// Hidden from the property grid but still settable from code. It only forwards to
    /// planItemDslrEx1.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(typeof (bool), "true")]
    [Browsable(false)]
    public bool ShowAv
    {
      get
      {
        return this.planItemDslrEx1.ShowAv;
      }
      set
      {
        this.planItemDslrEx1.ShowAv = value;
      }
    }

    /// <summary>
    /// Shown in the property grid. It forwards to planItemDslrEx1 just like ShowAv.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(typeof (bool), "true")]
    [Browsable(true)]
    public bool ShowPause
    {
      get
      {
        return this.planItemDslrEx1.ShowPause;
      }
      set
      {
        this.planItemDslrEx1.ShowPause = value;
      }
    }

    /// <summary>
    /// Builds an ImagePlanDslr from the current field texts and lets planItemDslrEx1 expand it. The
    /// frame type text must convert to a FrameTypeEnum name.
    /// </summary>
    public List<ImageItemDslr> ImageSessionItems
    {
      get
      {
        PlanItemDslrEx planItemDslrEx1 = this.planItemDslrEx1;
        // Converts the list text rather than EditValue, so the shown name is what must match a
        // FrameTypeEnum member.
        FrameTypeEnum frameTypeEnum = EnumHelper.ConvertStringToEnum<FrameTypeEnum>(this.lstFrameType.Text);
        // Both spin values are truncated to int in the same way as the Delay and MirrorLock
        // properties.
        int mirrorLock = (int) this.spinAntiVibration.Value;
        string targetName = this.txtTargetName.Text;
        string filter = this.lstFilters.Text;
        int delay = (int) this.spinDelay.Value;
        return planItemDslrEx1.ImageSessionItems(new ImagePlanDslr(frameTypeEnum, mirrorLock, targetName, filter, delay));
      }
    }

    /// <summary>
    /// Stores the key of the chosen cable in the CaptureCable setting. Lookup failures are logged,
    /// and the setting keeps its old value.
    /// </summary>
    private void LstCableProviderSelectedValueChanged(object sender, System.EventArgs e)
    {
      try
      {
        CaptureCable.Value = CollectionHelper.GetKey<string, string>((ICollection<KeyValuePair<string, string>>) CaptureCable.Items, ((BaseEdit) this.lstCableProvider).EditValue.ToString());
      }
      catch (System.Exception ex)
      {
        // Writes both a UI message and an error log entry, unlike the Cable getter, which only
        // logs at info level.
        Logger.LogUI(ex.Message);
        Logger.LogError(ex);
      }
    }

    private void LstCableProviderPropertiesDrawItem(object sender, ListBoxDrawItemEventArgs e)
    {
    }

    /// <summary>
    /// Reports the EditValue text, which for this list is an upper-cased frame name such as LIGHTS.
    /// </summary>
    private void LstFrameTypeSelectedValueChanged(object sender, System.EventArgs e)
    {
      this.OnFieldChanged(new FieldChangedArgs(FieldChangedArgs.FieldEnum.FrameType, ((BaseEdit) this.lstFrameType).EditValue.ToString(), string.Empty));
    }

    /// <summary>
    /// EditValue is a decimal, so the value goes out as its text, for example 5 as "5".
    /// </summary>
    private void SpinAntiVibrationEditValueChanged(object sender, System.EventArgs e)
    {
      this.OnFieldChanged(new FieldChangedArgs(FieldChangedArgs.FieldEnum.MirrorLock, ((BaseEdit) this.spinAntiVibration).EditValue.ToString(), string.Empty));
    }

    /// <summary>
    /// CharacterCasing.Upper upper-cases typed input, so a target typed as m31 is reported as M31.
    /// </summary>
    private void TextEditPlus1EditValueChanged(object sender, System.EventArgs e)
    {
      this.OnFieldChanged(new FieldChangedArgs(FieldChangedArgs.FieldEnum.TargetName, ((BaseEdit) this.txtTargetName).EditValue.ToString(), string.Empty));
    }

    /// <summary>
    /// The filter is reported under FieldEnum.Gear, matching FireEvents.
    /// </summary>
    private void LstFiltersSelectedValueChanged(object sender, System.EventArgs e)
    {
      this.OnFieldChanged(new FieldChangedArgs(FieldChangedArgs.FieldEnum.Gear, ((BaseEdit) this.lstFilters).EditValue.ToString(), string.Empty));
    }

    private void SpinEditPlus1EditValueChanged(object sender, System.EventArgs e)
    {
      this.OnFieldChanged(new FieldChangedArgs(FieldChangedArgs.FieldEnum.Delay, ((BaseEdit) this.spinDelay).EditValue.ToString(), string.Empty));
    }

    /// <summary>
    /// Keeps the cable label's enabled state in step with the list, including when
    /// OfflinePlanEditor changes it.
    /// </summary>
    private void LstCableProviderEnabledChanged(object sender, System.EventArgs e)
    {
      this.lblCableProvider.Enabled = this.lstCableProvider.Enabled;
    }

    /// <summary>
    /// Dims the mirror-lock label whenever the spin edit is disabled, keeping the label and the
    /// edit in step.
    /// </summary>
    private void SpinAntiVibrationEnabledChanged(object sender, System.EventArgs e)
    {
      this.lblAntiVibration.Enabled = this.spinAntiVibration.Enabled;
    }

    /// <summary>
    /// Broadcasts first, then stores the key of the first CaptureSaveTo entry whose value equals
    /// the selection. When nothing matches, the setting stays unchanged.
    /// </summary>
    private void LstSaveToSelectedValueChanged(object sender, System.EventArgs e)
    {
      MessageBus<SaveToSelectionChangedArgs>.Instance.SendMessage((object) this, new SaveToSelectionChangedArgs(this.SaveTo));
      try
      {
        // Each string value is compared with EditValue through string.Equals(object), so a
        // non-string EditValue never matches any entry.
        using (IEnumerator<KeyValuePair<string, string>> enumerator = CaptureSaveTo.Items.Where<KeyValuePair<string, string>>((Func<KeyValuePair<string, string>, bool>) (c => c.Value.Equals(((BaseEdit) this.lstSaveTo).EditValue))).GetEnumerator())
        {
          // Only the first match is stored, so a display value that appears twice always maps to
          // the earlier key.
          if (!enumerator.MoveNext())
            return;
          CaptureSaveTo.Value = enumerator.Current.Key;
        }
      }
      catch (System.Exception ex)
      {
        Logger.LogError(ex);
      }
    }

    /// <summary>
    /// Broadcasts on every text change, which includes values set in code, not only picks from the
    /// list.
    /// </summary>
    private void LstCableProviderTextChanged(object sender, System.EventArgs e)
    {
      // A pick from the list also raises SelectedValueChanged, and that separate handler stores
      // the CaptureCable setting.
      MessageBus<CableSelectionChangedArgs>.Instance.SendMessage((object) this, new CableSelectionChangedArgs(this.Cable));
    }

    /// <summary>
    /// Designer layout: a two-by-two outer table holds the capture pane and the file list pane,
    /// with their link bars in a 39-pixel bottom row. Both spin edits start at zero with a maximum
    /// of 9999. lstSaveTo is seeded with PC, CAMERA and BOTH, which InitializeValues replaces with
    /// the setting's values.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof (PlanItemDslrCapture));
      SerializableAppearanceObject appearanceObject1 = new SerializableAppearanceObject();
      SerializableAppearanceObject appearanceObject2 = new SerializableAppearanceObject();
      SerializableAppearanceObject appearanceObject3 = new SerializableAppearanceObject();
      SerializableAppearanceObject appearanceObject4 = new SerializableAppearanceObject();
      SerializableAppearanceObject appearanceObject5 = new SerializableAppearanceObject();
      SerializableAppearanceObject appearanceObject6 = new SerializableAppearanceObject();
      this.tableLayoutPanel2 = new TableLayoutPanel();
      this.panelLoadSave = new PanelPlus();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.lblClear = new LabelPlus();
      this.lblSave = new LabelPlus();
      this.lblLoad = new LabelPlus();
      this.lblSaveAs = new LabelPlus();
      this.panelCancel = new PanelPlus();
      this.tableLayoutPanel3 = new TableLayoutPanel();
      this.lblCancel = new LabelPlus();
      this.panelCaptureItems = new System.Windows.Forms.Panel();
      this.panelTopCaptureItems = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.planItemDslrEx1 = new PlanItemDslrEx();
      this.tableLayoutPanel4 = new TableLayoutPanel();
      this.lblTarget = new LabelPlus();
      this.lblFilter = new LabelPlus();
      this.lblDelay = new LabelPlus();
      this.txtTargetName = new TextEditPlus();
      this.lstFilters = new ComboBoxEditPlus();
      this.spinDelay = new SpinEditPlus();
      this.tableLayoutPanel5 = new TableLayoutPanel();
      this.lstFrameType = new ComboBoxEditPlus();
      this.spinAntiVibration = new SpinEditPlus();
      this.lstCableProvider = new ComboBoxEditPlus();
      this.lblFrameType = new LabelPlus();
      this.lblCableProvider = new LabelPlus();
      this.lblAntiVibration = new LabelPlus();
      this.lstSaveTo = new ComboBoxEditPlus();
      this.lblSaveTo = new LabelPlus();
      this.panelTopSaveItems = new System.Windows.Forms.Panel();
      this.labelDummy = new LabelPlus();
      this.fileNameEx1 = new FileNameEx();
      this.tableLayoutPanel2.SuspendLayout();
      this.panelLoadSave.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.panelCancel.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.panelCaptureItems.SuspendLayout();
      this.panelTopCaptureItems.SuspendLayout();
      this.panel1.SuspendLayout();
      this.tableLayoutPanel4.SuspendLayout();
      this.txtTargetName.Properties.BeginInit();
      this.lstFilters.Properties.BeginInit();
      this.spinDelay.Properties.BeginInit();
      this.tableLayoutPanel5.SuspendLayout();
      this.lstFrameType.Properties.BeginInit();
      this.spinAntiVibration.Properties.BeginInit();
      this.lstCableProvider.Properties.BeginInit();
      this.lstSaveTo.Properties.BeginInit();
      this.panelTopSaveItems.SuspendLayout();
      this.SuspendLayout();
      this.tableLayoutPanel2.ColumnCount = 2;
      this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this.tableLayoutPanel2.Controls.Add((System.Windows.Forms.Control) this.panelLoadSave, 0, 1);
      this.tableLayoutPanel2.Controls.Add((System.Windows.Forms.Control) this.panelCancel, 1, 1);
      this.tableLayoutPanel2.Controls.Add((System.Windows.Forms.Control) this.panelCaptureItems, 0, 0);
      this.tableLayoutPanel2.Controls.Add((System.Windows.Forms.Control) this.panelTopSaveItems, 1, 0);
      this.tableLayoutPanel2.Dock = DockStyle.Fill;
      this.tableLayoutPanel2.Location = new Point(0, 0);
      this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 2;
      this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 39f));
      this.tableLayoutPanel2.Size = new Size(690, 282);
      this.tableLayoutPanel2.TabIndex = 2;
      this.panelLoadSave.BackColorMaskAngle = 70f;
      this.panelLoadSave.BorderRadius = 0U;
      this.panelLoadSave.BorderSize = 1U;
      this.panelLoadSave.Controls.Add((System.Windows.Forms.Control) this.tableLayoutPanel1);
      this.panelLoadSave.Dock = DockStyle.Fill;
      this.panelLoadSave.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.panelLoadSave.Image = (Image) resources.GetObject("panelLoadSave.Image");
      this.panelLoadSave.Location = new Point(0, 243);
      this.panelLoadSave.Margin = new System.Windows.Forms.Padding(0);
      this.panelLoadSave.Name = "panelLoadSave";
      this.panelLoadSave.Size = new Size(345, 39);
      this.panelLoadSave.SkinProfile = PanelPlus.PanelSkinProfileEnum.Highlight;
      this.panelLoadSave.TabIndex = 0;
      this.tableLayoutPanel1.BackColor = Color.Transparent;
      this.tableLayoutPanel1.ColumnCount = 4;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.lblClear, 3, 0);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.lblSave, 1, 0);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.lblLoad, 0, 0);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.lblSaveAs, 2, 0);
      this.tableLayoutPanel1.Dock = DockStyle.Fill;
      this.tableLayoutPanel1.Location = new Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 1;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tableLayoutPanel1.Size = new Size(345, 39);
      this.tableLayoutPanel1.TabIndex = 3;
      this.lblClear.Anchor = AnchorStyles.Left;
      this.lblClear.AutoSize = true;
      this.lblClear.BackColor = Color.Transparent;
      this.lblClear.Cursor = Cursors.Hand;
      this.lblClear.Font = new Font("Arial", 8f, FontStyle.Underline, GraphicsUnit.Point, (byte) 0);
      this.lblClear.ForeColor = Color.FromArgb(225, 0, 0);
      this.lblClear.Location = new Point(140, 12);
      this.lblClear.Name = "lblClear";
      this.lblClear.RotationAngle = 0.0;
      this.lblClear.Size = new Size(35, 14);
      this.lblClear.TabIndex = 52;
      this.lblClear.Text = "Reset";
      this.lblClear.Click += new System.EventHandler(this.LblClearClick);
      this.lblSave.Anchor = AnchorStyles.Left;
      this.lblSave.AutoSize = true;
      this.lblSave.BackColor = Color.Transparent;
      this.lblSave.Cursor = Cursors.Hand;
      this.lblSave.Font = new Font("Arial", 8f, FontStyle.Underline, GraphicsUnit.Point, (byte) 0);
      this.lblSave.ForeColor = Color.FromArgb(225, 0, 0);
      this.lblSave.Location = new Point(40, 12);
      this.lblSave.Name = "lblSave";
      this.lblSave.RotationAngle = 0.0;
      this.lblSave.Size = new Size(32, 14);
      this.lblSave.TabIndex = 50;
      this.lblSave.Text = "Save";
      this.lblSave.Click += new System.EventHandler(this.LblSaveClick);
      this.lblLoad.Anchor = AnchorStyles.Left;
      this.lblLoad.AutoSize = true;
      this.lblLoad.BackColor = Color.Transparent;
      this.lblLoad.Cursor = Cursors.Hand;
      this.lblLoad.Font = new Font("Arial", 8f, FontStyle.Underline, GraphicsUnit.Point, (byte) 0);
      this.lblLoad.ForeColor = Color.FromArgb(225, 0, 0);
      this.lblLoad.Location = new Point(3, 12);
      this.lblLoad.Name = "lblLoad";
      this.lblLoad.RotationAngle = 0.0;
      this.lblLoad.Size = new Size(31, 14);
      this.lblLoad.TabIndex = 49;
      this.lblLoad.Text = "Load";
      this.lblLoad.Click += new System.EventHandler(this.LblLoadClick);
      this.lblSaveAs.Anchor = AnchorStyles.Left;
      this.lblSaveAs.AutoSize = true;
      this.lblSaveAs.BackColor = Color.Transparent;
      this.lblSaveAs.Cursor = Cursors.Hand;
      this.lblSaveAs.Font = new Font("Arial", 8f, FontStyle.Underline, GraphicsUnit.Point, (byte) 0);
      this.lblSaveAs.ForeColor = Color.FromArgb(225, 0, 0);
      this.lblSaveAs.Location = new Point(78, 12);
      this.lblSaveAs.Name = "lblSaveAs";
      this.lblSaveAs.RotationAngle = 0.0;
      this.lblSaveAs.Size = new Size(56, 14);
      this.lblSaveAs.TabIndex = 51;
      this.lblSaveAs.Text = "Save as...";
      this.lblSaveAs.Click += new System.EventHandler(this.LblSaveAsClick);
      this.panelCancel.BackColorMaskAngle = 70f;
      this.panelCancel.BorderRadius = 0U;
      this.panelCancel.BorderSize = 1U;
      this.panelCancel.Controls.Add((System.Windows.Forms.Control) this.tableLayoutPanel3);
      this.panelCancel.Dock = DockStyle.Fill;
      this.panelCancel.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.panelCancel.Image = (Image) resources.GetObject("panelCancel.Image");
      this.panelCancel.Location = new Point(345, 243);
      this.panelCancel.Margin = new System.Windows.Forms.Padding(0);
      this.panelCancel.Name = "panelCancel";
      this.panelCancel.Size = new Size(345, 39);
      this.panelCancel.SkinProfile = PanelPlus.PanelSkinProfileEnum.Highlight;
      this.panelCancel.TabIndex = 1;
      this.tableLayoutPanel3.BackColor = Color.Transparent;
      this.tableLayoutPanel3.ColumnCount = 1;
      this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
      this.tableLayoutPanel3.Controls.Add((System.Windows.Forms.Control) this.lblCancel, 0, 0);
      this.tableLayoutPanel3.Dock = DockStyle.Fill;
      this.tableLayoutPanel3.Location = new Point(0, 0);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      this.tableLayoutPanel3.RowCount = 1;
      this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tableLayoutPanel3.Size = new Size(345, 39);
      this.tableLayoutPanel3.TabIndex = 4;
      this.lblCancel.Anchor = AnchorStyles.Left;
      this.lblCancel.AutoSize = true;
      this.lblCancel.BackColor = Color.Transparent;
      this.lblCancel.Cursor = Cursors.Hand;
      this.lblCancel.Font = new Font("Arial", 8f, FontStyle.Underline, GraphicsUnit.Point, (byte) 0);
      this.lblCancel.ForeColor = Color.FromArgb(225, 0, 0);
      this.lblCancel.Location = new Point(3, 12);
      this.lblCancel.Name = "lblCancel";
      this.lblCancel.RotationAngle = 0.0;
      this.lblCancel.Size = new Size(40, 14);
      this.lblCancel.TabIndex = 50;
      this.lblCancel.Text = "Cancel";
      this.lblCancel.Click += new System.EventHandler(this.LblCancelClick);
      this.panelCaptureItems.Controls.Add((System.Windows.Forms.Control) this.panelTopCaptureItems);
      this.panelCaptureItems.Dock = DockStyle.Fill;
      this.panelCaptureItems.Location = new Point(0, 0);
      this.panelCaptureItems.Margin = new System.Windows.Forms.Padding(0);
      this.panelCaptureItems.Name = "panelCaptureItems";
      this.panelCaptureItems.Size = new Size(345, 243);
      this.panelCaptureItems.TabIndex = 3;
      this.panelTopCaptureItems.Controls.Add((System.Windows.Forms.Control) this.panel1);
      this.panelTopCaptureItems.Controls.Add((System.Windows.Forms.Control) this.tableLayoutPanel4);
      this.panelTopCaptureItems.Controls.Add((System.Windows.Forms.Control) this.tableLayoutPanel5);
      this.panelTopCaptureItems.Dock = DockStyle.Fill;
      this.panelTopCaptureItems.Location = new Point(0, 0);
      this.panelTopCaptureItems.Margin = new System.Windows.Forms.Padding(0);
      this.panelTopCaptureItems.Name = "panelTopCaptureItems";
      this.panelTopCaptureItems.Padding = new System.Windows.Forms.Padding(3);
      this.panelTopCaptureItems.Size = new Size(345, 243);
      this.panelTopCaptureItems.TabIndex = 3;
      this.panelTopCaptureItems.VisibleChanged += new System.EventHandler(this.PanelTopCaptureItemsVisibleChanged);
      this.panel1.Controls.Add((System.Windows.Forms.Control) this.planItemDslrEx1);
      this.panel1.Dock = DockStyle.Fill;
      this.panel1.Location = new Point(3, 88);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
      this.panel1.Size = new Size(339, 152);
      this.panel1.TabIndex = 1067;
      this.planItemDslrEx1.Dock = DockStyle.Top;
      this.planItemDslrEx1.Location = new Point(0, 10);
      this.planItemDslrEx1.Margin = new System.Windows.Forms.Padding(1);
      this.planItemDslrEx1.Name = "planItemDslrEx1";
      this.planItemDslrEx1.Size = new Size(339, 127);
      this.planItemDslrEx1.TabIndex = 2;
      this.tableLayoutPanel4.AutoSize = true;
      this.tableLayoutPanel4.ColumnCount = 3;
      this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55f));
      this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45f));
      this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel4.Controls.Add((System.Windows.Forms.Control) this.lblTarget, 0, 0);
      this.tableLayoutPanel4.Controls.Add((System.Windows.Forms.Control) this.lblFilter, 1, 0);
      this.tableLayoutPanel4.Controls.Add((System.Windows.Forms.Control) this.lblDelay, 2, 0);
      this.tableLayoutPanel4.Controls.Add((System.Windows.Forms.Control) this.txtTargetName, 0, 1);
      this.tableLayoutPanel4.Controls.Add((System.Windows.Forms.Control) this.lstFilters, 1, 1);
      this.tableLayoutPanel4.Controls.Add((System.Windows.Forms.Control) this.spinDelay, 2, 1);
      this.tableLayoutPanel4.Dock = DockStyle.Top;
      this.tableLayoutPanel4.Location = new Point(3, 46);
      this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
      this.tableLayoutPanel4.RowCount = 2;
      this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
      this.tableLayoutPanel4.Size = new Size(339, 42);
      this.tableLayoutPanel4.TabIndex = 1065;
      this.lblTarget.AutoSize = true;
      this.lblTarget.BackColor = Color.Transparent;
      this.lblTarget.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lblTarget.ForeColor = Color.FromArgb(225, 0, 0);
      this.lblTarget.Location = new Point(0, 6);
      this.lblTarget.Margin = new System.Windows.Forms.Padding(0);
      this.lblTarget.Name = "lblTarget";
      this.lblTarget.RotationAngle = 0.0;
      this.lblTarget.Size = new Size(67, 14);
      this.lblTarget.TabIndex = 0;
      this.lblTarget.Text = "Target Name";
      this.lblFilter.AutoSize = true;
      this.lblFilter.BackColor = Color.Transparent;
      this.lblFilter.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lblFilter.ForeColor = Color.FromArgb(225, 0, 0);
      this.lblFilter.Location = new Point(143, 6);
      this.lblFilter.Margin = new System.Windows.Forms.Padding(0);
      this.lblFilter.Name = "lblFilter";
      this.lblFilter.RotationAngle = 0.0;
      this.lblFilter.Size = new Size(30, 14);
      this.lblFilter.TabIndex = 1;
      this.lblFilter.Text = "Filter";
      this.lblDelay.AutoSize = true;
      this.lblDelay.BackColor = Color.Transparent;
      this.lblDelay.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lblDelay.ForeColor = Color.FromArgb(225, 0, 0);
      this.lblDelay.Location = new Point(260, 6);
      this.lblDelay.Margin = new System.Windows.Forms.Padding(0);
      this.lblDelay.Name = "lblDelay";
      this.lblDelay.RotationAngle = 0.0;
      this.lblDelay.Size = new Size(34, 14);
      this.lblDelay.TabIndex = 2;
      this.lblDelay.Text = "Delay";
      this.txtTargetName.Dock = DockStyle.Fill;
      this.txtTargetName.Location = new Point(1, 21);
      this.txtTargetName.Margin = new System.Windows.Forms.Padding(1);
      this.txtTargetName.Name = "txtTargetName";
      this.txtTargetName.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
      this.txtTargetName.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
      this.txtTargetName.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
      this.txtTargetName.Properties.Appearance.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.txtTargetName.Properties.Appearance.Options.UseBackColor = true;
      this.txtTargetName.Properties.Appearance.Options.UseBorderColor = true;
      this.txtTargetName.Properties.Appearance.Options.UseForeColor = true;
      this.txtTargetName.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
      this.txtTargetName.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
      this.txtTargetName.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
      this.txtTargetName.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
      this.txtTargetName.Properties.AppearanceDisabled.Options.UseBackColor = true;
      this.txtTargetName.Properties.AppearanceDisabled.Options.UseBorderColor = true;
      this.txtTargetName.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.txtTargetName.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(16, 0, 0);
      this.txtTargetName.Properties.AppearanceReadOnly.BackColor2 = Color.FromArgb(16, 0, 0);
      this.txtTargetName.Properties.AppearanceReadOnly.BorderColor = Color.FromArgb(64, 0, 0);
      this.txtTargetName.Properties.AppearanceReadOnly.ForeColor = Color.FromArgb(125, 0, 0);
      this.txtTargetName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
      this.txtTargetName.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
      this.txtTargetName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
      this.txtTargetName.Properties.BorderStyle = BorderStyles.Simple;
      this.txtTargetName.Properties.CharacterCasing = CharacterCasing.Upper;
      this.txtTargetName.Properties.UseDefaultMode = true;
      this.txtTargetName.Size = new Size(141, 20);
      this.txtTargetName.TabIndex = 1061;
      this.txtTargetName.EditValueChanged += new System.EventHandler(this.TextEditPlus1EditValueChanged);
      this.lstFilters.Dock = DockStyle.Fill;
      this.lstFilters.Location = new Point(144, 21);
      this.lstFilters.Margin = new System.Windows.Forms.Padding(1);
      this.lstFilters.Name = "lstFilters";
      this.lstFilters.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
      this.lstFilters.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
      this.lstFilters.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
      this.lstFilters.Properties.Appearance.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.lstFilters.Properties.Appearance.Options.UseBackColor = true;
      this.lstFilters.Properties.Appearance.Options.UseBorderColor = true;
      this.lstFilters.Properties.Appearance.Options.UseForeColor = true;
      this.lstFilters.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
      this.lstFilters.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
      this.lstFilters.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
      this.lstFilters.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
      this.lstFilters.Properties.AppearanceDisabled.Options.UseBackColor = true;
      this.lstFilters.Properties.AppearanceDisabled.Options.UseBorderColor = true;
      this.lstFilters.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.lstFilters.Properties.AppearanceDropDown.BackColor = Color.FromArgb(16, 0, 0);
      this.lstFilters.Properties.AppearanceDropDown.BackColor2 = Color.FromArgb(16, 0, 0);
      this.lstFilters.Properties.AppearanceDropDown.BorderColor = Color.FromArgb(64, 0, 0);
      this.lstFilters.Properties.AppearanceDropDown.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.lstFilters.Properties.AppearanceDropDown.Options.UseBackColor = true;
      this.lstFilters.Properties.AppearanceDropDown.Options.UseBorderColor = true;
      this.lstFilters.Properties.AppearanceDropDown.Options.UseForeColor = true;
      this.lstFilters.Properties.AppearanceFocused.BackColor = Color.FromArgb(16, 0, 0);
      this.lstFilters.Properties.AppearanceFocused.BackColor2 = Color.FromArgb(16, 0, 0);
      this.lstFilters.Properties.AppearanceFocused.BorderColor = Color.FromArgb(64, 0, 0);
      this.lstFilters.Properties.AppearanceFocused.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.lstFilters.Properties.AppearanceFocused.Options.UseBackColor = true;
      this.lstFilters.Properties.AppearanceFocused.Options.UseBorderColor = true;
      this.lstFilters.Properties.AppearanceFocused.Options.UseForeColor = true;
      this.lstFilters.Properties.BorderStyle = BorderStyles.Simple;
      appearanceObject1.BackColor = Color.FromArgb(96, 0, 0);
      appearanceObject1.BackColor2 = Color.FromArgb(96, 0, 0);
      appearanceObject1.BorderColor = Color.FromArgb(96, 0, 0);
      appearanceObject1.ForeColor = Color.FromArgb(8, 8, 8);
      appearanceObject1.Options.UseBackColor = true;
      appearanceObject1.Options.UseBorderColor = true;
      appearanceObject1.Options.UseForeColor = true;
      this.lstFilters.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, (Image) null, new KeyShortcut(Keys.None), appearanceObject1, "", (object) null, (SuperToolTip) null, true)
      });
      this.lstFilters.Properties.ButtonsStyle = BorderStyles.HotFlat;
      this.lstFilters.Properties.DropDownRows = 12;
      this.lstFilters.Properties.LookAndFeel.SkinName = "Black";
      this.lstFilters.Properties.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
      this.lstFilters.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
      this.lstFilters.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      this.lstFilters.Properties.UseDefaultMode = true;
      this.lstFilters.Size = new Size(115, 20);
      this.lstFilters.TabIndex = 1062;
      this.lstFilters.SelectedValueChanged += new System.EventHandler(this.LstFiltersSelectedValueChanged);
      this.spinDelay.Dock = DockStyle.Fill;
      SpinEditPlus spinDelay = this.spinDelay;
      int[] bits = new int[4];
      decimal num = new decimal(bits);
      spinDelay.EditValue = (object) num;
      this.spinDelay.Location = new Point(261, 21);
      this.spinDelay.Margin = new System.Windows.Forms.Padding(1);
      this.spinDelay.Name = "spinDelay";
      this.spinDelay.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
      this.spinDelay.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
      this.spinDelay.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
      this.spinDelay.Properties.Appearance.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.spinDelay.Properties.Appearance.Options.UseBackColor = true;
      this.spinDelay.Properties.Appearance.Options.UseBorderColor = true;
      this.spinDelay.Properties.Appearance.Options.UseForeColor = true;
      this.spinDelay.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
      this.spinDelay.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
      this.spinDelay.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
      this.spinDelay.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
      this.spinDelay.Properties.AppearanceDisabled.Options.UseBackColor = true;
      this.spinDelay.Properties.AppearanceDisabled.Options.UseBorderColor = true;
      this.spinDelay.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.spinDelay.Properties.AppearanceFocused.BackColor = Color.FromArgb(16, 0, 0);
      this.spinDelay.Properties.AppearanceFocused.BackColor2 = Color.FromArgb(16, 0, 0);
      this.spinDelay.Properties.AppearanceFocused.BorderColor = Color.FromArgb(64, 0, 0);
      this.spinDelay.Properties.AppearanceFocused.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.spinDelay.Properties.AppearanceFocused.Options.UseBackColor = true;
      this.spinDelay.Properties.AppearanceFocused.Options.UseBorderColor = true;
      this.spinDelay.Properties.AppearanceFocused.Options.UseForeColor = true;
      this.spinDelay.Properties.BorderStyle = BorderStyles.Simple;
      appearanceObject2.BackColor = Color.FromArgb(96, 0, 0);
      appearanceObject2.BackColor2 = Color.FromArgb(96, 0, 0);
      appearanceObject2.BorderColor = Color.FromArgb(96, 0, 0);
      appearanceObject2.ForeColor = Color.FromArgb(8, 8, 8);
      appearanceObject2.Options.UseBackColor = true;
      appearanceObject2.Options.UseBorderColor = true;
      appearanceObject2.Options.UseForeColor = true;
      this.spinDelay.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, (Image) null, new KeyShortcut(Keys.None), appearanceObject2, "", (object) null, (SuperToolTip) null, true)
      });
      this.spinDelay.Properties.ButtonsStyle = BorderStyles.HotFlat;
      this.spinDelay.Properties.DisplayFormat.FormatString = "###0";
      this.spinDelay.Properties.EditFormat.FormatString = "###0";
      this.spinDelay.Properties.LookAndFeel.SkinName = "Black";
      this.spinDelay.Properties.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
      this.spinDelay.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
      this.spinDelay.Properties.Mask.EditMask = "###0";
      RepositoryItemCustomSpinEdit properties1 = this.spinDelay.Properties;
      bits = new int[4]
      {
        9999,
        0,
        0,
        0
      };
      decimal maxValue = new decimal(bits);
      properties1.MaxValue = maxValue;
      this.spinDelay.Properties.UseDefaultMode = true;
      this.spinDelay.Size = new Size(77, 20);
      this.spinDelay.TabIndex = 1063;
      this.spinDelay.EditValueChanged += new System.EventHandler(this.SpinEditPlus1EditValueChanged);
      this.tableLayoutPanel5.AutoSize = true;
      this.tableLayoutPanel5.ColumnCount = 4;
      this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel5.Controls.Add((System.Windows.Forms.Control) this.lstFrameType, 0, 1);
      this.tableLayoutPanel5.Controls.Add((System.Windows.Forms.Control) this.spinAntiVibration, 3, 1);
      this.tableLayoutPanel5.Controls.Add((System.Windows.Forms.Control) this.lstCableProvider, 1, 1);
      this.tableLayoutPanel5.Controls.Add((System.Windows.Forms.Control) this.lblFrameType, 0, 0);
      this.tableLayoutPanel5.Controls.Add((System.Windows.Forms.Control) this.lblCableProvider, 1, 0);
      this.tableLayoutPanel5.Controls.Add((System.Windows.Forms.Control) this.lblAntiVibration, 3, 0);
      this.tableLayoutPanel5.Controls.Add((System.Windows.Forms.Control) this.lstSaveTo, 2, 1);
      this.tableLayoutPanel5.Controls.Add((System.Windows.Forms.Control) this.lblSaveTo, 2, 0);
      this.tableLayoutPanel5.Dock = DockStyle.Top;
      this.tableLayoutPanel5.Location = new Point(3, 3);
      this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      this.tableLayoutPanel5.Name = "tableLayoutPanel5";
      this.tableLayoutPanel5.RowCount = 3;
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 1f));
      this.tableLayoutPanel5.Size = new Size(339, 43);
      this.tableLayoutPanel5.TabIndex = 1066;
      this.lstFrameType.Dock = DockStyle.Fill;
      this.lstFrameType.Location = new Point(1, 21);
      this.lstFrameType.Margin = new System.Windows.Forms.Padding(1);
      this.lstFrameType.Name = "lstFrameType";
      this.lstFrameType.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
      this.lstFrameType.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
      this.lstFrameType.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
      this.lstFrameType.Properties.Appearance.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.lstFrameType.Properties.Appearance.Options.UseBackColor = true;
      this.lstFrameType.Properties.Appearance.Options.UseBorderColor = true;
      this.lstFrameType.Properties.Appearance.Options.UseForeColor = true;
      this.lstFrameType.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
      this.lstFrameType.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
      this.lstFrameType.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
      this.lstFrameType.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
      this.lstFrameType.Properties.AppearanceDisabled.Options.UseBackColor = true;
      this.lstFrameType.Properties.AppearanceDisabled.Options.UseBorderColor = true;
      this.lstFrameType.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.lstFrameType.Properties.AppearanceDropDown.BackColor = Color.FromArgb(16, 0, 0);
      this.lstFrameType.Properties.AppearanceDropDown.BackColor2 = Color.FromArgb(16, 0, 0);
      this.lstFrameType.Properties.AppearanceDropDown.BorderColor = Color.FromArgb(64, 0, 0);
      this.lstFrameType.Properties.AppearanceDropDown.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.lstFrameType.Properties.AppearanceDropDown.Options.UseBackColor = true;
      this.lstFrameType.Properties.AppearanceDropDown.Options.UseBorderColor = true;
      this.lstFrameType.Properties.AppearanceDropDown.Options.UseForeColor = true;
      this.lstFrameType.Properties.AppearanceFocused.BackColor = Color.FromArgb(16, 0, 0);
      this.lstFrameType.Properties.AppearanceFocused.BackColor2 = Color.FromArgb(16, 0, 0);
      this.lstFrameType.Properties.AppearanceFocused.BorderColor = Color.FromArgb(64, 0, 0);
      this.lstFrameType.Properties.AppearanceFocused.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.lstFrameType.Properties.AppearanceFocused.Options.UseBackColor = true;
      this.lstFrameType.Properties.AppearanceFocused.Options.UseBorderColor = true;
      this.lstFrameType.Properties.AppearanceFocused.Options.UseForeColor = true;
      this.lstFrameType.Properties.BorderStyle = BorderStyles.Simple;
      appearanceObject3.BackColor = Color.FromArgb(96, 0, 0);
      appearanceObject3.BackColor2 = Color.FromArgb(96, 0, 0);
      appearanceObject3.BorderColor = Color.FromArgb(96, 0, 0);
      appearanceObject3.ForeColor = Color.FromArgb(8, 8, 8);
      appearanceObject3.Options.UseBackColor = true;
      appearanceObject3.Options.UseBorderColor = true;
      appearanceObject3.Options.UseForeColor = true;
      this.lstFrameType.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, (Image) null, new KeyShortcut(Keys.None), appearanceObject3, "", (object) null, (SuperToolTip) null, true)
      });
      this.lstFrameType.Properties.ButtonsStyle = BorderStyles.HotFlat;
      this.lstFrameType.Properties.DropDownRows = 12;
      this.lstFrameType.Properties.LookAndFeel.SkinName = "Black";
      this.lstFrameType.Properties.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
      this.lstFrameType.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
      this.lstFrameType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      this.lstFrameType.Properties.UseDefaultMode = true;
      this.lstFrameType.Size = new Size(90, 20);
      this.lstFrameType.TabIndex = 1074;
      this.lstFrameType.SelectedValueChanged += new System.EventHandler(this.LstFrameTypeSelectedValueChanged);
      this.spinAntiVibration.Dock = DockStyle.Fill;
      SpinEditPlus spinAntiVibration = this.spinAntiVibration;
      int[] bits1 = new int[4];
      decimal num1 = new decimal(bits1);
      spinAntiVibration.EditValue = (object) num1;
      this.spinAntiVibration.Location = new Point(271, 21);
      this.spinAntiVibration.Margin = new System.Windows.Forms.Padding(1);
      this.spinAntiVibration.Name = "spinAntiVibration";
      this.spinAntiVibration.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
      this.spinAntiVibration.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
      this.spinAntiVibration.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
      this.spinAntiVibration.Properties.Appearance.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.spinAntiVibration.Properties.Appearance.Options.UseBackColor = true;
      this.spinAntiVibration.Properties.Appearance.Options.UseBorderColor = true;
      this.spinAntiVibration.Properties.Appearance.Options.UseForeColor = true;
      this.spinAntiVibration.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
      this.spinAntiVibration.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
      this.spinAntiVibration.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
      this.spinAntiVibration.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
      this.spinAntiVibration.Properties.AppearanceDisabled.Options.UseBackColor = true;
      this.spinAntiVibration.Properties.AppearanceDisabled.Options.UseBorderColor = true;
      this.spinAntiVibration.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.spinAntiVibration.Properties.AppearanceFocused.BackColor = Color.FromArgb(16, 0, 0);
      this.spinAntiVibration.Properties.AppearanceFocused.BackColor2 = Color.FromArgb(16, 0, 0);
      this.spinAntiVibration.Properties.AppearanceFocused.BorderColor = Color.FromArgb(64, 0, 0);
      this.spinAntiVibration.Properties.AppearanceFocused.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.spinAntiVibration.Properties.AppearanceFocused.Options.UseBackColor = true;
      this.spinAntiVibration.Properties.AppearanceFocused.Options.UseBorderColor = true;
      this.spinAntiVibration.Properties.AppearanceFocused.Options.UseForeColor = true;
      this.spinAntiVibration.Properties.BorderStyle = BorderStyles.Simple;
      appearanceObject4.BackColor = Color.FromArgb(96, 0, 0);
      appearanceObject4.BackColor2 = Color.FromArgb(96, 0, 0);
      appearanceObject4.BorderColor = Color.FromArgb(96, 0, 0);
      appearanceObject4.ForeColor = Color.FromArgb(8, 8, 8);
      appearanceObject4.Options.UseBackColor = true;
      appearanceObject4.Options.UseBorderColor = true;
      appearanceObject4.Options.UseForeColor = true;
      this.spinAntiVibration.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, (Image) null, new KeyShortcut(Keys.None), appearanceObject4, "", (object) null, (SuperToolTip) null, true)
      });
      this.spinAntiVibration.Properties.ButtonsStyle = BorderStyles.HotFlat;
      this.spinAntiVibration.Properties.DisplayFormat.FormatString = "###0";
      this.spinAntiVibration.Properties.EditFormat.FormatString = "###0";
      this.spinAntiVibration.Properties.LookAndFeel.SkinName = "Black";
      this.spinAntiVibration.Properties.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
      this.spinAntiVibration.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
      this.spinAntiVibration.Properties.Mask.EditMask = "###0";
      RepositoryItemCustomSpinEdit properties2 = this.spinAntiVibration.Properties;
      bits1 = new int[4]
      {
        9999,
        0,
        0,
        0
      };
      decimal num2 = new decimal(bits1);
      properties2.MaxValue = num2;
      this.spinAntiVibration.Properties.UseDefaultMode = true;
      this.spinAntiVibration.Size = new Size(67, 20);
      this.spinAntiVibration.TabIndex = 1076;
      this.spinAntiVibration.EditValueChanged += new System.EventHandler(this.SpinAntiVibrationEditValueChanged);
      this.spinAntiVibration.EnabledChanged += new System.EventHandler(this.SpinAntiVibrationEnabledChanged);
      this.lstCableProvider.Dock = DockStyle.Fill;
      this.lstCableProvider.Location = new Point(93, 21);
      this.lstCableProvider.Margin = new System.Windows.Forms.Padding(1);
      this.lstCableProvider.Name = "lstCableProvider";
      this.lstCableProvider.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
      this.lstCableProvider.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
      this.lstCableProvider.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
      this.lstCableProvider.Properties.Appearance.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.lstCableProvider.Properties.Appearance.Options.UseBackColor = true;
      this.lstCableProvider.Properties.Appearance.Options.UseBorderColor = true;
      this.lstCableProvider.Properties.Appearance.Options.UseForeColor = true;
      this.lstCableProvider.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
      this.lstCableProvider.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
      this.lstCableProvider.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
      this.lstCableProvider.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
      this.lstCableProvider.Properties.AppearanceDisabled.Options.UseBackColor = true;
      this.lstCableProvider.Properties.AppearanceDisabled.Options.UseBorderColor = true;
      this.lstCableProvider.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.lstCableProvider.Properties.AppearanceDropDown.BackColor = Color.FromArgb(16, 0, 0);
      this.lstCableProvider.Properties.AppearanceDropDown.BackColor2 = Color.FromArgb(16, 0, 0);
      this.lstCableProvider.Properties.AppearanceDropDown.BorderColor = Color.FromArgb(64, 0, 0);
      this.lstCableProvider.Properties.AppearanceDropDown.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.lstCableProvider.Properties.AppearanceDropDown.Options.UseBackColor = true;
      this.lstCableProvider.Properties.AppearanceDropDown.Options.UseBorderColor = true;
      this.lstCableProvider.Properties.AppearanceDropDown.Options.UseForeColor = true;
      this.lstCableProvider.Properties.AppearanceFocused.BackColor = Color.FromArgb(16, 0, 0);
      this.lstCableProvider.Properties.AppearanceFocused.BackColor2 = Color.FromArgb(16, 0, 0);
      this.lstCableProvider.Properties.AppearanceFocused.BorderColor = Color.FromArgb(64, 0, 0);
      this.lstCableProvider.Properties.AppearanceFocused.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.lstCableProvider.Properties.AppearanceFocused.Options.UseBackColor = true;
      this.lstCableProvider.Properties.AppearanceFocused.Options.UseBorderColor = true;
      this.lstCableProvider.Properties.AppearanceFocused.Options.UseForeColor = true;
      this.lstCableProvider.Properties.BorderStyle = BorderStyles.Simple;
      appearanceObject5.BackColor = Color.FromArgb(96, 0, 0);
      appearanceObject5.BackColor2 = Color.FromArgb(96, 0, 0);
      appearanceObject5.BorderColor = Color.FromArgb(96, 0, 0);
      appearanceObject5.ForeColor = Color.FromArgb(8, 8, 8);
      appearanceObject5.Options.UseBackColor = true;
      appearanceObject5.Options.UseBorderColor = true;
      appearanceObject5.Options.UseForeColor = true;
      this.lstCableProvider.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, (Image) null, new KeyShortcut(Keys.None), appearanceObject5, "", (object) null, (SuperToolTip) null, true)
      });
      this.lstCableProvider.Properties.ButtonsStyle = BorderStyles.HotFlat;
      this.lstCableProvider.Properties.DropDownRows = 17;
      this.lstCableProvider.Properties.LookAndFeel.SkinName = "Black";
      this.lstCableProvider.Properties.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
      this.lstCableProvider.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
      this.lstCableProvider.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      this.lstCableProvider.Properties.UseDefaultMode = true;
      this.lstCableProvider.Properties.DrawItem += new ListBoxDrawItemEventHandler(this.LstCableProviderPropertiesDrawItem);
      this.lstCableProvider.Size = new Size(104, 20);
      this.lstCableProvider.TabIndex = 1075;
      this.lstCableProvider.SelectedValueChanged += new System.EventHandler(this.LstCableProviderSelectedValueChanged);
      this.lstCableProvider.EnabledChanged += new System.EventHandler(this.LstCableProviderEnabledChanged);
      this.lstCableProvider.TextChanged += new System.EventHandler(this.LstCableProviderTextChanged);
      this.lblFrameType.AutoSize = true;
      this.lblFrameType.BackColor = Color.Transparent;
      this.lblFrameType.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lblFrameType.ForeColor = Color.FromArgb(225, 0, 0);
      this.lblFrameType.Location = new Point(0, 0);
      this.lblFrameType.Margin = new System.Windows.Forms.Padding(0);
      this.lblFrameType.Name = "lblFrameType";
      this.lblFrameType.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
      this.lblFrameType.RotationAngle = 0.0;
      this.lblFrameType.Size = new Size(63, 20);
      this.lblFrameType.TabIndex = 1077;
      this.lblFrameType.Text = "Frame Type";
      this.lblCableProvider.AutoSize = true;
      this.lblCableProvider.BackColor = Color.Transparent;
      this.lblCableProvider.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lblCableProvider.ForeColor = Color.FromArgb(225, 0, 0);
      this.lblCableProvider.Location = new Point(92, 0);
      this.lblCableProvider.Margin = new System.Windows.Forms.Padding(0);
      this.lblCableProvider.Name = "lblCableProvider";
      this.lblCableProvider.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
      this.lblCableProvider.RotationAngle = 0.0;
      this.lblCableProvider.Size = new Size(34, 20);
      this.lblCableProvider.TabIndex = 1078;
      this.lblCableProvider.Text = "Cable";
      this.lblAntiVibration.AutoSize = true;
      this.lblAntiVibration.BackColor = Color.Transparent;
      this.lblAntiVibration.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lblAntiVibration.ForeColor = Color.FromArgb(225, 0, 0);
      this.lblAntiVibration.Location = new Point(270, 0);
      this.lblAntiVibration.Margin = new System.Windows.Forms.Padding(0);
      this.lblAntiVibration.Name = "lblAntiVibration";
      this.lblAntiVibration.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
      this.lblAntiVibration.RotationAngle = 0.0;
      this.lblAntiVibration.Size = new Size(57, 20);
      this.lblAntiVibration.TabIndex = 1079;
      this.lblAntiVibration.Text = "Mirror lock";
      this.lstSaveTo.EditValue = (object) "PC";
      this.lstSaveTo.Location = new Point(199, 21);
      this.lstSaveTo.Margin = new System.Windows.Forms.Padding(1);
      this.lstSaveTo.Name = "lstSaveTo";
      this.lstSaveTo.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
      this.lstSaveTo.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
      this.lstSaveTo.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
      this.lstSaveTo.Properties.Appearance.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.lstSaveTo.Properties.Appearance.Options.UseBackColor = true;
      this.lstSaveTo.Properties.Appearance.Options.UseBorderColor = true;
      this.lstSaveTo.Properties.Appearance.Options.UseForeColor = true;
      this.lstSaveTo.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
      this.lstSaveTo.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
      this.lstSaveTo.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
      this.lstSaveTo.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
      this.lstSaveTo.Properties.AppearanceDisabled.Options.UseBackColor = true;
      this.lstSaveTo.Properties.AppearanceDisabled.Options.UseBorderColor = true;
      this.lstSaveTo.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.lstSaveTo.Properties.AppearanceDropDown.BackColor = Color.FromArgb(16, 0, 0);
      this.lstSaveTo.Properties.AppearanceDropDown.BackColor2 = Color.FromArgb(16, 0, 0);
      this.lstSaveTo.Properties.AppearanceDropDown.BorderColor = Color.FromArgb(64, 0, 0);
      this.lstSaveTo.Properties.AppearanceDropDown.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.lstSaveTo.Properties.AppearanceDropDown.Options.UseBackColor = true;
      this.lstSaveTo.Properties.AppearanceDropDown.Options.UseBorderColor = true;
      this.lstSaveTo.Properties.AppearanceDropDown.Options.UseForeColor = true;
      this.lstSaveTo.Properties.AppearanceFocused.BackColor = Color.FromArgb(16, 0, 0);
      this.lstSaveTo.Properties.AppearanceFocused.BackColor2 = Color.FromArgb(16, 0, 0);
      this.lstSaveTo.Properties.AppearanceFocused.BorderColor = Color.FromArgb(64, 0, 0);
      this.lstSaveTo.Properties.AppearanceFocused.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.lstSaveTo.Properties.AppearanceFocused.Options.UseBackColor = true;
      this.lstSaveTo.Properties.AppearanceFocused.Options.UseBorderColor = true;
      this.lstSaveTo.Properties.AppearanceFocused.Options.UseForeColor = true;
      this.lstSaveTo.Properties.BorderStyle = BorderStyles.Simple;
      appearanceObject6.BackColor = Color.FromArgb(96, 0, 0);
      appearanceObject6.BackColor2 = Color.FromArgb(96, 0, 0);
      appearanceObject6.BorderColor = Color.FromArgb(96, 0, 0);
      appearanceObject6.Options.UseBackColor = true;
      appearanceObject6.Options.UseBorderColor = true;
      appearanceObject6.Options.UseForeColor = true;
      this.lstSaveTo.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, (Image) null, new KeyShortcut(Keys.None), appearanceObject6, "", (object) null, (SuperToolTip) null, true)
      });
      this.lstSaveTo.Properties.ButtonsStyle = BorderStyles.HotFlat;
      this.lstSaveTo.Properties.DropDownRows = 12;
      this.lstSaveTo.Properties.Items.AddRange(new object[3]
      {
        (object) "PC",
        (object) "CAMERA",
        (object) "BOTH"
      });
      this.lstSaveTo.Properties.LookAndFeel.SkinName = "Black";
      this.lstSaveTo.Properties.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
      this.lstSaveTo.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
      this.lstSaveTo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      this.lstSaveTo.Properties.UseDefaultMode = true;
      this.lstSaveTo.Size = new Size(70, 20);
      this.lstSaveTo.TabIndex = 1094;
      this.lstSaveTo.SelectedValueChanged += new System.EventHandler(this.LstSaveToSelectedValueChanged);
      this.lblSaveTo.AutoSize = true;
      this.lblSaveTo.BackColor = Color.Transparent;
      this.lblSaveTo.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lblSaveTo.ForeColor = Color.FromArgb(225, 0, 0);
      this.lblSaveTo.Location = new Point(198, 0);
      this.lblSaveTo.Margin = new System.Windows.Forms.Padding(0);
      this.lblSaveTo.Name = "lblSaveTo";
      this.lblSaveTo.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
      this.lblSaveTo.RotationAngle = 0.0;
      this.lblSaveTo.Size = new Size(44, 20);
      this.lblSaveTo.TabIndex = 1095;
      this.lblSaveTo.Text = "Save to";
      this.lblSaveTo.TextAlign = ContentAlignment.MiddleLeft;
      this.panelTopSaveItems.Controls.Add((System.Windows.Forms.Control) this.labelDummy);
      this.panelTopSaveItems.Controls.Add((System.Windows.Forms.Control) this.fileNameEx1);
      this.panelTopSaveItems.Dock = DockStyle.Fill;
      this.panelTopSaveItems.Location = new Point(345, 0);
      this.panelTopSaveItems.Margin = new System.Windows.Forms.Padding(0);
      this.panelTopSaveItems.Name = "panelTopSaveItems";
      this.panelTopSaveItems.Padding = new System.Windows.Forms.Padding(3);
      this.panelTopSaveItems.Size = new Size(345, 243);
      this.panelTopSaveItems.TabIndex = 4;
      this.panelTopSaveItems.VisibleChanged += new System.EventHandler(this.PanelTopSaveItemsVisibleChanged);
      this.labelDummy.AutoSize = true;
      this.labelDummy.BackColor = Color.Transparent;
      this.labelDummy.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.labelDummy.ForeColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
      this.labelDummy.Location = new Point(-4000, -4000);
      this.labelDummy.Name = "labelDummy";
      this.labelDummy.RotationAngle = 0.0;
      this.labelDummy.Size = new Size(55, 14);
      this.labelDummy.TabIndex = 1;
      this.labelDummy.Text = "labelPlus1";
      this.fileNameEx1.Dock = DockStyle.Fill;
      this.fileNameEx1.Location = new Point(3, 3);
      this.fileNameEx1.Name = "fileNameEx1";
      this.fileNameEx1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
      this.fileNameEx1.Size = new Size(339, 237);
      this.fileNameEx1.TabIndex = 0;
      this.AutoScaleDimensions = new SizeF(96f, 96f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.Controls.Add((System.Windows.Forms.Control) this.tableLayoutPanel2);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "PlanItemDslrCapture";
      this.Size = new Size(690, 282);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.panelLoadSave.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.panelCancel.ResumeLayout(false);
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      this.panelCaptureItems.ResumeLayout(false);
      this.panelTopCaptureItems.ResumeLayout(false);
      this.panelTopCaptureItems.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.tableLayoutPanel4.ResumeLayout(false);
      this.tableLayoutPanel4.PerformLayout();
      this.txtTargetName.Properties.EndInit();
      this.lstFilters.Properties.EndInit();
      this.spinDelay.Properties.EndInit();
      this.tableLayoutPanel5.ResumeLayout(false);
      this.tableLayoutPanel5.PerformLayout();
      this.lstFrameType.Properties.EndInit();
      this.spinAntiVibration.Properties.EndInit();
      this.lstCableProvider.Properties.EndInit();
      this.lstSaveTo.Properties.EndInit();
      this.panelTopSaveItems.ResumeLayout(false);
      this.panelTopSaveItems.PerformLayout();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Signature of FieldChanged handlers. Each call carries one field, its value as text and an
    /// empty third argument.
    /// </summary>
    public delegate void FieldChangedHandler(FieldChangedArgs args);

    /// <summary>
    /// Default is only an alias that the FormMode setter turns into Capture. Load shows the plan
    /// file list.
    /// </summary>
    internal enum FormModeENUM : uint
    {
      /// <summary>
      /// Zero is the default of this uint enum, so an unassigned FormModeENUM value resolves to
      /// Capture when it is set.
      /// </summary>
      Default = 0,
      Capture = 1,
      Load = 2,
    }
  }
}
