namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A gun lens setting of a field emission source: the main index and the fine step within it.
    /// </summary>
    public struct GunLens
    {
        public GunLens(int mainIndex, int fineIndex)
        {
            MainIndex = mainIndex;
            FineIndex = fineIndex;
        }

        public int MainIndex { get; set; }

        public int FineIndex { get; set; }
    }
}
