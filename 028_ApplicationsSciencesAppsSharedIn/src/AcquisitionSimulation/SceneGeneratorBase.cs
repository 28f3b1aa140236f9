/*
 * Builds a simulated 3D scene of a sample on a grid, made of flat-shaded boxes and triangular
 * prisms grouped by grey shade. CreateScene asks the derived class for a list of grid levels, each
 * a cell length with a drawing action, and runs each action over a window of anchor points around
 * the current shift. The actions (GetSampleBorder, GetGridSquareElements or derived ones) call the
 * shape builders, which append triangles through CreateMesh into a per-shade dictionary held on
 * the instance. Once all levels are drawn, each dictionary entry becomes one child node, and the
 * dictionary is cleared so the next call starts empty. Randomness is repeatable: a hash of seed,
 * cell position and size indexes a fixed table of numbers generated with seed 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Windows;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.SciencesAppsShared.Types.Helpers;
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
    public abstract class SceneGeneratorBase : ISceneGenerator
    {
        /// <summary>
        /// Shade byte for the thin sample film drawn over each grid cell; it becomes part of the
        /// mesh dictionary key.
        /// </summary>
        protected const byte SampleShade = 210;
        /// <summary>
        /// Shade byte for the blocked cells and the thick triangular pieces; the same key as the
        /// grid bars, so they share one mesh.
        /// </summary>
        protected const byte ThickSampleShade = 0;
        private const double DefaultTolerance = 1e-12;
        private readonly ICurrentContextShiftVectorConverter _vectorConverter;
        private readonly RangeComparer _rangeComparer = new RangeComparer();

        protected static readonly float SampleRadius;
        protected static readonly float SampleOffset;
        protected static readonly float SampleThickness;
        protected static readonly float GridBarHeight;
        protected static readonly float GridBarThickness;
        protected static readonly float GridSquareSize;
        /// <summary>
        /// Lookup table read by RandomBool, RandomDouble and RandomInt; filled once so that equal
        /// hashes give equal values every run.
        /// </summary>
        private static readonly int[] _randomArray;
        /// <summary>
        /// Meshes gathered during one CreateScene call, one entry per four-shade key; CreateMesh
        /// fills it and CreateScene empties it in its finally block.
        /// </summary>
        private readonly IDictionary<(byte, byte, byte, byte), GeneratedObject> _generatedObjects = new Dictionary<(byte, byte, byte, byte), GeneratedObject>();

        static SceneGeneratorBase()
        {
            SampleRadius = (float) 0.75.FromMilli();
            SampleOffset = (float)0.0.FromNano();
            SampleThickness = (float) 200.0.FromNano();
            GridBarHeight = (float) 5.0.FromMicro();
            GridBarThickness = (float) 20.0.FromMicro();
            GridSquareSize = (float) 85.0.FromMicro();
            // A Random seeded with 0 makes the table identical every time the type loads, so
            // scenes are repeatable for a given sample seed.
            _randomArray = new int[2 * 1024 * 1024];
            var random = new Random(0);
            for (var i = 0; i < _randomArray.Length; i++)
            {
                _randomArray[i] = random.Next();
            }
        }

        protected SceneGeneratorBase(ICurrentContextShiftVectorConverter vectorConverter)
        {
            _vectorConverter = vectorConverter ?? throw new ArgumentNullException(nameof(vectorConverter));
        }

        /// <summary>
        /// Divisor that sets the smallest grid level drawn: cells shorter than the reference image
        /// size divided by this value stop the level loop.
        /// </summary>
        protected virtual int GridFineness => 32;

        /// <summary>
        /// Both readout and binning feed the reference image size and the image matrix; the Z of
        /// totalShift is ignored because only X and Y are copied into the 2D shift.
        /// </summary>
        public GroupNode CreateScene(int sampleSeed, System.Windows.Vector readout, System.Drawing.Point binning, Vector3 totalShift, Matrix renderTransform)
        {
            try
            {
                var group = new GroupNode();
                var vectorTotalShift = new System.Windows.Vector(totalShift.X, totalShift.Y);
                var referenceImageSize = AbsoluteSize(_vectorConverter.ConvertVector(BinningHelper.RevertBinning(readout, binning), CoordinateSystem.ImageSize, CoordinateSystem.ImageReference));
                var imageMatrix = GetImageSizePointMatrix(readout, binning);
                // Example: a reference size of 3.2 by 2.4 with fineness 32 gives a minimum of 0.1
                // by 0.075, so a level with cell length 0.08 fails on X and ends the loop.
                var minGridCellLength = referenceImageSize / GridFineness;
                foreach (var grid in GetGridDrawing())
                {
                    var cellLength = grid.Item1;
                    var gridDrawing = grid.Item2;
                    // This is a break, not a continue, so every level after the first too-small
                    // one is skipped as well; levels must be listed from coarsest to finest.
                    if (cellLength < minGridCellLength.X || cellLength < minGridCellLength.Y)
                        break;
                    var cellSize = new System.Windows.Vector(cellLength, cellLength);
                    var anchorPoints = GetReferenceAnchorPoints(referenceImageSize, cellSize, vectorTotalShift);
                    foreach (var anchorPoint in anchorPoints)
                    {
                        gridDrawing(sampleSeed, imageMatrix, anchorPoint, vectorTotalShift, cellSize);
                    }
                }
                // Each shade key gives exactly one node, however many shapes were drawn with that
                // shade.
                foreach (var generatedObject in _generatedObjects)
                {
                    group.AddChildNode(generatedObject.Value.GetGeneratedNode(renderTransform));
                }
                return group;
            }
            finally
            {
                // Clearing in finally means a failed drawing action still leaves no partial meshes
                // behind for the next scene.
                _generatedObjects.Clear();
            }
        }

        /// <summary>
        /// Each entry pairs a cell length with an action taking the sample seed, image matrix, cell
        /// anchor point, total shift and cell size, in the same order as GetSampleBorder and
        /// GetGridSquareElements.
        /// </summary>
        protected abstract IList<(double, Action<int, Matrix3x3, System.Windows.Vector, System.Windows.Vector, System.Windows.Vector>)> GetGridDrawing();

        /// <summary>
        /// Covers the shift plus or minus twice the image size on each axis, snapped down to cell
        /// multiples. Example: shift 0, size 1, cell 0.5 gives from -2 and to 2; PreviousStep moves
        /// -2 to -2.5 and keeps 2, so x and y each take ten values and 100 anchors result.
        /// </summary>
        protected virtual IEnumerable<System.Windows.Vector> GetReferenceAnchorPoints(System.Windows.Vector referenceImageSize, System.Windows.Vector gridCellSize, System.Windows.Vector referenceTotalShift)
        {
            var from = referenceTotalShift - 2 * referenceImageSize;
            var to = referenceTotalShift + 2 * referenceImageSize;
            var start = PreviousStep(from, gridCellSize);
            var end = PreviousStep(to, gridCellSize);
            var anchorPoints = new List<System.Windows.Vector>();
            // The tolerance lets an end value reached through repeated float additions still be
            // compared within DefaultTolerance rather than by exact equality.
            for (var x = start.X; _rangeComparer.Compare(x, end.X, DefaultTolerance) <= 0; x = x + gridCellSize.X)
            {
                for (var y = start.Y; _rangeComparer.Compare(y, end.Y, DefaultTolerance) <= 0; y = y + gridCellSize.Y)
                {
                    anchorPoints.Add(new System.Windows.Vector(x, y));
                }
            }
            return anchorPoints;
        }

        /// <summary>
        /// Snaps each coordinate onto the step grid at or below it. The int cast truncates toward
        /// zero, so negatives take one extra step down. Example with step 0.5: 1.2 gives 1.0, -1.2
        /// gives -2 * 0.5 - 0.5 = -1.5, and an exact -1.0 also gives -1.5.
        /// </summary>
        private static System.Windows.Vector PreviousStep(System.Windows.Vector point, System.Windows.Vector stepSize)
        {
            double PreviousDoubleStep(double doublePoint, double doubleStepSize)
            {
                return doublePoint < 0 ? (int)(doublePoint / doubleStepSize) * doubleStepSize - doubleStepSize : (int)(doublePoint / doubleStepSize) * doubleStepSize;
            }
            return new System.Windows.Vector(PreviousDoubleStep(point.X, stepSize.X), PreviousDoubleStep(point.Y, stepSize.Y));
        }

        /// <summary>
        /// The converted size can come back with negative components when the coordinate systems
        /// flip an axis; the size is used only as a magnitude.
        /// </summary>
        private static System.Windows.Vector AbsoluteSize(System.Windows.Vector size)
        {
            return new System.Windows.Vector(Math.Abs(size.X), Math.Abs(size.Y));
        }

        /// <summary>
        /// Draws the dark rim around a circular sample centred on the reference origin with radius
        /// SampleRadius. Cells whose centre lies inside the circle by more than half a diagonal, or
        /// beyond it by three half diagonals or more, produce nothing.
        /// </summary>
        protected void GetSampleBorder(int c, Matrix3x3 imageMatrix, System.Windows.Vector cellAnchorPoint, System.Windows.Vector totalShift, System.Windows.Vector cellSize)
        {
            var gridHalfDiag = cellSize.Length / 2d;
            var center = cellAnchorPoint + cellSize / 2;
            var v1 = cellAnchorPoint - totalShift;
            var v2 = cellAnchorPoint - totalShift + cellSize;
            // The distance is taken from the unshifted centre, so the circle stays fixed in
            // reference space while the drawn geometry below is offset by totalShift.
            if (center.Length >= SampleRadius + gridHalfDiag * 3)
                return;
            // The whole cell lies outside the circle: draw a block covering the cell,
            // GridBarHeight tall, with v1 as origin and the X, Y and Z edges as anchors.
            if (center.Length >= SampleRadius + gridHalfDiag)
            {
                var p0 = (Vector3) ToImageSize(new Vector3((float)v1.X, (float)v1.Y, 0), imageMatrix);
                var p2 = (Vector3) ToImageSize(new Vector3((float)v2.X, (float)v1.Y, 0), imageMatrix);
                var p1 = (Vector3) ToImageSize(new Vector3((float)v1.X, (float)v2.Y, 0), imageMatrix);
                var p3 = (Vector3) ToImageSize(new Vector3((float)v1.X, (float)v1.Y, GridBarHeight), imageMatrix);
                CreateCube(p0, p2, p1, p3, 0);
            }
            else if (center.Length >= SampleRadius - gridHalfDiag)
            {
                var sampleBorder = Scale(center, SampleRadius);
                var halfDiagonal = Scale(center, gridHalfDiag);
                var shiftedBorder = sampleBorder - totalShift;
                var cornerA = halfDiagonal.Rotate(-90.0.ToRadians()) + shiftedBorder;
                var cornerB = halfDiagonal.Rotate(+90.0.ToRadians()) + shiftedBorder;
                var cornerC = halfDiagonal + shiftedBorder;
                var p0 = (Vector3) ToImageSize(new Vector3((float)cornerA.X, (float)cornerA.Y, 0), imageMatrix);
                var p1 = (Vector3) ToImageSize(new Vector3((float)cornerB.X, (float)cornerB.Y, 0), imageMatrix);
                var p2 = (Vector3) ToImageSize(new Vector3((float)cornerC.X, (float)cornerC.Y, GridBarHeight), imageMatrix);
                CreateTriangularPrism(p0, p1, p2, 0);
            }
        }

        /// <summary>
        /// Draws one grid cell: a horizontal bar along its lower edge, a vertical bar along its
        /// left edge, a thin sample film over the whole cell, and sometimes either a fully blocked
        /// cell or a thick triangular piece in one corner of the open window.
        /// </summary>
        protected void GetGridSquareElements(int sampleSeed, Matrix3x3 imageMatrix, System.Windows.Vector cellAnchorPoint, System.Windows.Vector totalShift, System.Windows.Vector cellSize)
        {
            var hashSquareSquare = CreateHash(sampleSeed, cellAnchorPoint, cellSize);
            // The vertical hash uses only X and the horizontal hash only Y, so every cell in one
            // column gets the same vertical bar width and every cell in one row the same
            // horizontal bar width. The int 0 and the double coordinate take different CreateHash
            // branches, which keeps the two hashes apart even when X equals Y.
            var hashVerticalThickness = CreateHash(sampleSeed, 0, cellAnchorPoint.X, cellSize);
            var hashHorizontalThickness = CreateHash(sampleSeed, cellAnchorPoint.Y, 0, cellSize);
            var stickVectorX = cellAnchorPoint - totalShift;
            var stickVectorY = cellAnchorPoint - totalShift + cellSize;
            // The bar widths vary by up to 2 units of FromMicro on either side of
            // GridBarThickness.
            var horizontalThickness = RandomDouble(ref hashHorizontalThickness, GridBarThickness - 2.0.FromMicro(), GridBarThickness + 2.0.FromMicro());
            var verticalThickness = RandomDouble(ref hashVerticalThickness, GridBarThickness - 2.0.FromMicro(), GridBarThickness + 2.0.FromMicro());
            var p0 = (Vector3) ToImageSize(new Vector3((float)stickVectorX.X, (float)stickVectorX.Y, 0), imageMatrix);
            var p1 = (Vector3) ToImageSize(new Vector3((float)stickVectorX.X, (float)stickVectorX.Y, SampleThickness + GridBarHeight), imageMatrix);
            var p2 = (Vector3) ToImageSize(new Vector3((float)stickVectorX.X, (float)stickVectorX.Y, SampleThickness - SampleOffset), imageMatrix);
            var p3 = (Vector3) ToImageSize(new Vector3((float)stickVectorY.X, (float)stickVectorX.Y, 0), imageMatrix);
            var p4 = (Vector3) ToImageSize(new Vector3((float)stickVectorX.X, (float)(stickVectorX.Y + horizontalThickness), 0), imageMatrix);
            var p5 = (Vector3) ToImageSize(new Vector3((float)(stickVectorX.X + verticalThickness), (float)stickVectorX.Y, 0), imageMatrix);
            var p6 = (Vector3) ToImageSize(new Vector3((float)stickVectorX.X, (float)stickVectorY.Y, 0), imageMatrix);
            // The bars rise to SampleThickness plus GridBarHeight, while the film below stops at
            // SampleThickness minus SampleOffset.
            CreateCube(p0, p3, p4, p1, 0);
            CreateCube(p0, p5, p6, p1, 0);
            CreateCube(p0, p3, p6, p2, SampleShade);
            // A 2 percent chance blocks the whole cell with a full-height dark block and skips the
            // corner piece.
            if (RandomBool(ref hashSquareSquare, 0.02))
            {
                CreateCube(p0, p3, p6, p1, 0);
                return;
            }

            // The hash has moved on after the first draw, so this is a fresh value; only cells
            // that are not blocked reach it.
            if (RandomBool(ref hashSquareSquare, 0.1))
            {
                // Corners of the open window inside the two bars, listed in order around it, so
                // the indexes plus or minus one modulo 4 are neighbouring corners.
                var points = new []
                {
                    new System.Windows.Vector(stickVectorX.X + verticalThickness, stickVectorX.Y + horizontalThickness),
                    new System.Windows.Vector(stickVectorX.X + verticalThickness, stickVectorY.Y),
                    new System.Windows.Vector(stickVectorY.X                    , stickVectorY.Y),
                    new System.Windows.Vector(stickVectorY.X                    , stickVectorX.Y + horizontalThickness)
                };
                var startIndex = RandomInt(ref hashSquareSquare, 0, 4);
                var mix1 = RandomDouble(ref hashSquareSquare, 0, 1);
                var mix2 = RandomDouble(ref hashSquareSquare, 0, 1);
                var a0 = points[startIndex];
                // a1 lies on the edge toward the next corner and b1 on the edge toward the
                // previous one. A mix of 1 puts the point on a0 itself, and a mix near 0 puts it
                // on the neighbour.
                var a1 = (a0 * mix1 + points[(startIndex + 1) % 4] * (1 - mix1));
                var b1 = (a0 * mix2 + points[(startIndex + 3) % 4] * (1 - mix2));
                var i0 = (Vector3) ToImageSize(new Vector3((float)a0.X, (float)a0.Y, 0), imageMatrix);
                var i1 = (Vector3) ToImageSize(new Vector3((float)a1.X, (float)a1.Y, 0), imageMatrix);
                // Only i2 carries the height; the prism builder takes the lowest and highest Z of
                // its three points, so this sets the full height of the piece.
                var i2 = (Vector3) ToImageSize(new Vector3((float)b1.X, (float)b1.Y, SampleThickness + GridBarHeight), imageMatrix);
                CreateTriangularPrism(i0, i1, i2, ThickSampleShade);
            }
        }

        /// <summary>
        /// Makes the triangle visible from both sides by adding it twice, once in each winding,
        /// with opposite normals. Each call adds six positions.
        /// </summary>
        protected void CreateTriangle(Vector3 p0, Vector3 p1, Vector3 p2, byte shade)
        {
            var normal = PlaneNormal(p0, p1, p2);
            CreateMesh(shade, new[] { p0, p1, p2, p2, p1, p0 }, new[] { normal, normal, normal, -normal, -normal, -normal });
        }

        /// <summary>
        /// Builds a parallelepiped from a corner and the far ends of its three edges, so the edges
        /// need not be axis aligned. The remaining four corners come from sums of edge vectors, and
        /// each of the six faces is two triangles sharing the anchor1 to anchor2 diagonal.
        /// </summary>
        protected void CreateCube(Vector3 origin, Vector3 anchor1, Vector3 anchor2, Vector3 anchor3, byte shade)
        {
            void CreateFace(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p12)
            {
                CreateTriangle(p1, p2, p0, shade);
                CreateTriangle(p1, p2, p12, shade);
            }
            var index1 = Vector3.Subtract(anchor1, origin);
            var index2 = Vector3.Subtract(anchor2, origin);
            var anchor1A = Vector3.Add(anchor1, index2);
            var anchor3A = Vector3.Add(anchor3, index1);
            var anchor3B = Vector3.Add(anchor3, index2);
            var anchor3C = Vector3.Add(anchor3B, index1);
            CreateFace(origin, anchor1, anchor2, anchor1A);
            CreateFace(origin, anchor1, anchor3, anchor3A);
            CreateFace(origin, anchor2, anchor3, anchor3B);
            CreateFace(anchor1, anchor1A, anchor3A, anchor3C);
            CreateFace(anchor2, anchor1A, anchor3B, anchor3C);
            CreateFace(anchor3, anchor3A, anchor3B, anchor3C);
        }

        /// <summary>
        /// Flattens the three points to the lowest Z for the base and copies them to the highest Z
        /// for the top. It then adds two caps and three side quads of two triangles each, eight
        /// triangles in all, each made two-sided by CreateTriangle.
        /// </summary>
        protected void CreateTriangularPrism(Vector3 p0, Vector3 p1, Vector3 p2, byte shade)
        {
            var points = new[] { p0, p1, p2 };
            var minZ = points.Min(x => x.Z);
            var maxZ = points.Max(x => x.Z);
            p0 = new Vector3(p0.X, p0.Y, minZ);
            p1 = new Vector3(p1.X, p1.Y, minZ);
            p2 = new Vector3(p2.X, p2.Y, minZ);
            var p3 = new Vector3(p0.X, p0.Y, maxZ);
            var p4 = new Vector3(p1.X, p1.Y, maxZ);
            var p5 = new Vector3(p2.X, p2.Y, maxZ);
            CreateTriangle(p0, p2, p1, shade);
            CreateTriangle(p3, p5, p4, shade);
            CreateTriangle(p0, p2, p3, shade);
            CreateTriangle(p2, p5, p3, shade);
            CreateTriangle(p2, p4, p5, shade);
            CreateTriangle(p2, p1, p4, shade);
            CreateTriangle(p1, p0, p3, shade);
            CreateTriangle(p1, p3, p4, shade);
        }

        /// <summary>
        /// One shade for all four texels of the key, so single-shade shapes share a key with (s, s,
        /// s, s).
        /// </summary>
        protected void CreateMesh(byte shade, Vector3[] positions, Vector3[] normals = null, Vector2[] textureCoordinates = null, int[] indices = null)
        {
            CreateMesh((shade, shade, shade, shade), positions, normals, textureCoordinates, indices);
        }
        /// <summary>
        /// Appends the positions to the mesh for this shade key and stores the indices shifted by
        /// the mesh's earlier position count. Example: if the mesh already holds 12 positions, a
        /// six-position triangle pair gets indices 12 to 17.
        /// </summary>
        protected void CreateMesh((byte part1, byte part2, byte part3, byte part4) shades, Vector3[] positions, Vector3[] normals = null, Vector2[] textureCoordinates = null, int[] indices = null)
        {
            var generatedObject = GetGeneratedObject(shades);
            var positionStartIndex = generatedObject.Positions.Count;
            // Code after each IncreaseCapacity call reads Count as already grown by the requested
            // amount, then writes into the internal array from the old count.
            generatedObject.Positions.IncreaseCapacity(positions.Length);
            Array.Copy(positions, 0, generatedObject.Positions.GetInternalArray(), positionStartIndex, positions.Length);
            if (indices == null)
            {
                indices = new int[positions.Length];
                for (var i = 0; i < positions.Length; i++)
                {
                    indices[i] = i;
                }
            }
            var positionsIndexStartIndex = generatedObject.Indices.Count;
            generatedObject.Indices.IncreaseCapacity(indices.Length);
            var positionsIndexEndIndex = generatedObject.Indices.Count;
            for (var i = positionsIndexStartIndex; i < positionsIndexEndIndex; i++)
            {
                generatedObject.Indices[i] = positionStartIndex + indices[i - positionsIndexStartIndex];
            }
            // Without normals, one face normal is written for each index, three per triangle. This
            // lines up with positions only when indices map one to one onto positions, as the
            // default indices do.
            if (normals == null)
            {
                positionsIndexStartIndex = generatedObject.Normals.Count;
                generatedObject.Normals.IncreaseCapacity(indices.Length);
                var numberOfTriangles = indices.Length / 3;
                var currentIndex = positionsIndexStartIndex;
                for (var i = 0; i < numberOfTriangles; i++)
                {
                    var p0 = positions[indices[i * 3]];
                    var p1 = positions[indices[i * 3 + 1]];
                    var p2 = positions[indices[i * 3 + 2]];
                    var normal = PlaneNormal(p0, p1, p2);
                    generatedObject.Normals[currentIndex++] = normal;
                    generatedObject.Normals[currentIndex++] = normal;
                    generatedObject.Normals[currentIndex++] = normal;
                }
            }
            else
            {
                positionsIndexStartIndex = generatedObject.Normals.Count;
                generatedObject.Normals.IncreaseCapacity(normals.Length);
                Array.Copy(normals, 0, generatedObject.Normals.GetInternalArray(), positionsIndexStartIndex, normals.Length);
            }
            // Missing texture coordinates are filled with zero vectors, one per index.
            if (textureCoordinates == null)
            {
                positionsIndexStartIndex = generatedObject.TextureCoordinates.Count;
                generatedObject.TextureCoordinates.IncreaseCapacity(indices.Length);
                positionsIndexEndIndex = generatedObject.TextureCoordinates.Count;
                for (var i = positionsIndexStartIndex; i < positionsIndexEndIndex; i++)
                {
                    generatedObject.TextureCoordinates[i] = new Vector2();
                }
            }
            else
            {
                positionsIndexStartIndex = generatedObject.TextureCoordinates.Count;
                generatedObject.TextureCoordinates.IncreaseCapacity(textureCoordinates.Length);
                Array.Copy(textureCoordinates, 0, generatedObject.TextureCoordinates.GetInternalArray(), positionsIndexStartIndex, textureCoordinates.Length);
            }
        }

        /// <summary>
        /// Creates the material only the first time a shade key is seen; later shapes with the same
        /// key reuse the object and its material.
        /// </summary>
        private GeneratedObject GetGeneratedObject((byte shade1, byte shade2, byte shade3, byte shade4) shades)
        {
            if (!(_generatedObjects.TryGetValue(shades, out var generatedObject)))
            {
                generatedObject = new GeneratedObject
                {
                    Material = GetLinearGradientMaterial(shades.shade1, shades.shade2, shades.shade3, shades.shade4)
                };
                _generatedObjects[shades] = generatedObject;
            }
            return generatedObject;
        }

        protected static bool RandomBool(ref int hashCode, double trueProbability)
        {
            // The cast to uint keeps a negative hash a valid table index. The hash is then
            // replaced by a hash of itself, so repeated calls with the same variable read a chain
            // of different entries.
            var value = (uint)_randomArray[(uint)hashCode % _randomArray.Length];
            hashCode = (hashCode, 1).GetHashCode();
            // Maps the int to [0,1). Random.Next is non-negative and below int.MaxValue, so a
            // probability of 0.1 comes true about 10% of the time.
            var valueDouble = value / (double) int.MaxValue;
            return valueDouble <= trueProbability;
        }

        /// <summary>
        /// Example: min 2, max 4 and a table value of a quarter of int.MaxValue give 2.5.
        /// </summary>
        protected static double RandomDouble(ref int hashCode, double minValue, double maxValue)
        {
            var value = (uint)_randomArray[(uint)hashCode % _randomArray.Length];
            hashCode = (hashCode, 1).GetHashCode();
            var valueDouble = value / (double) int.MaxValue;
            return minValue + valueDouble * (maxValue - minValue);
        }

        /// <summary>
        /// Result lies from minValue up to but not including maxValue; example 0 to 4 with table
        /// value 10 gives 2. Equal bounds cause a modulo by zero.
        /// </summary>
        protected static int RandomInt(ref int hashCode, int minValue, int maxValue)
        {
            var value = (uint)_randomArray[(uint)hashCode % _randomArray.Length];
            hashCode = (hashCode, 1).GetHashCode();
            return minValue + (int) (value % (maxValue - minValue));
        }

        /// <summary>
        /// Cross product left unnormalized: its length is twice the triangle's area, its direction
        /// follows the p0, p1, p2 winding, and a degenerate triangle gives the zero vector.
        /// </summary>
        protected static Vector3 PlaneNormal(Vector3 p0, Vector3 p1, Vector3 p2)
        {
            var v1 = p1 - p0;
            var v2 = p2 - p0;
            return Vector3.Cross(v1, v2);
        }

        /// <summary>
        /// Bytes are divided by 255, so each shade reaches the colour function as a value from 0 to
        /// 1 and fills one texel of a 2 by 2 diffuse texture.
        /// </summary>
        protected static MaterialCore GetLinearGradientMaterial(byte shade1, byte shade2, byte shade3, byte shade4)
        {
            var color1 = GetColorFromShade(shade1 / (float) 255);
            var color2 = GetColorFromShade(shade2 / (float) 255);
            var color3 = GetColorFromShade(shade3 / (float) 255);
            var color4 = GetColorFromShade(shade4 / (float) 255);
            return new DiffuseMaterialCore()
            {
                EnableFlatShading = true,
                RenderDiffuseMap = true,
                DiffuseMap = new TextureModel(new[] { color1, color2, color3, color4 }, 2, 2)
            };
        }

        protected static Color4 GetColorFromShade( float shade)
        {
            if (shade >= 254)
            {
                return new Color4(shade, shade, shade, 0);
            }
            // Adds 0.75 to red and 0.5 to blue with full alpha. Example: shade 0 gives (0.75, 0,
            // 0.5, 1).
            return new Color4(shade + 0.75f, shade, shade + 0.5f, 1);
        }

        /// <summary>
        /// Rows of the matrix are the reference X and Y unit vectors converted to image-size
        /// coordinates, with binning applied and divided by the readout, and with their Y negated.
        /// The Z scale is the mean of the two row lengths. Example: rows (0.5, 0) and (0, 0.5) give
        /// Z scale 0.5, and the point (2, 4, 1) maps to (1, -2, 0.5).
        /// </summary>
        protected Matrix3x3 GetImageSizePointMatrix(System.Windows.Vector readout, System.Drawing.Point binning)
        {
            var widthReferenceVectorInSimulatorImageSize = _vectorConverter.ConvertVector(new System.Windows.Vector(1, 0), CoordinateSystem.ImageReference, CoordinateSystem.ImageSize);
            var heightReferenceVectorInSimulatorImageSize = _vectorConverter.ConvertVector(new System.Windows.Vector(0, 1), CoordinateSystem.ImageReference, CoordinateSystem.ImageSize);

            var widthReferenceVectorWithBinningApplied = widthReferenceVectorInSimulatorImageSize.ApplyBinning(binning) / readout.X;
            var heightReferenceVectorWithBinningApplied = heightReferenceVectorInSimulatorImageSize.ApplyBinning(binning) / readout.Y;
            var zscale = (widthReferenceVectorWithBinningApplied.Length + heightReferenceVectorWithBinningApplied.Length) / 2;
            return new Matrix3x3((float)widthReferenceVectorWithBinningApplied.X, (float)-widthReferenceVectorWithBinningApplied.Y, 0, (float)heightReferenceVectorWithBinningApplied.X, (float)-heightReferenceVectorWithBinningApplied.Y, 0, 0, 0,(float)zscale);
        }

        protected Vector3 ToImageSize(Vector3 vector, Matrix3x3 matrix)
        {
            return Vector3.Transform(vector, matrix);
        }

        /// <summary>
        /// Same mapping as the Vector3 overload with Z set to 0, keeping only X and Y of the
        /// result.
        /// </summary>
        protected System.Windows.Vector ToImageSize(System.Windows.Vector vector, Matrix3x3 matrix)
        {
            var point = Vector3.Transform(new Vector3((float)vector.X, (float)vector.Y, 0), matrix);
            return new System.Windows.Vector(point.X, point.Y);
        }

        protected System.Windows.Vector Abs(System.Windows.Vector vector)
        {
            return new System.Windows.Vector(Math.Abs(vector.X), Math.Abs(vector.Y));
        }

        /// <summary>
        /// Rescales the vector to the given length while keeping its direction; a zero-length
        /// vector gives NaN components.
        /// </summary>
        private static System.Windows.Vector Scale(System.Windows.Vector vector, double scale)
        {
            return vector / vector.Length * scale;
        }

        /// <summary>
        /// Combines the parts in order, so the same values in another order give a different hash.
        /// Doubles and the components of sizes, vectors and points are converted with ToNano and
        /// rounded to int before hashing. As a result, coordinates that differ only by float drift
        /// smaller than half a unit hash the same.
        /// </summary>
        protected static int CreateHash(params object[] parts)
        {
            var hashCode = 0;
            foreach (var part in parts)
            {
                switch (part)
                {
                    case SizeD size:
                        hashCode = (hashCode, (int)Math.Round(size.Width.ToNano()), (int)Math.Round(size.Height.ToNano())).GetHashCode();
                        break;
                    case System.Windows.Vector vector:
                        hashCode = (hashCode, (int)Math.Round(vector.X.ToNano()), (int)Math.Round(vector.Y.ToNano())).GetHashCode();
                        break;
                    case PointD point:
                        hashCode = (hashCode, (int)Math.Round(point.X.ToNano()), (int)Math.Round(point.Y.ToNano())).GetHashCode();
                        break;
                    case double doubleValue:
                        hashCode = (hashCode, (int)Math.Round(doubleValue.ToNano())).GetHashCode();
                        break;
                    default:
                        // Any other part, including the int seed and the literal 0, is hashed
                        // through its own GetHashCode.
                        hashCode = (hashCode, part).GetHashCode();
                        break;
                }
            }
            return hashCode;
        }
    }
}
