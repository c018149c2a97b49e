/*
 * Shows up to four devices as buttons and reports which one was clicked. SetAvailableDevices must
 * run before any click, because it stores the list that the click handlers read by position. Each
 * of the four buttons maps to one list index, from 0 to 3. A click copies that entry into
 * SelectedDevice, sets Accept and closes the dialog. When the dialog is shown, it either centres
 * itself or moves to the location given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Abstracts;
using ObbeDex.Controls.ABase.Forms;

namespace ObbeDex.Controls
{
   public partial class CameraSelector : FormDialogPlus
   {

      #region Fields

      /// <summary>
      /// Point.Empty means centre the dialog; any other value becomes the window location. (0, 0)
      /// also counts as empty, so it too leads to centring.
      /// </summary>
      readonly Point _location;

      #endregion


      #region Properties

      /// <summary>
      /// Stays null until SetAvailableDevices runs; positions 0 to 3 belong to lblCam1 to lblCam4.
      /// </summary>
      List<KeyValuePair<string, string>> Devices { get; set; }

      /// <summary>
      /// Becomes true only when a click handler finds an entry; closing the dialog any other way
      /// leaves it false.
      /// </summary>
      public bool Accept { get; private set; }

      /// <summary>
      /// Holds default(KeyValuePair) until a successful click.
      /// </summary>
      public KeyValuePair<string, string> SelectedDevice { get; private set; }

      #endregion


      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="CameraSelector"/> class.
      /// </summary>
      public CameraSelector( ) :
         this( Point.Empty )
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="CameraSelector"/> class.
      /// </summary>
      public CameraSelector( Point location ) 
         :base( new Point( -4000, -4000 ) )
      {
         _location = location;

         this.SetStyle( ControlStyles.UserPaint |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.DoubleBuffer |
                        ControlStyles.OptimizedDoubleBuffer, true );

         InitializeComponent( );

         InitializeText( );

         Accept = false;
      }

      #endregion


      #region Methods

      /// <summary>
      /// Each slot has its own try, so a missing index or a failed render hides only that button.
      /// For example, with two devices lblCam1 and lblCam2 show their keys and lblCam3 and lblCam4
      /// are hidden. Entries past the fourth get no button. A null list hides all four buttons.
      /// </summary>
      public void SetAvailableDevices( List<KeyValuePair<string, string>> devices )
      {
         Devices = devices;
         try
         {
            lblCam1.ImageFromText( devices[0].Key, 13, System.Drawing.RotateFlipType.RotateNoneFlipNone );
            lblCam1.Visible = true;
         }
         catch ( Exception )
         {
            lblCam1.Visible = false;
         }
         try
         {
            lblCam2.ImageFromText( devices[1].Key, 13, System.Drawing.RotateFlipType.RotateNoneFlipNone );
            lblCam2.Visible = true;
         }
         catch ( Exception )
         {
            lblCam2.Visible = false;
         }
         try
         {
            lblCam3.ImageFromText( devices[2].Key, 13, System.Drawing.RotateFlipType.RotateNoneFlipNone );
            lblCam3.Visible = true;
         }
         catch ( Exception )
         {
            lblCam3.Visible = false;
         }
         try
         {
            lblCam4.ImageFromText( devices[3].Key, 13, System.Drawing.RotateFlipType.RotateNoneFlipNone );
            lblCam4.Visible = true;
         }
         catch ( Exception )
         {
            lblCam4.Visible = false;
         }
      }

      void InitializeText( )
      {
         Text = ObbeDex.Common.Localization.SystemText.Title_CameraSelector;
         this.lblMakeSure.Text = ObbeDex.Common.Localization.SystemText.Message_CameraSelector;
      }

      protected override void OnShown( EventArgs e )
      {
         base.OnShown( e );

         ControlHelper.DoInWindowsTimer( this, ( ) =>
            {
               // Centres on the parent form when there is one, otherwise on the screen.
               if ( _location.IsEmpty )
               {
                  if ( this.Owner == null )
                  {
                     CenterToScreen( );
                  }
                  else
                  {
                     CenterToParent( );
                  }
               }
               else
               {
                  Location = _location;
               }
            }, 1 );
      }

      #endregion


      #region Properties

      /// <summary>
      /// Builds a new dialog on every read, just to report its designed size.
      /// </summary>
      public static Size WindowSize
      {
         get
         {
            using ( var dialog = new CameraSelector( ) )
            {
               return dialog.Size;
            }
         }
      }

      #endregion


      #region Events

      /// <summary>
      /// Close sits in finally, so the dialog always closes. If Devices is null or too short, the
      /// error is logged and Accept stays false.
      /// </summary>
      void LblCam1Click( object sender, EventArgs e )
      {
         try
         {
            SelectedDevice = Devices[0];
            Accept = true;
         }
         catch ( Exception ex )
         {
            Logger.LogError( ex );
         }
         finally
         {
            Close( );
         }
      }

      /// <summary>
      /// Same as LblCam1Click, but for index 1.
      /// </summary>
      void LblCam2Click( object sender, EventArgs e )
      {
         try
         {
            SelectedDevice = Devices[1];
            Accept = true;
         }
         catch ( Exception ex )
         {
            Logger.LogError( ex );
         }
         finally
         {
            Close( );
         }
      }

      /// <summary>
      /// Same as LblCam1Click, but for index 2.
      /// </summary>
      void LblCam3Click( object sender, EventArgs e )
      {
         try
         {
            SelectedDevice = Devices[2];
            Accept = true;
         }
         catch ( Exception ex )
         {
            Logger.LogError( ex );
         }
         finally
         {
            Close( );
         }
      }

      /// <summary>
      /// Same as LblCam1Click, but for index 3.
      /// </summary>
      void LblCam4Click( object sender, EventArgs e )
      {
         try
         {
            SelectedDevice = Devices[3];
            Accept = true;
         }
         catch ( Exception ex )
         {
            Logger.LogError( ex );
         }
         finally
         {
            Close( );
         }
      }

      #endregion
   }
}
