/*
 * Provides a button-edit control with a single close-style button, whose text, border, button and
 * state colours all come from the current skin's canvas fore colour at different intensities. The
 * constructor sets up the appearances, adds the button and subscribes to skin-change messages.
 * Colours are recomputed on every paint, when the enabled state changes, and when a skin-change
 * message arrives, which is followed by a refresh. Both static constructors register the editor,
 * so using either type first makes its editor name resolvable.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Skins;
using ObbeDex.Controls.ABase.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace ObbeDex.Controls.ABase
{
  public class TextButtonEditPlus : ButtonEdit
  {
    /// <summary>
    /// Runs before the first instance is built, so the editor is registered before the control
    /// reports its editor type name.
    /// </summary>
    static TextButtonEditPlus()
    {
      RepositoryItemCustomTextButtonEdit.RegisterCustomTextButtonEdit();
    }

    public override string EditorTypeName
    {
      get
      {
        return RepositoryItemCustomTextButtonEdit.CustomTextButtonEditName;
      }
    }

    /// <summary>
    /// Hides the base Properties to give a typed repository item; the as cast gives null if the
    /// underlying item is of another type.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemCustomTextButtonEdit Properties
    {
      get
      {
        return base.Properties as RepositoryItemCustomTextButtonEdit;
      }
    }

    /// <summary>
    /// Appearance object handed to the one added button; its Use flags are switched on below so the
    /// colours later set on it take effect.
    /// </summary>
    readonly SerializableAppearanceObject _serializableAppearanceObject2 = new SerializableAppearanceObject();
    public TextButtonEditPlus()
    {
      // Sets user painting and double buffering, so the OnPaint override below handles the
      // control's painting.
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
      InitializeControl();
    }

    private void InitializeControl()
    {
      // Lets an application-wide skin change recolour this control without the control polling for
      // it.
      MessageBus<SkinChangedArgs>.Instance.MessageRecieved += SkinChangedArgsOnMessageRecieved;
      Properties.BorderStyle = BorderStyles.Simple;
      Properties.ButtonsStyle = BorderStyles.HotFlat;
      Properties.Appearance.Options.UseBackColor = true;
      Properties.Appearance.Options.UseBorderColor = true;
      Properties.Appearance.Options.UseForeColor = true;
      Properties.AppearanceDisabled.Options.UseBackColor = true;
      Properties.AppearanceDisabled.Options.UseBorderColor = true;
      Properties.AppearanceDisabled.Options.UseForeColor = true;
      Properties.AppearanceReadOnly.Options.UseBackColor = true;
      Properties.AppearanceReadOnly.Options.UseBorderColor = true;
      Properties.AppearanceReadOnly.Options.UseForeColor = true;
      Properties.LookAndFeel.SkinName = "Black";
      Properties.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
      // With this false, the control uses its own look-and-feel settings above instead of the
      // application default.
      Properties.LookAndFeel.UseDefaultLookAndFeel = false;
      _serializableAppearanceObject2.Options.UseBackColor = true;
      _serializableAppearanceObject2.Options.UseBorderColor = true;
      _serializableAppearanceObject2.Options.UseForeColor = true;
      // SetButtonColor always colours the last button, which is this one while no other button is
      // added.
      Properties.Buttons.AddRange(new[]
        {
          new EditorButton(ButtonPredefines.Close, "",
                           -1, true, true, false,
                           ImageLocation.MiddleCenter, null,
                           new KeyShortcut(Keys.None),
                           _serializableAppearanceObject2, "", null, null,
                           true)
        });
      InitializeColors();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      // Recolouring before every paint keeps the control in line with the current skin and its
      // form's white-skin flag, even without a message.
      InitializeColors();
      base.OnPaint(e);
    }

    private void SkinChangedArgsOnMessageRecieved(object sender, MessageBusEventArgs<SkinChangedArgs> messageBusEventArgs)
    {
      // The recolour and refresh go through ControlHelper.DoInUiThread rather than running
      // directly inside the message handler.
      ControlHelper.DoInUiThread(this, () =>
      {
        InitializeColors();
        Refresh();
      });
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= SkinChangedArgsOnMessageRecieved;
      base.Dispose(disposing);
    }

    protected override void OnEnabledChanged(EventArgs e)
    {
      // Base runs first so Enabled already holds the new state when the button colour is chosen
      // from it.
      base.OnEnabledChanged(e);
      SetButtonColor();
      Refresh();
    }

    private void SetButtonColor()
    {
      if (Properties == null)
        return;
      // A disabled button uses intensity 16, the same value the BackColor property uses, so it
      // gets the editor's normal background colour; an enabled button uses 96.
      var buttonBackColor = Intensity.GetColor(Enabled ? 96 : 16, Skin.ForeColor);
      Properties.Buttons[Properties.Buttons.Count - 1].Appearance.BackColor = buttonBackColor;
      Properties.Buttons[Properties.Buttons.Count - 1].Appearance.BackColor2 = buttonBackColor;
      Properties.Buttons[Properties.Buttons.Count - 1].Appearance.BorderColor = buttonBackColor;
    }

    private void InitializeColors()
    {
      // Any exception, for example during the skin lookup, is logged instead of thrown, so
      // painting still goes on.
      try
      {
        Properties.Appearance.BackColor = BackColor;
        Properties.Appearance.BackColor2 = BackColor;
        Properties.Appearance.BorderColor = BorderColor;
        Properties.Appearance.ForeColor = Skin.ForeColor;

        // Disabled colours build on the skin-derived BackColor and BorderColor; read-only keeps
        // them and changes only the text colour.
        Properties.AppearanceDisabled.BackColor = Intensity.GetColor(100, BackColor);
        Properties.AppearanceDisabled.BackColor2 = Intensity.GetColor(100, BackColor);
        Properties.AppearanceDisabled.BorderColor = Intensity.GetColor(50, BorderColor);
        Properties.AppearanceDisabled.ForeColor = Intensity.GetColor(50, Skin.ForeColor);

        Properties.AppearanceReadOnly.BackColor = BackColor;
        Properties.AppearanceReadOnly.BackColor2 = BackColor;
        Properties.AppearanceReadOnly.BorderColor = BorderColor;
        Properties.AppearanceReadOnly.ForeColor = Intensity.GetColor(125, Skin.ForeColor);

        SetButtonColor();
      }
      catch (Exception exception)
      {
        Logger.LogError(exception);
      }
    }

    private ISkinProfile Skin
    {
      get
      {
        // FindForm gives null when the control is not on a FormPlus; the current skin is then
        // used.
        var frm = FindForm() as FormPlus;
        ISkinPlus skinPlus;
        if (frm == null)
          skinPlus = SkinContext.CurrentSkin;
        else
          skinPlus = frm.SkinForceWhite
                       ? SkinContext.SkinWhite
                       : SkinContext.CurrentSkin;

        return skinPlus.Canvas;
      }
    }

    /// <summary>
    /// Inside this class BackColor refers to this skin-derived property, not the control's own
    /// BackColor.
    /// </summary>
    private System.Drawing.Color BackColor
    {
      get
      {
        return Intensity.GetColor(16, Skin.ForeColor);
      }
    }

    private System.Drawing.Color BorderColor
    {
      get
      {
        return Intensity.GetColor(64, Skin.ForeColor);
      }
    }
  }

  /// <summary>
  /// Names the static method that registers this repository item.
  /// </summary>
  [UserRepositoryItem("RegisterCustomTextButtonEdit")]
  public class RepositoryItemCustomTextButtonEdit : RepositoryItemButtonEdit
  {
    public const string CustomTextButtonEditName = "CustomTextButtonEdit";
    private bool _useDefaultMode;

    static RepositoryItemCustomTextButtonEdit()
    {
      RegisterCustomTextButtonEdit();
    }

    public RepositoryItemCustomTextButtonEdit()
    {
      // New items start in default mode.
      _useDefaultMode = true;
    }

    public override string EditorTypeName
    {
      get { return CustomTextButtonEditName; }
    }

    public static void RegisterCustomTextButtonEdit()
    {
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomTextButtonEditName,
                                                                     typeof (TextButtonEditPlus),
                                                                     typeof (RepositoryItemCustomTextButtonEdit),
                                                                     typeof (ButtonEditViewInfo),
                                                                     new ButtonEditPainter(), true, null));
    }

    public bool UseDefaultMode
    {
      get { return _useDefaultMode; }
      set
      {
        // Calls OnPropertiesChanged only on an actual change, not on every assignment.
        if (_useDefaultMode == value) return;
        _useDefaultMode = value;
        OnPropertiesChanged();
      }
    }

    public override void Assign(RepositoryItem item)
    {
      // The finally makes EndUpdate run even on the early return taken when the source is a
      // different repository item type.
      BeginUpdate();
      try
      {
        base.Assign(item);
        var source = item as RepositoryItemCustomTextButtonEdit;
        if (source == null) return;
        _useDefaultMode = source.UseDefaultMode;
      }
      finally
      {
        EndUpdate();
      }
    }
  }
}
