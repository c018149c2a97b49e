/*
 * Message-bus payload announcing a new skin. IsNightVision is true only for a SkinPlusRed or a
 * subclass, so a null skin gives false.
 */
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Skins;

namespace ObbeDex.Common.MessageBusArgs
{
	public class SkinChangedArgs : MessageBusBaseArgs
	{
		public ISkinPlus NewSkin { get; private set; }

		public SkinChangedArgs(ISkinPlus newskin)
		{
			NewSkin = newskin;
		}

		public bool IsNightVision
		{
			get { return NewSkin is SkinPlusRed; }
		}
	}
}
