// Stands in for NGenerics.DataStructures.Mathematical.Matrix of the NGenerics library, which no
// registry serves: a dense matrix of doubles with the operations this repository calls.
using System;

namespace NGenerics.DataStructures.Mathematical
{
    public class Matrix
    {
        private readonly double[,] data;

        public Matrix(int rows, int columns)
        {
            if (rows < 1) throw new ArgumentOutOfRangeException(nameof(rows));
            if (columns < 1) throw new ArgumentOutOfRangeException(nameof(columns));
            data = new double[rows, columns];
        }

        public int Rows => data.GetLength(0);

        public int Columns => data.GetLength(1);

        public double this[int row, int column]
        {
            get => data[row, column];
            set => data[row, column] = value;
        }

        public static Matrix operator *(Matrix left, Matrix right) => left.Multiply(right);

        public static Matrix operator -(Matrix left, Matrix right) => Subtract(left, right);

        public Matrix Multiply(Matrix right)
        {
            if (right == null) throw new ArgumentNullException(nameof(right));
            if (Columns != right.Rows)
            {
                throw new ArgumentException("The left matrix's columns must equal the right matrix's rows.", nameof(right));
            }
            Matrix result = new Matrix(Rows, right.Columns);
            for (int i = 0; i < Rows; i++)
            {
                for (int j = 0; j < right.Columns; j++)
                {
                    double sum = 0;
                    for (int k = 0; k < Columns; k++)
                    {
                        sum += data[i, k] * right.data[k, j];
                    }
                    result.data[i, j] = sum;
                }
            }
            return result;
        }

        public Matrix Transpose()
        {
            Matrix result = new Matrix(Columns, Rows);
            for (int i = 0; i < Rows; i++)
            {
                for (int j = 0; j < Columns; j++)
                {
                    result.data[j, i] = data[i, j];
                }
            }
            return result;
        }

        /// <summary>
        /// True for a square matrix with a zero pivot in its LU decomposition.
        /// </summary>
        public bool IsSingular
        {
            get
            {
                CheckSquare();
                return Decompose(out _, out _) == null;
            }
        }

        public double Determinant()
        {
            CheckSquare();
            double[,] lu = Decompose(out _, out int sign);
            if (lu == null) return 0;
            double determinant = sign;
            for (int i = 0; i < Rows; i++)
            {
                determinant *= lu[i, i];
            }
            return determinant;
        }

        public Matrix Inverse()
        {
            CheckSquare();
            Matrix identity = new Matrix(Rows, Rows);
            for (int i = 0; i < Rows; i++)
            {
                identity.data[i, i] = 1;
            }
            return Solve(identity);
        }

        /// <summary>
        /// X such that this × X = <paramref name="rightHandSide"/>, by LU decomposition with partial
        /// pivoting; throws when the matrix is singular.
        /// </summary>
        public Matrix Solve(Matrix rightHandSide)
        {
            if (rightHandSide == null) throw new ArgumentNullException(nameof(rightHandSide));
            CheckSquare();
            if (rightHandSide.Rows != Rows)
            {
                throw new ArgumentException("The right-hand side must have as many rows as the matrix.", nameof(rightHandSide));
            }
            double[,] lu = Decompose(out int[] pivot, out _);
            if (lu == null)
            {
                throw new InvalidOperationException("Matrix is singular.");
            }
            int n = Rows;
            Matrix x = new Matrix(n, rightHandSide.Columns);
            for (int column = 0; column < rightHandSide.Columns; column++)
            {
                double[] y = new double[n];
                for (int i = 0; i < n; i++)
                {
                    double sum = rightHandSide.data[pivot[i], column];
                    for (int k = 0; k < i; k++) sum -= lu[i, k] * y[k];
                    y[i] = sum;
                }
                for (int i = n - 1; i >= 0; i--)
                {
                    double sum = y[i];
                    for (int k = i + 1; k < n; k++) sum -= lu[i, k] * x.data[k, column];
                    x.data[i, column] = sum / lu[i, i];
                }
            }
            return x;
        }

        /// <summary>
        /// Doolittle LU decomposition with row pivoting, or null when a pivot is zero.
        /// </summary>
        private double[,] Decompose(out int[] pivot, out int sign)
        {
            int n = Rows;
            double[,] lu = (double[,])data.Clone();
            pivot = new int[n];
            for (int i = 0; i < n; i++) pivot[i] = i;
            sign = 1;
            for (int k = 0; k < n; k++)
            {
                int best = k;
                for (int i = k + 1; i < n; i++)
                {
                    if (Math.Abs(lu[i, k]) > Math.Abs(lu[best, k])) best = i;
                }
                if (lu[best, k] == 0) return null;
                if (best != k)
                {
                    for (int j = 0; j < n; j++)
                    {
                        double swap = lu[k, j];
                        lu[k, j] = lu[best, j];
                        lu[best, j] = swap;
                    }
                    int swapIndex = pivot[k];
                    pivot[k] = pivot[best];
                    pivot[best] = swapIndex;
                    sign = -sign;
                }
                for (int i = k + 1; i < n; i++)
                {
                    lu[i, k] /= lu[k, k];
                    for (int j = k + 1; j < n; j++)
                    {
                        lu[i, j] -= lu[i, k] * lu[k, j];
                    }
                }
            }
            return lu;
        }

        private void CheckSquare()
        {
            if (Rows != Columns)
            {
                throw new InvalidOperationException("The matrix must be square.");
            }
        }

        private static Matrix Subtract(Matrix left, Matrix right)
        {
            if (left == null) throw new ArgumentNullException(nameof(left));
            if (right == null) throw new ArgumentNullException(nameof(right));
            if (left.Rows != right.Rows || left.Columns != right.Columns)
            {
                throw new ArgumentException("The matrices must have the same dimensions.", nameof(right));
            }
            Matrix result = new Matrix(left.Rows, left.Columns);
            for (int i = 0; i < left.Rows; i++)
            {
                for (int j = 0; j < left.Columns; j++)
                {
                    result.data[i, j] = left.data[i, j] - right.data[i, j];
                }
            }
            return result;
        }
    }
}
