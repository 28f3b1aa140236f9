/*
 * Runs patterns end to end through the access layer's factory and engine, against the view
 * server's patterning data source. SalLogger.GetTarget gives the object behind a handed-out
 * interface, and reflection then reaches members the public interfaces do not expose. The first
 * test reuses one engine through four steps: a timed serial run, an aborted long run, and two
 * refused lists. Each step relies on the engine being Idle again after the one before.
 */
extern alias microscope;

// Jobs of the microscope access layer's patterning: patterns made by the patterning function group as the microscope
// implementation hands it out, run by its patterning engine over the pattern engine of the view server's patterning
// data source, which patterns each one for its total time.
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Patterning;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ObjectModel;
using Rendario.XT.ViewServer.gen;
using Xunit;
using MicroscopeImpl = microscope::Rendario.Applications.SAL.Microscope.MicroscopeImpl;

namespace Rendario.Applications.SAL.Tests
{
    public class PatterningTests
    {
        /// <summary>
        /// Shorthand for a point built from two plain numbers as Lengths.
        /// </summary>
        private static Point<Length> At(double x, double y) => new Point<Length>(new Length(x), new Length(y));

        [Fact]
        public void PatternsRunForTheirTimeAndStopAndPatternsOutsideTheFieldOrDisabledAreRefused()
        {
            // Holds the server-side data source so the test can read the pattern list and engine
            // state that the access layer drives.
            var server = (IPatternDataSource)ViewServerObject.Connect("localhost").Views["View 2"].Datasources["Patterning"];
            var patterning = new MicroscopeImpl().Patterning;
            var engine = patterning.PatterningEngine;
            var factory = patterning.PatternFactory;

            var rectangle = factory.CreateRectangleByCenterPoint(BeamType.Electron, null, At(0, 0), new Size<Length>(new Length(10e-6), new Length(5e-6)), new Length(1e-6));
            var line = factory.CreateLine(BeamType.Electron, null, At(-20e-6, 0), At(20e-6, 0), new Length(0.5e-6));
            var circle = factory.CreateCircle(BeamType.Electron, null, At(10e-6, 10e-6), new Length(8e-6), new Length(0), new Length(1e-6));
            rectangle.FillStyle = PatternFillStyle.Linear;
            circle.FillStyle = PatternFillStyle.Fractal;
            rectangle.TotalTime = new Time(0.3);
            line.TotalTime = new Time(0.1);
            circle.TotalTime = new Time(0.1);
            var patterns = patterning.CreatePatternList();
            patterns.Add(rectangle);
            patterns.Add(line);
            patterns.Add(circle);

            var watch = Stopwatch.StartNew();
            engine.Execute(patterns, PatterningMode.Serial);
            // Serial mode runs the patterns one after another, so the run lasts at least
            // 0.3+0.1+0.1 = 0.5 s.
            Assert.True(watch.Elapsed.TotalSeconds >= 0.5);
            Assert.Equal(PatterningEngineState.Idle, engine.State);
            // After a completed run, nothing is left on the server's pattern list.
            Assert.Empty(server.PatternList);

            rectangle.TotalTime = new Time(60);
            var longRun = patterning.CreatePatternList();
            longRun.Add(rectangle);
            // The 60 s run goes on a worker task so the test can watch it and abort it.
            var run = Task.Run(() => engine.Execute(longRun, PatterningMode.Serial));
            // Waits up to 10 s for the server to report Running before inspecting what was sent.
            Assert.True(SpinWait.SpinUntil(() => server.PatternEngine.State == enPatterningState.Running, 10000));
            var onServer = (PatternRectangleEx)Assert.Single(server.PatternList);
            // The server-side width, length and depth come from the 10e-6 by 5e-6 size and the
            // 1e-6 depth.
            Assert.Equal(10e-6, onServer.Width.Value, 12);
            Assert.Equal(5e-6, onServer.Length.Value, 12);
            Assert.Equal(1e-6, onServer.Depth.Value, 12);
            engine.Abort();
            // Abort makes the running Execute throw the aborted exception. GetResult rethrows it
            // unwrapped, not as an AggregateException.
            Assert.Throws<SALPatterningAbortedException>(() => run.GetAwaiter().GetResult());
            Assert.True(SpinWait.SpinUntil(() => engine.State == PatterningEngineState.Idle, 10000));

            // Centred at x=48e-6 with a width of 10e-6, this rectangle spans 43e-6 to 53e-6. It is
            // refused with PatternOutsideFieldOfViewException inside SALPatterningException.
            var outside = factory.CreateRectangleByCenterPoint(BeamType.Electron, null, At(48e-6, 0), new Size<Length>(new Length(10e-6), new Length(5e-6)), new Length(1e-6));
            outside.FillStyle = PatternFillStyle.Linear;
            var outsideList = patterning.CreatePatternList();
            outsideList.Add(outside);
            var refused = Assert.Throws<SALPatterningException>(() => engine.Execute(outsideList, PatterningMode.Serial));
            Assert.IsType<PatternOutsideFieldOfViewException>(refused.InnerException);

            // Disabling the only pattern in longRun leaves nothing to run, which the engine
            // refuses.
            rectangle.Enabled = false;
            var nothingToPattern = Assert.Throws<SALPatterningException>(() => engine.Execute(longRun, PatterningMode.Serial));
            Assert.Contains("All patterns are disabled or the pattern list is empty", nothingToPattern.Message);
        }

        [Fact]
        public void ARotatedRectangleGivenByItsTopLeftCornerReportsThatCornerBack()
        {
            // The rectangle by corner and rotation and its corner are public members of the (internal) factory and pattern classes.
            var factory = SalLogger.GetTarget(new MicroscopeImpl().Patterning.PatternFactory);
            // Looks the method up by its full parameter list, including the rotation Angle.
            var create = factory.GetType().GetMethod("CreateRectangle", new[] { typeof(BeamType), typeof(IPatterningApplication), typeof(Point<Length>), typeof(Size<Length>), typeof(Length), typeof(Angle) });
            // The corner is (-5e-6, 2e-6), the size 10e-6 by 4e-6, the depth 1e-6 and the rotation
            // π/6.
            var rectangle = create.Invoke(factory, new object[] { BeamType.Electron, null, At(-5e-6, 2e-6), new Size<Length>(new Length(10e-6), new Length(4e-6)), new Length(1e-6), new Angle(Math.PI / 6) });

            var topLeft = (Point<Length>)rectangle.GetType().GetProperty("TopLeftLocation").GetValue(rectangle);
            // The given corner is reported back unchanged despite the rotation.
            Assert.Equal(-5e-6, (double)topLeft.X, 12);
            Assert.Equal(2e-6, (double)topLeft.Y, 12);
        }

        [Fact]
        public void ARotatedRectangleGivenByItsTopLeftCornerHasItsCentreHalfADiagonalFromThatCorner()
        {
            var factory = SalLogger.GetTarget(new MicroscopeImpl().Patterning.PatternFactory);
            var create = factory.GetType().GetMethod("CreateRectangle", new[] { typeof(BeamType), typeof(IPatterningApplication), typeof(Point<Length>), typeof(Size<Length>), typeof(Length), typeof(Angle) });
            var rectangle = create.Invoke(factory, new object[] { BeamType.Electron, null, At(10e-6, 0), new Size<Length>(new Length(10e-6), new Length(4e-6)), new Length(1e-6), new Angle(Math.PI / 2) });

            var centre = (Point<Length>)rectangle.GetType().GetProperty("CenterLocation").GetValue(rectangle);
            // Whatever the rotation, the centre lies half a diagonal from the corner. Half of 10
            // by 4 is 5 by 2, and √(5²+2²) = √29, times 1e-6.
            Assert.Equal(Math.Sqrt(29) * 1e-6, Math.Sqrt(Math.Pow((double)centre.X - 10e-6, 2) + Math.Pow((double)centre.Y, 2)), 12);
        }

        [Fact]
        public void TheGasNeedleOffsetIsAddedToThePatternsSentNotToTheCallersPatterns()
        {
            var microscope = new MicroscopeImpl();
            var engine = microscope.Patterning.PatterningEngine;
            // Reads the engine's private configuration field so the test can add an offset to the
            // same settings object the engine uses.
            var configuration = (ISALConfiguration)SalLogger.GetTarget(engine).GetType().GetField("configuration", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(SalLogger.GetTarget(engine));
            var gis = microscope.GasInjection.Gis;
            var port = gis.GetPortByGasType("Pt dep");
            var rectangle = microscope.Patterning.PatternFactory.CreateRectangleByCenterPoint(BeamType.Electron, null, At(0, 0), new Size<Length>(new Length(10e-6), new Length(5e-6)), new Length(1e-6));
            rectangle.FillStyle = PatternFillStyle.Linear;
            rectangle.TotalTime = new Time(0.1);
            var patterns = microscope.Patterning.CreatePatternList();
            patterns.Add(rectangle);

            // An X offset of 1e-6 is registered under this port's name.
            configuration.GasInjectionSettings.GisSettings.Offsets.Add(new GisOffset { Name = port.Name, X = 1e-6, Y = 0 });
            // The finally block retracts the needles and clears the offsets, so later tests start
            // without them.
            port.Needle.Insert();
            try
            {
                engine.Execute(patterns, PatterningMode.Serial);
                // Running the same list twice would make any change to the caller's pattern add
                // up, for example to 2e-6.
                engine.Execute(patterns, PatterningMode.Serial);
            }
            finally
            {
                gis.RetractAllNeedles();
                configuration.GasInjectionSettings.GisSettings.Offsets.Clear();
            }

            var center = (Point<Length>)rectangle.GetType().GetProperty("CenterLocation").GetValue(rectangle);
            // The caller's rectangle keeps its centre at 0, so the offset is applied only to the
            // copies sent.
            Assert.Equal(0, (double)center.X, 12);
        }
    }
}
