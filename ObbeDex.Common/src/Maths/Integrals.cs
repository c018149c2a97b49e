/*
 * Linear interpolation helpers that step along the segment between two points in equal small
 * increments until a target Y or X is reached, then return the point found.
 */
using System;
using System.Collections.Generic;

namespace ObbeDex.Common.Maths
{
    public class Integrals
    {
        /// <summary>
        /// Walks data in list order; the first point with Y at least integralY becomes the end, and
        /// the point before it the start. Throws on null, on fewer than two points, or when no
        /// point reaches integralY.
        /// </summary>
        public static CartesianPoint ApproximateX(List<CartesianPoint> data, double integralY, uint iterations = 100000)
        {
            if (data == null) throw new ArgumentNullException("data", "is mandatory");
            if (data.Count < 2) throw new Exception("Not enough data points");

            CartesianPoint start;
            CartesianPoint end;

            start = data[0];
            end = data[1];

            foreach (CartesianPoint p in data)
            {
                if (p.Y >= integralY)
                {
                    end = p;
                    return ApproximateX(start, end, integralY, iterations);
                }

                start = p;
            }

            throw new Exception("IntegralY does not fall into know data points.");
        }

        public static CartesianPoint ApproximateX(CartesianPoint start, CartesianPoint end, double integralY, uint iterations = 100000)
        {
            double stepx, stepy;
            double startx, starty;

            // Example: start (0,0), end (10,5) and 100000 iterations give steps 0.0001 and
            // 0.00005, so integralY 2 stops near (4,2); if Y never reaches the target, about the
            // end point is returned.
            stepx = (end.X - start.X) / Convert.ToDouble(iterations);
            stepy = (end.Y - start.Y) / Convert.ToDouble(iterations);

            startx = start.X;
            starty = start.Y;

            for (var x = 1; x <= iterations; x++)
            {
                startx += stepx;
                starty += stepy;

                if (starty >= integralY) break;
            }

            return new CartesianPoint(startx, starty);
        }
        /// <summary>
        /// Same stepping, but it stops once X reaches integralX.
        /// </summary>
        public static CartesianPoint ApproximateY(CartesianPoint start, CartesianPoint end, double integralX, uint iterations = 100000)
        {
            double stepx, stepy;
            double startx, starty;

            stepx = (end.X - start.X) / Convert.ToDouble(iterations);
            stepy = (end.Y - start.Y) / Convert.ToDouble(iterations);

            startx = start.X;
            starty = start.Y;


            for (var x = 1; x <= iterations; x++)
            {
                startx += stepx;
                starty += stepy;

                if (startx >= integralX) break;
            }

            return new CartesianPoint(startx, starty);
        }
    }
}
