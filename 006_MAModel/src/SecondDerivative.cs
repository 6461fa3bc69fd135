/*
 * Declares a callback returning a matrix from x, y and dy.
 */
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;

namespace MAModel
{
    internal interface SecondDerivative
    {
        Matrix<double> GetValue(double x, Matrix<double> y, Matrix<double> dy);
    }
}
