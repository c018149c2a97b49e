/*
 * Builds an AVI from an image folder by running VirtualDub's command-line tool on a job file.
 * Execute first checks that both executables exist in the configured temp base folder. It then
 * fills a job template from the application folder with the folder name, frame rate and image
 * extension, writes the job file beside the image folder, runs the tool there and waits for it.
 * Finally it deletes the job file. Availability depends only on the executables being present.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ObbeDex.Basics;
using Configurations = ObbeDex.Basics.Configurations;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Video;

namespace ObbeDex.AviEncoderProviders
{
  public class AviEncoderVirtualDub : IAviEncoderProvider
  {
    private const string Vdub = "vdub.exe";
    private const string Virtualdub = "virtualdub.exe";
    private const string TemplateName = "ObbeDex.AviEncoderProviders.VirtualDub.job";

    public string Name
    {
      get { return VideoHelper.EncoderEnum.VirtualDub.ToString(); }
    }

    public void Execute(string imageFolder, int fps)
    {
      if (!Directory.Exists(imageFolder))
      {
        return;
      }

      var imagesDirectoryInfo = new DirectoryInfo(imageFolder);
      var aviDirectoryInfo = imagesDirectoryInfo.Parent;

      // Throws rather than returning when either executable is absent.
      if (!IsRegistered())
      {
        throw new FileNotFoundException(String.Format("File {0} or {1} not found in {2}", Vdub,Virtualdub, aviDirectoryInfo.FullName));
      }

      var imagesFiles = VideoHelper.GetFiles(imagesDirectoryInfo.FullName);

      // The first image's extension, such as .png, is written into the job, and an empty folder
      // makes this index throw.
      var jobFile = PrepareJobFile(imagesDirectoryInfo, fps, new FileInfo(imagesFiles[0]).Extension);

      // /s is followed by the quoted bare job file name, which the working directory set below
      // resolves.
      var arg = String.Format("/s \"{0}\"", jobFile);
      var fullpath = String.Format("\"{0}\\{1}\"",aviDirectoryInfo.FullName,Vdub);

      Logger.LogDebug(fullpath+" "+arg);
      using (Process process = new Process())
      {
        process.StartInfo.UseShellExecute = false;

        // Started from TempBaseFolder, where IsRegistered found it; fullpath is only logged.
        process.StartInfo.FileName = Path.Combine(Configurations.TempBaseFolder.Value, Vdub);
        process.StartInfo.Arguments = arg;
        process.StartInfo.CreateNoWindow = true;
        process.StartInfo.WorkingDirectory = aviDirectoryInfo.FullName;
        process.Start();
        process.WaitForExit();
      }

      // The job file name is relative to the parent folder where PrepareJobFile wrote it.
      File.Delete(Path.Combine(aviDirectoryInfo.FullName, jobFile));
    }

    /// <summary>
    /// Both executables must exist, and any exception while reading the setting or checking the
    /// files yields false.
    /// </summary>
    public bool IsRegistered()
    {
      try
      {
        if (String.IsNullOrWhiteSpace(Configurations.TempBaseFolder.Value))
        {
          return false;
        }

        var result = true;
        result &= File.Exists(Path.Combine(Configurations.TempBaseFolder.Value, Vdub));
        result &= File.Exists(Path.Combine(Configurations.TempBaseFolder.Value, Virtualdub));

        return result;
      }
      catch (Exception)
      {
      }

      return false;
    }

    /// <summary>
    /// There is nothing to install for this provider, so Register reports false and UnRegister
    /// reports true, whatever the value of force.
    /// </summary>
    public bool Register(bool force = false)
    {
      return false;
    }

    public bool UnRegister(bool force = false)
    {
      return true;
    }

    public bool RegistrationRequiresAdminPrivileges()
    {
      return false;
    }

    #region Peep Methods

    /// <summary>
    /// Copies the template to &lt;folder&gt;.job in the parent folder, then fills the placeholders
    /// in the template text and overwrites the copy with the result. CopyTo without overwrite
    /// throws IOException if that job file already exists. Only the file name is returned.
    /// </summary>
    private static string PrepareJobFile(DirectoryInfo imagesDirectoryInfo, int fps, string extention)
    {
      var fromfileInfo = new FileInfo(Path.Combine(Application.StartupPath,TemplateName));
      var tofileInfo = fromfileInfo.CopyTo(Path.Combine(imagesDirectoryInfo.Parent.FullName, String.Format("{0}.job", imagesDirectoryInfo.Name)));

      var jobTemplate = File.ReadAllText(fromfileInfo.FullName);
      jobTemplate = jobTemplate.Replace("<<name>>", imagesDirectoryInfo.Name);
      // The value is fps times ten, left-padded to three digits: 25 gives 250, 5 gives 050, and
      // 120 gives 1200 unchanged.
      jobTemplate = jobTemplate.Replace("<<fps>>", (fps*10).ToString(CultureInfo.InvariantCulture).PadLeft(3, '0'));
      jobTemplate = jobTemplate.Replace("<<extention>>", extention);

      File.WriteAllText(tofileInfo.FullName, jobTemplate);

      return tofileInfo.Name;
    }
    #endregion
  }
}
