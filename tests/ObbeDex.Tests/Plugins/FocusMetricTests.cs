/*
 * Builds synthetic Gaussian star images at two widths, measures each with a focus metric resolved
 * by name from the StructureMap container, and checks that the sharper star scores lower and that
 * both scores stay within set bounds. Register.Execute has to run before Measure, because the
 * named instances are looked up there.
 */
using System;
using System.Drawing;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Common.ProviderInterfaces;
using StructureMap;
using Xunit;

namespace ObbeDex.Tests.Plugins
{
	public class FocusMetricTests
	{
		private static Bitmap Star(double sigma)
		{
			var bitmap = new Bitmap(64, 64);
			for (var y = 0; y < 64; y++)
				for (var x = 0; x < 64; x++)
				{
					// The centre 31.5 puts the peak between the four middle pixels. For sigma 1.5,
					// those pixels lie 0.5 squared away, so they get round(250 * exp(-0.5 / 4.5))
					// = 224, and pixels far out round to 0.
					var level = (int)Math.Round(250 * Math.Exp(-((x - 31.5) * (x - 31.5) + (y - 31.5) * (y - 31.5)) / (2 * sigma * sigma)));
					bitmap.SetPixel(x, y, Color.FromArgb(level, level, level));
				}
			return bitmap;
		}

		private static double Measure(string name, Bitmap star)
		{
			// The instance name is the prefix plus the theory's name. Each metric is disposed
			// right after its one reading.
			using (var metric = ObjectFactory.GetNamedInstance<IFocusMetricProvider>("ObbeDex.IFocusMetric." + name))
			{
				metric.SetImage(star);
				return metric.FocusMetric;
			}
		}

		[Theory]
		[InlineData("FWHM")]
		[InlineData("HFD")]
		public void MetricIsSmallerForASharpStarThanForABlurredOne(string name)
		{
			Register.Execute();
			using (var sharp = Star(1.5))
			using (var blurred = Star(4))
			{
				var sharpValue = Measure(name, sharp);
				var blurredValue = Measure(name, blurred);

				Assert.InRange(sharpValue, 1, 10);
				Assert.True(sharpValue < blurredValue, sharpValue + " < " + blurredValue);
				Assert.True(blurredValue < 64, blurredValue + " < 64");
			}
		}
	}
}
