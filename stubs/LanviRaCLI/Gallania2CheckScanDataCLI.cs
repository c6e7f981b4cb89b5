// Stand-in for LanviRaCLI.Gallania2CheckScanDataCLI, the native check of a scanned chart line.
// The chart's own check can't be had: this one checks what its callers show, that the row lies in
// the chart, that there is one L*a*b* triple for each of the 24 patches, and L* within 0 to 100.
namespace LanviRaCLI
{
    public class Gallania2CheckScanDataCLI
    {
        private const int Patches = 24;

        /// <summary>Rows of charts 1, 2 and 3.</summary>
        private static readonly int[] ChartRows = { 12, 7, 12 };

        private readonly int rows;

        public Gallania2CheckScanDataCLI(int chartNo)
        {
            rows = ChartRows[chartNo - 1];
        }

        public bool IsScanDataValid(int row, float[,] lab)
        {
            if (row < 0 || row >= rows || lab.GetLength(0) != Patches || lab.GetLength(1) != 3)
            {
                return false;
            }
            for (int patch = 0; patch < Patches; patch++)
            {
                if (lab[patch, 0] < 0 || lab[patch, 0] > 100)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
