/*
 * Contract for porosity detection under a porosity threshold, either across a collection of
 * particles or for one fragment, and for saving the found fragment porosities under a data
 * directory.
 */
using System.Collections.Generic;
using Nano.Report.Types;
using Rendario.Applications.NanoMineral.BasicTypes.Models;

namespace Nano.BasicTypes.Classification
{
    public interface IPorosityService
    {
        /// <summary>
        /// Results come back per fragment, as a read-only collection, even though the input is
        /// whole particles.
        /// </summary>
        IReadOnlyCollection<ParticleFragmentPorosity> FindPorosityInParticles(ICollection<Particle> particles, PorosityThreshold porosityThreshold);

        ParticleFragmentPorosity FindPorosityInParticleFragment(ParticleFragment particleFragment, PorosityThreshold porosityThreshold);

        void SaveToDb(string dataDirectory, IEnumerable<ParticleFragmentPorosity> porosityFragments);
    }
}
