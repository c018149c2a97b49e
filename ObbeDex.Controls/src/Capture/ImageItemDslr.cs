/*
 * Holds one planned exposure series, with its settings, links to its neighbours, and a run-time
 * estimate. The settings are set only in the constructor. Only code in the same assembly can
 * change the PreviousItem and NextItem links. The Synchronization attribute on this
 * ContextBoundObject makes calls into the object run one at a time.
 */
using System;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Basics.SessionPlan;
using ObbeDex.Basics.Devices.Sensor;
using System.EnterpriseServices;

namespace ObbeDex.Controls.Capture
{
    [Synchronization(SynchronizationOption.Required)]
    public class ImageItemDslr : ContextBoundObject
    {
        #region *** public variable ***

        public ImagePlanDslr Plan { get; private set; }
        public int Exposures { get; private set; }
        public string Shutter { get; private set; }
        public string Fstop { get; private set; }
        public float BulbDuration { get; private set; }
        public string Iso { get; private set; }
        public int Pause { get; private set; }

        public ImageItemDslr PreviousItem { get; internal set; }
        public ImageItemDslr NextItem { get; internal set; }
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public ImageItemDslr(ImagePlanDslr plan, int exposures = 1, string shutter = "BULB", string fstop = "", float bulbduration = 1.0F, string iso = "1600", int pause = 0)
        {
            this.Plan = plan;
            this.Exposures = exposures;
            this.Shutter = shutter;
            this.Fstop = fstop;
            this.BulbDuration = bulbduration;
            this.Iso = iso;
            this.Pause = pause;
        }

        public TimeSpan EstimatedExecutionTimeSpan
        {
            get
            {
                // A bulb time under one second counts as one second, and the sum is cut down to
                // whole seconds. For example, 0.5 with Pause 3 gives 4 seconds, and 2.7 with Pause
                // 0 gives 2 seconds.
                return new TimeSpan(0, 0, (int)((BulbDuration < 1.0F ? 1.0F : BulbDuration) + Pause));
            }
        }
    }
}
