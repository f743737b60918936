namespace SYVEZA.LinearAlgebra
{
    /// <summary>
    /// An n by n matrix of doubles, zeros when made.
    /// </summary>
    public class Matrix
    {
        private double[,] m_arrValues;
        public int rows;
        public int cols;

        public Matrix(int iSize)
        {
            rows = cols = iSize;
            m_arrValues = new double[iSize, iSize];
        }

        public double this[int i, int j]
        {
            get { return m_arrValues[i, j]; }
            set { m_arrValues[i, j] = value; }
        }
    }

    /// <summary>
    /// An n by n matrix of ints, zeros when made.
    /// </summary>
    public class MatrixINT
    {
        private int[,] m_arrValues;
        public int rows;
        public int cols;

        public MatrixINT(int iSize)
        {
            rows = cols = iSize;
            m_arrValues = new int[iSize, iSize];
        }

        public int this[int i, int j]
        {
            get { return m_arrValues[i, j]; }
            set { m_arrValues[i, j] = value; }
        }
    }
}
