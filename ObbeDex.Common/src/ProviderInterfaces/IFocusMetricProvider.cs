using System;
using System.Drawing;
using ObbeDex.Common.Maths;

namespace ObbeDex.Common.ProviderInterfaces
{
    /// <summary>
    /// Computes a focus metric, centroid and graph data from the image last given to SetImage.
    /// </summary>
    public interface IFocusMetricProvider : IDisposable
    {
        string Name { get; }

        void SetImage(Image image);

        double FocusMetric { get; }

        CartesianPoint CentroidPoint { get; }
        
        double[] GraphData2D { get; }
    }
}
