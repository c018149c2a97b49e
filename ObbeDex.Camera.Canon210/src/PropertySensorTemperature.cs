/*
 * Holds the sensor temperature as text taken from EXIF change messages, not from a camera read;
 * Download does nothing and writes are ignored.
 */
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
  public class PropertySensorTemperature : PropertyBaseString
  {
    private const CameraPropertyEnum Prop = CameraPropertyEnum.SensorTemperature;
    private string _value;


    public PropertySensorTemperature(CameraModel cameramodel)
      : base(cameramodel, Prop, true)
    {
      MessageBus<ExifPropertyChangedArgs>.Instance.MessageRecieved += ExifPropertyChangedOnMessageRecieved;
    }

    public override void Download()
    {
    }

    public override string Value
    {
      get { return _value; }
      set { }
    }

    /// <summary>
    /// Does nothing until a camera model is attached; then it stores the new text and rebroadcasts
    /// it as a camera property change.
    /// </summary>
    void ExifPropertyChangedOnMessageRecieved(object sender, MessageBusEventArgs<ExifPropertyChangedArgs> messageBusEventArgs)
    {
      if (CameraModel == null)
        return;
      _value = messageBusEventArgs.Message.NewStringValue;
      MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(CameraModel, new CameraPropertyChangedArgs(Prop, _value));
    }
  }
}
