// Stand-in for the native XrayAnalysisEngine that the spectral engine wrapper drives through a
// pointer. It keeps element reference spectra (templates) and fits a spectrum as a non-negative sum
// of them; it does no peak deconvolution, escape or background modelling and no ZAF correction.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using MathNet.Numerics.LinearAlgebra;

namespace Rendario.iDiscover.XraySpectrumAnalysis
{
    public unsafe struct XrayAnalysisEngine
    {
        public double TemplateBeamVoltageEv;
        public double MnFwhmKv;
        private IntPtr _templates;

        public static XrayAnalysisEngine* Create()
        {
            var engine = (XrayAnalysisEngine*)Marshal.AllocHGlobal(sizeof(XrayAnalysisEngine));
            *engine = default(XrayAnalysisEngine);
            engine->_templates = GCHandle.ToIntPtr(GCHandle.Alloc(new SortedDictionary<int, double[]>()));
            return engine;
        }

        public static XrayAnalysisEngine* Copy(XrayAnalysisEngine* source)
        {
            var engine = Create();
            engine->TemplateBeamVoltageEv = source->TemplateBeamVoltageEv;
            engine->MnFwhmKv = source->MnFwhmKv;
            engine->SetTemplates(source->Templates, source->TemplateBeamVoltageEv);
            return engine;
        }

        public static void Destroy(XrayAnalysisEngine* engine)
        {
            GCHandle.FromIntPtr(engine->_templates).Free();
            Marshal.FreeHGlobal((IntPtr)engine);
        }

        private SortedDictionary<int, double[]> TemplateTable => (SortedDictionary<int, double[]>)GCHandle.FromIntPtr(_templates).Target;

        /// <summary>
        /// Element templates by atomic number, all on one channel grid.
        /// </summary>
        public IReadOnlyDictionary<int, double[]> Templates => TemplateTable;

        public void SetTemplates(IEnumerable<KeyValuePair<int, double[]>> templates, double beamVoltageEv)
        {
            var table = TemplateTable;
            table.Clear();
            foreach (var kvp in templates)
                table[kvp.Key] = kvp.Value.ToArray();
            TemplateBeamVoltageEv = beamVoltageEv;
        }

        /// <summary>
        /// The non-negative weights of the chosen templates whose sum best matches the spectrum in
        /// the least-squares sense; channels below firstChannel are left out of the fit.
        /// </summary>
        public IReadOnlyDictionary<int, double> Fit(double[] spectrum, IEnumerable<int> elements, int firstChannel)
        {
            var table = TemplateTable;
            var active = elements.Where(table.ContainsKey).ToList();
            var weights = new Dictionary<int, double>();
            while (active.Count > 0)
            {
                var rows = spectrum.Length - firstChannel;
                var a = Matrix<double>.Build.Dense(rows, active.Count, (r, c) => table[active[c]][r + firstChannel]);
                var b = Vector<double>.Build.Dense(rows, r => spectrum[r + firstChannel]);
                var x = a.Svd().Solve(b);

                var negative = Enumerable.Range(0, active.Count).Where(i => x[i] < 0).ToList();
                if (negative.Count == 0)
                {
                    for (var i = 0; i < active.Count; i++)
                        weights[active[i]] = x[i];
                    break;
                }

                var worst = negative.OrderBy(i => x[i]).First();
                weights[active[worst]] = 0;
                active.RemoveAt(worst);
            }

            return weights;
        }

        /// <summary>
        /// The sum of the templates scaled by the given weights.
        /// </summary>
        public double[] Synthesize(IDictionary<int, double> weights)
        {
            var length = TemplateTable.Values.Select(t => t.Length).DefaultIfEmpty(0).First();
            var result = new double[length];
            foreach (var kvp in weights)
            {
                if (!TemplateTable.TryGetValue(kvp.Key, out var template))
                    continue;
                for (var i = 0; i < length; i++)
                    result[i] += template[i] * kvp.Value;
            }

            return result;
        }
    }
}
