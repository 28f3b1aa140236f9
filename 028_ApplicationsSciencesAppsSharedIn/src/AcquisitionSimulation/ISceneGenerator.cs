/*
 * Declares one call that builds a scene-graph group from a sample seed, a readout vector, binning,
 * a 3D shift and a render matrix.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Windows;
using Rendario;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Types;
using Rendario.Drawing;
using HelixToolkit.SharpDX.Core;
using HelixToolkit.SharpDX.Core.Model;
using HelixToolkit.SharpDX.Core.Model.Scene;
using SharpDX;
using Vector2 = SharpDX.Vector2;
using Vector3 = SharpDX.Vector3;
using Vector4 = SharpDX.Vector4;

namespace Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation
{
    /// <summary>The contract of <see cref="SceneGeneratorBase"/>, as its callers use it.</summary>
    public interface ISceneGenerator
    {
        /// <summary>
        /// The readout and binning types are written out in full because the usings bring in more
        /// than one Vector and Point type.
        /// </summary>
        GroupNode CreateScene(int sampleSeed, System.Windows.Vector readout, System.Drawing.Point binning, Vector3 totalShift, Matrix renderTransform);
    }
}
