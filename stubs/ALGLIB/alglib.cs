// Stands in for ALGLIB (alglib.samplemoments, alglib.covm, alglib.rmatrixevd): the sample
// moments as ALGLIB defines them (unbiased variance, skewness, excess kurtosis), the covariance
// matrix of the columns, and the eigen decomposition of a symmetric matrix (Jacobi rotations);
// a matrix that is not symmetric is refused.
using System;

public partial class alglib
{
    public static void samplemoments(double[] x, out double mean, out double variance, out double skewness, out double kurtosis)
    {
        samplemoments(x, x.Length, out mean, out variance, out skewness, out kurtosis);
    }

    public static void samplemoments(double[] x, int n, out double mean, out double variance, out double skewness, out double kurtosis)
    {
        mean = 0;
        variance = 0;
        skewness = 0;
        kurtosis = 0;
        if (n <= 0)
        {
            return;
        }
        for (int i = 0; i < n; i++)
        {
            mean += x[i];
        }
        mean /= n;
        if (n != 1)
        {
            double v1 = 0, v2 = 0;
            for (int i = 0; i < n; i++)
            {
                v1 += (x[i] - mean) * (x[i] - mean);
                v2 += x[i] - mean;
            }
            // corrected two-pass formula, as ALGLIB uses
            variance = (v1 - v2 * v2 / n) / (n - 1);
            if (variance < 0)
            {
                variance = 0;
            }
        }
        double stddev = Math.Sqrt(variance);
        if (stddev != 0)
        {
            for (int i = 0; i < n; i++)
            {
                double v = (x[i] - mean) / stddev;
                double v2 = v * v;
                skewness += v2 * v;
                kurtosis += v2 * v2;
            }
            skewness /= n;
            kurtosis = kurtosis / n - 3;
        }
    }

    /// <summary>Covariance matrix (divided by N-1) of the columns of x, whose rows are the samples.</summary>
    public static void covm(double[,] x, out double[,] c)
    {
        int n = x.GetLength(0), m = x.GetLength(1);
        double[] mean = new double[m];
        for (int j = 0; j < m; j++)
        {
            for (int i = 0; i < n; i++) mean[j] += x[i, j];
            mean[j] /= Math.Max(n, 1);
        }
        c = new double[m, m];
        for (int a = 0; a < m; a++)
        {
            for (int b = a; b < m; b++)
            {
                double sum = 0;
                for (int i = 0; i < n; i++) sum += (x[i, a] - mean[a]) * (x[i, b] - mean[b]);
                c[a, b] = c[b, a] = n > 1 ? sum / (n - 1) : 0;
            }
        }
    }

    /// <summary>
    /// Eigenvalues (wr, with wi all zero) and eigenvectors (the columns of vr; vl the same, as the
    /// matrix is symmetric) of the n×n matrix a. vneeded: 0 none, 1 right, 2 left, 3 both.
    /// </summary>
    public static bool rmatrixevd(double[,] a, int n, int vneeded, out double[] wr, out double[] wi, out double[,] vl, out double[,] vr)
    {
        for (int i = 0; i < n; i++)
            for (int j = i + 1; j < n; j++)
                if (Math.Abs(a[i, j] - a[j, i]) > 1e-9 * (Math.Abs(a[i, j]) + Math.Abs(a[j, i]) + 1))
                    throw new NotSupportedException("This ALGLIB stand-in decomposes symmetric matrices only.");
        double[,] s = new double[n, n];
        double[,] v = new double[n, n];
        for (int i = 0; i < n; i++)
        {
            for (int j = 0; j < n; j++) s[i, j] = a[i, j];
            v[i, i] = 1;
        }
        for (int sweep = 0; sweep < 100; sweep++)
        {
            double off = 0;
            for (int p = 0; p < n; p++)
                for (int q = p + 1; q < n; q++) off += s[p, q] * s[p, q];
            if (off < 1e-30) break;
            for (int p = 0; p < n; p++)
            {
                for (int q = p + 1; q < n; q++)
                {
                    if (Math.Abs(s[p, q]) < 1e-300) continue;
                    double theta = (s[q, q] - s[p, p]) / (2 * s[p, q]);
                    double t = Math.Sign(theta == 0 ? 1 : theta) / (Math.Abs(theta) + Math.Sqrt(theta * theta + 1));
                    double cos = 1 / Math.Sqrt(t * t + 1), sin = t * cos;
                    for (int k = 0; k < n; k++)
                    {
                        double skp = s[k, p], skq = s[k, q];
                        s[k, p] = cos * skp - sin * skq;
                        s[k, q] = sin * skp + cos * skq;
                    }
                    for (int k = 0; k < n; k++)
                    {
                        double spk = s[p, k], sqk = s[q, k];
                        s[p, k] = cos * spk - sin * sqk;
                        s[q, k] = sin * spk + cos * sqk;
                    }
                    for (int k = 0; k < n; k++)
                    {
                        double vkp = v[k, p], vkq = v[k, q];
                        v[k, p] = cos * vkp - sin * vkq;
                        v[k, q] = sin * vkp + cos * vkq;
                    }
                }
            }
        }
        wr = new double[n];
        wi = new double[n];
        for (int i = 0; i < n; i++) wr[i] = s[i, i];
        vr = (vneeded == 1 || vneeded == 3) ? v : new double[0, 0];
        vl = (vneeded == 2 || vneeded == 3) ? (double[,])v.Clone() : new double[0, 0];
        return true;
    }
}
