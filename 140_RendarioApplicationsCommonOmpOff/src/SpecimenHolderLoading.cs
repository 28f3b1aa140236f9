/*
 * Offline holder loading that always reports a cryo holder as the selected one.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class SpecimenHolderLoading : OmpBaseOffline, ISpecimenHolderLoading
    {
        /// <summary>
        /// Builds a new SpecimenHolder on every read, so two reads never return the same instance.
        /// </summary>
        public ISpecimenHolder SelectedSpecimenHolder => new Interface.SpecimenHolder(Holder.Cryo);

        ISpecimenHolderSafety ISpecimenHolderLoading.SpecimenHolderSafety => throw new NotImplementedException();

#pragma warning disable 67
        public event EventHandler<EventArgs<ISpecimenHolder>> SelectedHolderChanged = delegate { };
#pragma warning restore 67
    }
}
