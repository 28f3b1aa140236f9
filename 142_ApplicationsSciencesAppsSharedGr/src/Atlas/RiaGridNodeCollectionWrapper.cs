namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    using Rendario.Applications.Common.Types;
    using Rendario.Imaging.RIA;

    /// <summary>
    /// Simple wrapper for the RIA.GridNodeCollection class.
    /// </summary>
    public class RiaGridNodeCollectionWrapper : IRiaGridNodeCollectionWrapper
    {
        /// <summary> The grid node collection. </summary>
        private readonly GridNodeCollection collection;

        /// <summary> Initializes a new instance of the <see cref="RiaGridNodeCollectionWrapper" /> class. </summary>
        /// <param name="gridNodeCollection"> The collection to wrap.</param>
        public RiaGridNodeCollectionWrapper(GridNodeCollection gridNodeCollection)
        {
            // This fails immediately on null, so Count and Item can use the collection without
            // checks.
            Guard.ArgumentNotNull(gridNodeCollection, nameof(gridNodeCollection), "Value cannot be null.");

            this.collection = gridNodeCollection;
        }

        /// <summary>
        /// Gets the number of node collections.
        /// </summary>
        public int Count
        {
            get
            {
                return this.collection.Count;
            }
        }

        /// <summary> Returns the RIA grid node at 'index'. </summary>
        public GridNode Item(int index)
        {
            // Indexing follows the wrapped collection's own convention.
            return this.collection.Item(index);
        }
    }
}
