// Stands in for the simplex engine of Microsoft Solver Foundation (Microsoft.SolverFoundation.Common
// holds its numeric core), which no registry serves: a dense two-phase simplex over nonnegative
// columns, used by SolverContext.Solve.
using System;
using System.Collections.Generic;
using Microsoft.SolverFoundation.Services;

namespace Microsoft.SolverFoundation.Common
{
    /// <summary>
    /// Solver Foundation's own SimplexSolver lives in Microsoft.SolverFoundation.Solvers and is
    /// built up as an object by adding variables and rows, whereas this one is a single static call
    /// over dense arrays.
    /// </summary>
    public static class SimplexSolver
    {
        private const double Eps = 1e-9;

        /// <summary>Minimises cost·x subject to rows[i]·x (relation[i]: -1 ≤, 0 =, 1 ≥) rhs[i],
        /// x ≥ 0.</summary>
        public static SolverQuality Minimize(List<double[]> rows, List<double> rhs, List<int> relations, double[] cost, out double[] solution)
        {
            int m = rows.Count, n = cost.Length;
            solution = null;
            // Columns: n structural, one slack/surplus per inequality, one artificial per row
            // that has no slack to start the basis with.
            int slackCount = 0, artificialCount = 0;
            int[] rel = new int[m];
            double[] b = new double[m];
            double[][] a = new double[m][];
            for (int i = 0; i < m; i++)
            {
                a[i] = (double[])rows[i].Clone();
                b[i] = rhs[i];
                rel[i] = relations[i];
                if (b[i] < 0)
                {
                    for (int j = 0; j < n; j++) a[i][j] = -a[i][j];
                    b[i] = -b[i];
                    rel[i] = -rel[i];
                }
                if (rel[i] != 0) slackCount++;
                if (rel[i] >= 0) artificialCount++;
            }
            int total = n + slackCount + artificialCount;
            double[,] t = new double[m + 1, total + 1];
            int[] basis = new int[m];
            int s = n, art = n + slackCount;
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) t[i, j] = a[i][j];
                t[i, total] = b[i];
                if (rel[i] == -1) { t[i, s] = 1; basis[i] = s++; }
                else
                {
                    if (rel[i] == 1) t[i, s++] = -1;
                    t[i, art] = 1;
                    basis[i] = art++;
                }
            }

            // Phase 1: minimise the sum of artificials.
            if (artificialCount > 0)
            {
                for (int j = 0; j <= total; j++) t[m, j] = 0;
                for (int i = 0; i < m; i++)
                    if (basis[i] >= n + slackCount)
                        for (int j = 0; j <= total; j++) t[m, j] -= t[i, j];
                for (int j = n + slackCount; j < total; j++) t[m, j] += 1;
                for (int i = 0; i < m; i++) if (basis[i] >= n + slackCount) t[m, basis[i]] = 0;
                if (!Run(t, basis, m, total, total)) return SolverQuality.Unknown;
                if (-t[m, total] > 1e-7 * Math.Max(1, Scale(b))) return SolverQuality.Infeasible;
                // Drive artificials still basic at zero out of the basis where a column allows it.
                for (int i = 0; i < m; i++)
                    if (basis[i] >= n + slackCount)
                        for (int j = 0; j < n + slackCount; j++)
                            if (Math.Abs(t[i, j]) > Eps) { Pivot(t, basis, m, total, i, j); break; }
            }

            // Phase 2: the real cost, artificial columns barred from entering.
            for (int j = 0; j <= total; j++) t[m, j] = j < n ? cost[j] : 0;
            for (int i = 0; i < m; i++)
            {
                double c = t[m, basis[i]];
                if (c != 0) for (int j = 0; j <= total; j++) t[m, j] -= c * t[i, j];
            }
            if (!Run(t, basis, m, total, n + slackCount)) return SolverQuality.Unbounded;

            solution = new double[n];
            for (int i = 0; i < m; i++) if (basis[i] < n) solution[basis[i]] = t[i, total];
            return SolverQuality.Optimal;
        }

        private static double Scale(double[] b)
        {
            double s = 0;
            foreach (double v in b) s = Math.Max(s, Math.Abs(v));
            return s;
        }

        // Dantzig's rule, switching to Bland's rule when many pivots pass without progress.
        private static bool Run(double[,] t, int[] basis, int m, int total, int enterLimit)
        {
            int stall = 0, maxIterations = 50 * (m + total) + 1000;
            double last = double.MaxValue;
            for (int iter = 0; iter < maxIterations; iter++)
            {
                bool bland = stall > 50;
                int enter = -1; double best = -Eps;
                for (int j = 0; j < enterLimit; j++)
                    if (t[m, j] < best) { enter = j; best = t[m, j]; if (bland) break; }
                if (enter < 0) return true;
                int leave = -1; double ratio = double.MaxValue;
                for (int i = 0; i < m; i++)
                    if (t[i, enter] > Eps)
                    {
                        double r = t[i, total] / t[i, enter];
                        if (r < ratio - Eps || (Math.Abs(r - ratio) <= Eps && leave >= 0 && basis[i] < basis[leave])) { ratio = r; leave = i; }
                    }
                if (leave < 0) return false;
                Pivot(t, basis, m, total, leave, enter);
                double value = -t[m, total];
                stall = value < last - Eps ? 0 : stall + 1;
                last = Math.Min(last, value);
            }
            return true;
        }

        private static void Pivot(double[,] t, int[] basis, int m, int total, int row, int col)
        {
            double p = t[row, col];
            for (int j = 0; j <= total; j++) t[row, j] /= p;
            for (int i = 0; i <= m; i++)
            {
                if (i == row) continue;
                double f = t[i, col];
                if (f == 0) continue;
                for (int j = 0; j <= total; j++) t[i, j] -= f * t[row, j];
            }
            basis[row] = col;
        }
    }
}
