namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Dummy Gas Needle Position provider that returns no positions.
    /// </summary>
    public class GasNeedlePositionDummy : IGasNeedlePosition
    {
        #region IGasNeedlePosition Members

        /// <summary>
        /// Gas Needle Position is available
        /// </summary>
        public bool IsAvailable
        {
            // Reports available even though no positions are ever returned. Callers must handle an
            // empty result.
            get { return true; }
        }

        /// <summary>
        /// Get GNP
        /// </summary>
        /// <param name="applicationFileName">Name of application file</param>
        /// <returns>Gas Needle Position</returns>
        public string[] GetGasNeedlePositions(string applicationFileName)
        {
            // Never null; always a new zero-length array, whatever file name is passed.
            return new string[0];
        }
        #endregion

    }
}
