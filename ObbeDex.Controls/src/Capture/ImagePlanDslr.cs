/*
 * The session-wide part of a capture plan that every exposure series of the plan shares: frame
 * type, mirror lock seconds, target, filter and the delay before the first exposure. Set only in
 * the constructor; each ImageItemDslr of the plan holds it as Plan.
 */
using ObbeDex.Common;

namespace ObbeDex.Controls.Capture
{
    public class ImagePlanDslr
    {
        #region *** public variable ***

        public FrameTypeEnum FrameType { get; private set; }
        public int MirrorLock { get; private set; }
        public string TargetName { get; private set; }
        public string Filter { get; private set; }
        public int Delay { get; private set; }
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public ImagePlanDslr(FrameTypeEnum frameType, int mirrorLock, string targetName, string filter, int delay)
        {
            this.FrameType = frameType;
            this.MirrorLock = mirrorLock;
            this.TargetName = targetName;
            this.Filter = filter;
            this.Delay = delay;
        }
    }
}
