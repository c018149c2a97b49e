using System;
using System.Collections.Generic;
using System.Linq;
using ObbeDex.Basics.Diagnostics;

namespace ObbeDex.Common.AutoFocus
{
	/// <summary>
	/// Clone round-trips through DataContractSerializer, so a copy holds only what that serializer
	/// writes and reads back.
	/// </summary>
	[Serializable]
	public class FocusSequence
	{
		private readonly List<FocusPoint> _points = new List<FocusPoint> { };

		public int StartPosition { get; private set; }
		public int Gaps { get; private set; }
		public int GapSize { get; private set; }
		public int StepIncrement { get; private set; }

		public FocusSequence Clone()
		{
			var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(FocusSequence));

			using (var stream = new System.IO.MemoryStream())
			{
				serializer.WriteObject(stream, this);
				stream.Seek(0, System.IO.SeekOrigin.Begin);

				var o = serializer.ReadObject(stream);

				return (FocusSequence)o;
			}
		}

		/// <summary> FocusSequence private constructor. </summary>
		/// <param name="startposition">
		/// Mid section of the Sequence Gaps count centered about this value
		/// </param>
		/// <param name="gaps">
		/// Gaps between each point in the focus sequence
		/// </param>
		private FocusSequence(int startposition, int gaps, int gapsize, int stepincrement)
		{
			// the number of focus sampling gaps must be even
			if (gaps % 2 != 0)
			{
				// An odd gap count is rounded up so the range stays symmetric about StartPosition;
				// 9 becomes 10.
				gaps++;
			}

			StartPosition = startposition;
			Gaps = gaps;
			GapSize = gapsize;
			StepIncrement = stepincrement;
		}

		/// <summary> FocusSequence constructor </summary>
		public static FocusSequence Create(

			/// <summary> Mid section of the Sequence Gaps count centered about this value </summary>
			int startposition = 0,

			/// <summary> Gaps between each point in the focus sequence </summary>
			int gaps = 10,

			int gapsize = 2,
			int stepincrement = 1)
		{
			// Gapsize must divide evenly by stepincrement; gapsize 2 with stepincrement 1 passes,
			// 3 with 2 throws. A zero stepincrement throws DivideByZeroException.
			if ((gapsize % stepincrement) != 0)
			{
				throw new ArgumentException(
					"FocusSequence.Create() stepincrement must be a multiple of gapsize!");
			}

			return new FocusSequence(startposition, gaps, gapsize, stepincrement);
		}

		public int MinimumLimitPosition
		{
			// With StartPosition 100, Gaps 10 and GapSize 2 this gives 90; the maximum gives 110.
			get { return StartPosition - ((Gaps * GapSize) / 2); }
		}

		public int MaximumLimitPosition
		{
			get { return StartPosition + ((Gaps * GapSize) / 2); }
		}

		public void AddPoint(FocusPoint point)
		{
			// Order is the insertion index, which the slope checks compare against the point
			// count.
			point.Order = _points.Count();
			_points.Add(point);
		}

		public List<FocusPoint> Points()
		{
			// Returns the live list, so callers can change the sequence without AddPoint setting
			// Order.
			return _points;
		}

		public int Count()
		{
			return _points.Count;
		}

		public double MaxScore()
		{
			if (!_points.Any())
			{
				// An empty sequence reports the score of a zero point instead of throwing.
				return FocusPoint.Create(0, 0.0).Score;
			}
			return _points.OrderBy(point => point.Score).Last().Score;
		}

		public FocusPoint PointClosestToFocus(int offset = 0)
		{
			if (!_points.Any())
			{
				return FocusPoint.Create(0, 0.0);
			}
			// Picks the point with the lowest Score; the offset argument is not used.
			return _points.OrderBy(point => point.Score).First();
		}

		//calculation determines the slope in the last _points added to the sequence list
		public bool IsSlope()
		{
			return IsSlopeLeftToRight() || IsSlopeRightToLeft();
		}

		public bool IsSlopeLeftToRight()
		{
			// True when that point is the newest one added.
			return PointClosestToFocus().Order >= _points.Count() - 1;
		}

		public bool IsSlopeRightToLeft()
		{
			// True when that point is one of the first two added.
			return PointClosestToFocus().Order <= 1;
		}

		public bool IsSequenceComplete()
		{
			// Complete once there is one more point than gaps, for example 11 points for 10 gaps.
			return Points().Count > Gaps;
		}
	}
}
