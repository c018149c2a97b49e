/*
 * Exposes the camera's save destination as one of the labels CARD, PC or PC+CARD. Download reads
 * the raw code from the camera, and the Value setter writes it back. A successful write also sends
 * the camera the host disk's free space, using the root of the temp base folder or, failing that,
 * of the working directory. Label lookups go through the fixed valuemapping list. The codes the
 * setter accepts come from CurrentValuePairs, which fills _values once and afterwards returns the
 * same list through _cache.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using System.Linq;
using System.IO;

namespace ObbeDex.Camera.Canon210
{
  public class PropertySaveTo : PropertyBaseUint
  {
    private const uint PropID = EDSDK.PropID_SaveTo;
    private const CameraPropertyEnum Prop = CameraPropertyEnum.SaveTo;
    private uint _value;
    private List<KeyValuePair<uint, string>> _values;
    private List<KeyValuePair<uint, string>> _cache;

    /// <summary>
    /// Win32 call for a drive root; only its bytes-per-sector and sectors-per-cluster outputs are
    /// read below.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpace")]
    public static extern int GetDiskFreeSpace(string RootPathName, out int SectorsPerCluster, out int BytesPerSector, out int NumberOfFreeClusters, out int TotalNumberOfClusters);


    /// <summary>
    /// ANSI form of the extended Win32 call; only FreeBytesAvailable is read, as a 64-bit byte
    /// count.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern bool GetDiskFreeSpaceExA(string DirectoryName, out long FreeBytesAvailable, out long TotalNumberOfBytes,out long TotalNumberOfFreeBytes);

    public PropertySaveTo(CameraModel cameramodel)
      : base(cameramodel, Prop, false)
    {
      _values = new List<KeyValuePair<uint, string>>();
      _cache = new List<KeyValuePair<uint, string>>();
    }

    public override void Download()
    {
      err = DownloadPropertyValueFromCamera(PropID, 0, out _value);
      CurrentValuePairs();
    }

    public override string Value
    {
      get { return CollectionHelper.GetValue(valuemapping, _value); }
      set
      {
        if (IsReadonly())
          return;
        if (!IsSupported())
          return;
        // Unknown maps to uint.MaxValue in valuemapping, so asking for Unknown is refused like any
        // unmatched label.
        var key = CollectionHelper.GetKey(valuemapping, value);
        var doingNothing = false;
        doingNothing |= key == uint.MaxValue;
        doingNothing |= value.Length == 0;
        doingNothing |= value == Value;
        // The key must also be in CurrentValuePairs, which has no Unknown entry. The failure is
        // logged only when the request differs from the current label, so re-sending the current
        // value is silent.
        doingNothing |= !CurrentValuePairs().Any(kvp => kvp.Key.Equals(key));
        if (doingNothing)
        {
          if (value != Value)
          {
            Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name));
          }
          return;
        }

        // STEP 1: Setting the Save Target 

        UploadPropertyValueToCamera(PropID, 0, key);

        // STEP 2: Setting the Save Capacity 
        CurrentValuePairs();

        // The local code changes before the capacity is sent, so if EdsSetCapacity fails and
        // throws, Value already reports the new destination.
        _value = key;
        SetEdsCapacity();
      }
    }

    private List<KeyValuePair<uint, string>> valuemapping
    {
      get
      {
        return new List<KeyValuePair<uint, string>>
          {
            new KeyValuePair<uint, string>(EDSDK.SaveTo_Camera, "CARD"),
                new KeyValuePair<uint, string>(EDSDK.SaveTo_Host, "PC"),
                new KeyValuePair<uint, string>(EDSDK.SaveTo_Both, "PC+CARD"),
                new KeyValuePair<uint, string>(uint.MaxValue, "Unknown")
              };
      }
    }


    protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
    {
      if (_cache.Count > 0)
        return _cache;

      _values.Clear();
      _values.Add(new KeyValuePair<uint, string>(EDSDK.SaveTo_Camera, "CARD"));
      _values.Add(new KeyValuePair<uint, string>(EDSDK.SaveTo_Host, "PC"));
      _values.Add(new KeyValuePair<uint, string>(EDSDK.SaveTo_Both, "PC+CARD"));
      if(_values.Count > 0)
        _cache = _values;
      return _values;
    }

    /// <summary>
    /// Sends the host's free space to the camera as a cluster size and a free cluster count, and
    /// does nothing for legacy models. Throws when the SDK returns an error; otherwise logs the
    /// values at debug level.
    /// </summary>
    private void SetEdsCapacity()
    {
      if (CameraModel.IsLegacy)
        return;

      string path = TempBaseFolder.Value;

      // A null or empty folder gives an empty root, and so does a relative path; both fall back to
      // the root of the current working directory.
      string root = (string.IsNullOrEmpty(path))? string.Empty: Path.GetPathRoot(path);

      if (root==string.Empty)
        root = Path.GetPathRoot(Environment.CurrentDirectory);

      int SectorsPerCluster;
      int BytesPerSector;
      int NumberOfFreeClusters;
      int TotalNumberOfClusters;

      long FreeBytesAvailable;
      long TotalNumberOfBytes;
      long TotalNumberOfFreeBytes;

      // When the root does not exist, all sizes are zero and the capacity goes out with zero
      // fields and Reset left at zero.
      if (Directory.Exists(root))
      {
        GetDiskFreeSpace(root, out SectorsPerCluster, out BytesPerSector, out NumberOfFreeClusters, out TotalNumberOfClusters);
        GetDiskFreeSpaceExA(root, out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes);
      }
      else
      {
        SectorsPerCluster = 0;
        BytesPerSector = 0;
        FreeBytesAvailable = 0;
      }

      EDSDK.EdsCapacity capacity = new EDSDK.EdsCapacity();
      // This field holds bytes per cluster, not per sector: 512 bytes per sector times 8 sectors
      // gives 4096.
      capacity.BytesPerSector = BytesPerSector * SectorsPerCluster;
      // With a 4096-byte cluster and 40,960,000 free bytes, the camera receives 10,000 free
      // clusters; the division truncates and the result is cast to int.
      if (capacity.BytesPerSector != 0)
      {
        // The file system allocates memory by dividing disk space into AllocationUnitSize (collections of sectors of the configurable size)
        // after the cluster size have been set you need to deliver the maximal capacity to EVD
        capacity.NumberOfFreeClusters = (int)(FreeBytesAvailable / capacity.BytesPerSector);
        capacity.Reset = 1;
      }
     
      err = CameraModel.Controller.RunAndLog(() => EDSDK.EdsSetCapacity(CameraModel.Controller.CameraRef, capacity), "EDSDK.EdsSetCapacity(cameraRef, capacity)");
      string msg = string.Format("SET EdsSetCapacity: BytesPerSector = {0}, NumberOfFreeClusters = {1}, Reset = {2}", 
        capacity.BytesPerSector, capacity.NumberOfFreeClusters, capacity.Reset);
      if (err != EDSDK.EDS_ERR_OK)
        throw new Exception(msg);
      Logger.LogDebug(msg);
    }
  }
}
