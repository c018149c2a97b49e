/*
 * Holds an int position paired with a double score, built only through Create; Order starts at 999
 * and only code in this assembly can change it.
 */
using System;

namespace ObbeDex.Common.AutoFocus
{
    [Serializable]
    public class FocusPoint
    {
        public int Order { get; internal set; }
        public int Position { get; private set; }
        public double Score { get; private set; }

        private FocusPoint(int position, double score)
        {
            this.Order = 999;
            this.Position = position;
            this.Score = score;
        }

        public static FocusPoint Create(int position, double score)
        {
            return new FocusPoint(position, score);
        }
    }
}
