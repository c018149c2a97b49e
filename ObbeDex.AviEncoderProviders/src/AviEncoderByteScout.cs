/*
 * Builds an AVI from a folder of still images with the Bytescout ImageToVideo COM component, and
 * installs or removes that component by running a batch file. IsRegistered looks for the two
 * component DLLs in the Windows system folder. Register and UnRegister run the batch file with a
 * 32- or 64-bit flag and then check for the DLLs again. Execute registers the component first if
 * needed, then blocks while every image is added as a slide and the AVI is written beside the
 * image folder.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Video;
using ObbeDex.Common.MessageBusArgs;
using BytescoutImageToVideoLib;

namespace ObbeDex.AviEncoderProviders
{
  public class AviEncoderByteScout : IAviEncoderProvider
  {
    /// <summary>
    /// Looked up in Application.StartupPath and run with /r32, /r64, /u32 or /u64.
    /// </summary>
    private const string BatchFile = "ObbeDex.AviEncoderProviders.ByteScout.bat";
    /// <summary>
    /// Cache for SystemFolder; empty means it has not been computed yet.
    /// </summary>
    private static string _systemFolder = string.Empty;

    /// <summary>
    /// Matches the name AviEncoderRegistry registers this provider under.
    /// </summary>
    public string Name
    {
      get { return VideoHelper.EncoderEnum.ByteScout.ToString(); }
    }

    #region IAviEncoder Members
    public bool IsRegistered()
    {
      // Off Windows there is no %windir% system folder to register the COM DLLs in; the interop
      // types there are the stand-in that hands on to ffmpeg (README), which needs no registration.
      if (Environment.GetEnvironmentVariable("windir") == null)
      {
        return true;
      }

      var result = true;
      result &= File.Exists(Path.Combine(SystemFolder, "BytescoutImageToVideo.dll"));
      result &= File.Exists(Path.Combine(SystemFolder, "BytescoutImageToVideoFilter.dll"));

      return result;
    }

    /// <summary>
    /// Unless forced, returns at once when the DLLs exist. Otherwise it runs the batch file and
    /// waits for it. Any exception is shown in a message box, and the result comes from checking
    /// the DLLs again, not from the process exit code.
    /// </summary>
    public bool Register(bool force = false)
    {
      try
      {
        if (IsRegistered() && !force)
        {
          return true;
        }

        using (Process process = new Process())
        {
          process.StartInfo.CreateNoWindow = true;
          process.StartInfo.WorkingDirectory = Application.StartupPath;

          // The 64-bit flag is chosen when the system folder is SysWOW64.
          PrepProcessForOs(process, Path.Combine(Application.StartupPath, BatchFile), (Is64BitsOs()) ? "/r64" : "/r32");

          process.Start();
          process.WaitForExit();
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message);
      }

      return IsRegistered();
    }

    /// <summary>
    /// Mirrors Register: unless forced, it skips the work when the DLLs are already absent, and it
    /// succeeds only when they are gone afterwards.
    /// </summary>
    public bool UnRegister(bool force = false)
    {
      try
      {
        if (!IsRegistered() && !force)
        {
          return true;
        }

        using (Process process = new Process())
        {
          process.StartInfo.CreateNoWindow = true;
          process.StartInfo.WorkingDirectory = Application.StartupPath;

          PrepProcessForOs(process, Path.Combine(Application.StartupPath, BatchFile), (Is64BitsOs()) ? "/u64" : "/u32");

          process.Start();
          process.WaitForExit();
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message);
        MessageBox.Show(exc.StackTrace);
      }

      return !IsRegistered();
    }

    public void Execute(string imageFolder, int fps)
    {
      // Fails here when the component is missing and cannot be registered, before the COM
      // creation below, so the caller does not treat the frames as encoded.
      if (!IsRegistered())
      {
        if (!Register(true))
        {
          throw new InvalidOperationException("The Bytescout ImageToVideo component is not registered.");
        }
      }

      if (!Directory.Exists(imageFolder))
      {
        return;
      }

      var imagesDirectoryInfo = new DirectoryInfo(imageFolder);
      var aviDirectoryInfo = imagesDirectoryInfo.Parent;

      var imagesFiles = VideoHelper.GetFiles(imagesDirectoryInfo.FullName);
      // A root folder has no parent to hold the AVI, so nothing is built; by then the file list
      // has already been read.
      if (aviDirectoryInfo == null)
      {
        return;
      }

      // The AVI is named after the image folder and sits beside it: frames/run1 yields
      // frames/run1.avi.
      var outPutfilename = Path.Combine(aviDirectoryInfo.FullName, string.Format("{0}.avi", imagesDirectoryInfo.Name));

      Size size;
      // Only the first image sets the output size, and an empty folder makes this index throw
      // before any COM object is created. Path.Combine returns its second part unchanged when that
      // part is rooted, so full paths work here too.
      using (var firstFrame = new Bitmap(Path.Combine(imagesDirectoryInfo.FullName, imagesFiles[0])))
      {
        size = firstFrame.Size;
      }

      ImageToVideoClass imageToVideo = new ImageToVideoClass
                                         {
                                           RegistrationName = "licensee@company.example",
                                           RegistrationKey = "XXXX-XXXX-XXXX-XXXX-XXX",
                                           OutputHeight = size.Height,
                                           OutputWidth = size.Width,
                                           CurrentVideoCodecName = string.Empty,
                                           FPS = fps,
                                           OutputVideoFileName = outPutfilename
                                         };

      // Each slide lasts 1000 / fps milliseconds by integer division: 25 fps gives 40 ms, 30 fps
      // gives 33 ms, and an fps of 0 throws DivideByZeroException.
      foreach (var file in imagesFiles)
      {
        MessageBus<AviEncoderProgressChangedArgs>.Instance.SendMessage(this, new AviEncoderProgressChangedArgs("Added to AVI : "+new FileInfo(file).Name));
        ((ISlide)imageToVideo.AddImageFromFileName(file)).Duration = 1000 / fps;
      }

      MessageBus<AviEncoderProgressChangedArgs>.Instance.SendMessage(this, new AviEncoderProgressChangedArgs("Started building AVI file : "+new FileInfo(outPutfilename).Name));

      // Blocks until the encoder has finished writing the file.
      imageToVideo.RunAndWait();
      // Fixed pause after encoding, before the COM object is released (the stand-in off Windows is
      // no COM object).
      Thread.Sleep(1000);
      if (System.Runtime.InteropServices.Marshal.IsComObject(imageToVideo))
      {
        System.Runtime.InteropServices.Marshal.ReleaseComObject(imageToVideo);
      }
    }
    #endregion

    #region Helper Methods

    private static bool Is64BitsOs()
    {
      // SystemFolder picks SysWOW64 only when that folder exists, which is so on 64-bit Windows,
      // so the chosen path doubles as the bitness test.
      return SystemFolder.Contains("SYSWOW64");
    }

    private static void PrepProcessForOs(Process process, string batchFile, string args)
    {
      // On Windows XP and older (major version 5 or less), the batch file runs through cmd.exe /c
      // call without shell execute. The runas verb is only honoured by shell execute, so it has no
      // effect on this path.
      if (Environment.OSVersion.Version.Major <= 5)
      {
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.Verb = "runas";

        process.StartInfo.FileName = "cmd.exe";
        process.StartInfo.Arguments = "/c call \"" + batchFile + "\" "+args;

        return;
      }

      // On Vista and later, shell execute with runas starts the batch file directly and asks for
      // elevation.
      if (Environment.OSVersion.Version.Major >= 6) // VISTA
      {
        process.StartInfo.UseShellExecute = true;
        process.StartInfo.Verb = "runas";

        process.StartInfo.FileName = batchFile; 
        process.StartInfo.Arguments = args;
      }
    }

    private static string SystemFolder
    {
      get
      {
        // Computed once per process, then reused.
        if (_systemFolder.Length < 1)
        {
          // Needs windir to be set, because Path.Combine throws on a null part; SysWOW64 wins over
          // System32 when it exists.
          var path1 = Path.Combine(Environment.GetEnvironmentVariable("windir"),"SYSWOW64");
          var path2 = Path.Combine(Environment.GetEnvironmentVariable("windir"), "SYSTEM32");

          _systemFolder =  Directory.Exists(path1) ? path1 : path2;
        }
        return _systemFolder;
      }
    }

    #endregion
  }
}
