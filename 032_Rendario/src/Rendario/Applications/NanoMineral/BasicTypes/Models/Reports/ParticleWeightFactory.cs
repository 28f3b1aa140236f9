/*
 * Accumulates grain areas per particle and compositional range across calls, then turns them into
 * per-particle weight fractions. Size metrics of each particle are kept alongside for lookup. All
 * three methods lock the same dictionary, so adding from several threads is serialised with
 * reading. Weight fractions are shares of area; no density is applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nano.BasicTypes.Models.Particles;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Classification;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Reports
{
    /// <summary>
    /// Gathers the grains of each particle as they are written, to give the share of each
    /// compositional range in each particle.
    /// </summary>
    public class ParticleWeightFactory
    {
        /// <summary>
        /// Maps particle id to range id to summed square microns. It also serves as the lock for
        /// both dictionaries.
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<Guid, double>> _areaByParticleAndRange = new Dictionary<Guid, Dictionary<Guid, double>>();
        private readonly Dictionary<Guid, ParticleSizeMetrics> _sizeMetrics = new Dictionary<Guid, ParticleSizeMetrics>();

        public void AddGrainsWithProperties(IEnumerable<Grain> grains, IEnumerable<ParticleSizeMetrics> particleSizeMetrics)
        {
            lock (_areaByParticleAndRange)
            {
                // Grains of the same particle and range add up across calls; for example, 2.0 and
                // then 3.0 µm² give 5.0.
                foreach (var grain in grains)
                {
                    if (!_areaByParticleAndRange.TryGetValue(grain.ParticleId, out var areas))
                        _areaByParticleAndRange[grain.ParticleId] = areas = new Dictionary<Guid, double>();

                    areas.TryGetValue(grain.CompositionalRangeId, out var area);
                    // A grain without PropertyData adds 0 but still creates its range entry, so it
                    // yields a record with zero area.
                    areas[grain.CompositionalRangeId] = area + (grain.PropertyData?.AreaMicronsSquared ?? 0);
                }

                // Metrics from a later call for the same particle replace the earlier ones.
                foreach (var metrics in particleSizeMetrics)
                    _sizeMetrics[metrics.ParticleGuid] = metrics;
            }
        }

        /// <summary>
        /// One record per particle and range, its weight fraction being its share of the
        /// particle's grain area.
        /// </summary>
        public IReadOnlyList<ParticleMineralProperty> CreateParticleMineralProperties()
        {
            lock (_areaByParticleAndRange)
            {
                return _areaByParticleAndRange.SelectMany(particle =>
                {
                    // For example, areas of 3 and 1 give fractions 0.75 and 0.25. A particle whose
                    // areas total 0 gets fraction 0 for every range instead of dividing by zero.
                    var total = particle.Value.Values.Sum();
                    return particle.Value.Select(range => new ParticleMineralProperty
                    {
                        ParticleId = particle.Key,
                        CompositionalRangeId = range.Key,
                        AreaMicronsSquared = range.Value,
                        WeightFraction = total > 0 ? range.Value / total : 0
                    });
                }).ToList();
            }
        }

        public ParticleSizeMetrics GetSizeMetrics(Guid particleId)
        {
            lock (_areaByParticleAndRange)
            {
                // Returns null when no metrics were added for the particle.
                return _sizeMetrics.TryGetValue(particleId, out var metrics) ? metrics : null;
            }
        }
    }
}
