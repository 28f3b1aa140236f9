namespace NanoAppLib.Classification.Pyramids
{
    public interface IUpdateQueue
    {
        /// <summary>
        /// Writes the queued updates into the pyramid, in the order they came, and saves it.
        /// </summary>
        void Flush();
    }
}
