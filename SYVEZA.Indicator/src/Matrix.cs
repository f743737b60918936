/*
 * A square matrix of any element type stored in a two-dimensional array; Matrix and MatrixINT fix
 * the element type to double and int.
 */
namespace SYVEZA.LinearAlgebra
{
    /// <summary>
    /// An n by n matrix, zeros when made.
    /// </summary>
    public class Matrix<T>
    {
        private T[,] m_arrValues;
        /// <summary>
        /// Both are set to the size in the constructor, and changing them later does not resize the
        /// array.
        /// </summary>
        public int rows;
        public int cols;

        public Matrix(int iSize)
        {
            rows = cols = iSize;
            m_arrValues = new T[iSize, iSize];
        }

        public T this[int i, int j]
        {
            get { return m_arrValues[i, j]; }
            set { m_arrValues[i, j] = value; }
        }
    }

    public class Matrix : Matrix<double>
    {
        public Matrix(int iSize) : base(iSize)
        {
        }
    }

    public class MatrixINT : Matrix<int>
    {
        public MatrixINT(int iSize) : base(iSize)
        {
        }
    }
}
