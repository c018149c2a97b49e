/*
 * Message-bus payload naming a control center to activate, plus a Hover flag that defaults to
 * false.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
	public class ControlCentersSetActivatedArgs : MessageBusBaseArgs
	{
		public ControlCentersVisibeEnum Center { get; private set; }
		public bool Hover { get; private set; }

		public ControlCentersSetActivatedArgs(ControlCentersVisibeEnum center, bool hover = false)
		{
			Center = center;
			Hover = hover;
		}
	}
}
