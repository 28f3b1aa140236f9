/*
 * Exercises two length families side by side: PointLength and Length from the types library, and
 * the quantity Length with Point<T>. The tests cover arithmetic and implicit conversions between
 * the two, unit conversion and formatting, XML round trips, converter text in a display unit and
 * under a semicolon list separator, comparisons within an error, and conversions of
 * PointPercentage and Percentage. InvariantCulture runs a delegate under the invariant culture and
 * restores the previous one afterwards, so formatted text does not depend on the machine's
 * culture.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using Rendario.Common.Quantities;
using Rendario.Types;
using Xunit;
using QuantityLength = Rendario.Common.Quantities.Length;
using TypesLength = Rendario.Types.Length;

namespace Rendario.Types.Tests
{
    public class TypesTests
    {
        /// <summary>
        /// The LengthDisplayUnit on Position is what makes its property converter write millimetres
        /// in the test that uses this class.
        /// </summary>
        private sealed class Stage
        {
            [LengthDisplayUnit("mm")]
            public PointLength Position { get; set; }
        }

        /// <summary>
        /// This gives the converter only a property descriptor; the other members return null, true
        /// or nothing.
        /// </summary>
        private sealed class PropertyContext : ITypeDescriptorContext
        {
            public PropertyContext(PropertyDescriptor propertyDescriptor) { PropertyDescriptor = propertyDescriptor; }
            public IContainer Container => null;
            public object Instance => null;
            public PropertyDescriptor PropertyDescriptor { get; }
            public object GetService(Type serviceType) => null;
            public void OnComponentChanged() { }
            public bool OnComponentChanging() => true;
        }

        /// <summary>
        /// Restoring the culture in finally keeps a failing action from leaving the culture
        /// changed.
        /// </summary>
        private static T InvariantCulture<T>(Func<T> action)
        {
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try { return action(); }
            finally { Thread.CurrentThread.CurrentCulture = previous; }
        }

        [Fact]
        public void APointLengthAddsAQuantityPointConvertedToMetres()
        {
            var point = new PointLength(1, 2, LinearUnit.Millimeters);
            // 500 µm is 0.5 mm and -0.001 m is -1 mm, so adding them to (1 mm, 2 mm) gives (1.5
            // mm, 1 mm), and subtracting them gives (0.5 mm, 3 mm).
            var offset = new Point<QuantityLength>(new QuantityLength(500, Rendario.Common.Types.SIPrefix.micro), new QuantityLength(-0.001));

            PointLength sum = point + offset;
            PointLength difference = point - offset;
            Point<QuantityLength> asQuantities = sum;

            Assert.Equal(1.5e-3, sum.X.GetValue(LinearUnit.Meters), 12);
            // RawValue is in metres, as 1.0e-3 for 1 mm shows.
            Assert.Equal(1.0e-3, sum.Y.RawValue, 12);
            Assert.Equal(0.5, difference.X.GetValue(LinearUnit.Millimeters), 9);
            Assert.Equal(1.5, asQuantities.X.GetValue(Rendario.Common.Types.SIPrefix.milli), 9);
            // An empty quantity point converts to null, not to a zero PointLength.
            Assert.Null((PointLength)Point<QuantityLength>.Empty);
        }

        [Fact]
        public void QuantitiesConvertBetweenUnitsCompareAndFormat()
        {
            var small = new QuantityLength(2, LengthUnit.Micrometer);
            // 2 µm is less than 0.5 mm = 500 µm; their sum is 502 µm, and dividing 500 by 2 gives
            // the ratio 250.
            var large = new QuantityLength(0.5, Rendario.Common.Types.SIPrefix.milli);

            Assert.True(small < large);
            Assert.Equal(502.0, (small + large).GetValue(LengthUnit.Micrometer), 9);
            Assert.Equal(250.0, large / small, 9);
            Assert.Equal(90.0, new Rendario.Common.Quantities.Angle(Math.PI / 2).GetValue(Rendario.Common.Quantities.AngleUnit.Degree), 9);
            Assert.Equal(new Percent(0.25), new Percent(25, PercentType.Percent));
            // Comparing a length with a voltage throws ArgumentException.
            Assert.Throws<ArgumentException>(() => small.CompareTo(new Voltage(1)));
            // Formatting picks the micro prefix for 0.5 mm, giving 500 µm.
            Assert.Equal("500 µm", InvariantCulture(() => large.ToString()));
        }

        [Fact]
        public void APointLengthSurvivesXmlInMetres()
        {
            // 3 µm is written as 3E-06, so the XML holds metres whatever unit the point was made
            // in.
            var point = new PointLength(3, 4, LinearUnit.Micrometers);
            var text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("Point");
                // WriteXml adds to the Point element opened around it, and ReadXml is later called
                // with the reader moved onto that element.
                point.WriteXml(writer);
                writer.WriteEndElement();
            }

            var read = new PointLength();
            using (XmlReader reader = XmlReader.Create(new StringReader(text.ToString())))
            {
                reader.MoveToContent();
                read.ReadXml(reader);
            }

            Assert.Equal(point, read);
            Assert.Contains("X=\"3E-06\"", text.ToString());
        }

        [Fact]
        public void APointLengthPropertyIsWrittenInItsDisplayUnitAndReadBack()
        {
            // The converter comes from the property descriptor, and the context carries that
            // descriptor, which is how the display unit on Position reaches the converter.
            PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(Stage))["Position"];
            var context = new PropertyContext(property);
            TypeConverter converter = property.Converter;

            string text = InvariantCulture(() => converter.ConvertToString(context, CultureInfo.InvariantCulture, new PointLength(1.5, 2, LinearUnit.Millimeters)));
            var read = (PointLength)converter.ConvertFromString(context, CultureInfo.InvariantCulture, "(1.5 mm, 2 mm)");

            Assert.Equal("(1.5 mm, 2 mm)", text);
            Assert.Equal(2e-3, read.Y.RawValue, 12);
        }

        [Fact]
        public void PointsWrittenUnderASemicolonListSeparatorAreReadBack()
        {
            // de-DE uses a comma as the decimal separator and a semicolon as the list separator,
            // so the points are written and parsed with both.
            CultureInfo german = CultureInfo.GetCultureInfo("de-DE");
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = german;
            try
            {
                // The text comes from the point's own ToString in millimetres and is read back
                // through the type's converter.
                var length = (PointLength)TypeDescriptor.GetConverter(typeof(PointLength)).ConvertFrom(null, german, new PointLength(1.5, 2, LinearUnit.Millimeters).ToString(LinearUnit.Millimeters));
                var percentage = (PointPercentage)new PointPercentageConverter().ConvertFrom(null, german, new PointPercentage(12.5, 20).ToString());

                Assert.Equal(1.5e-3, length.X.RawValue, 12);
                Assert.Equal(new PointPercentage(12.5, 20), percentage);
            }
            finally { Thread.CurrentThread.CurrentCulture = previous; }
        }

        [Fact]
        public void APointSubtractedFromAQuantityPointGivesTheQuantityPointMinusThePoint()
        {
            var quantities = new Point<QuantityLength>(new QuantityLength(0.003), new QuantityLength(0.001));

            // (3 mm, 1 mm) minus (1 mm, 2 mm) gives (2 mm, -1 mm), with the quantity point as the
            // left operand.
            PointLength difference = quantities - new PointLength(1, 2, LinearUnit.Millimeters);

            Assert.Equal(2e-3, difference.X.RawValue, 12);
            Assert.Equal(-1e-3, difference.Y.RawValue, 12);
        }

        [Fact]
        public void PointsCompareCoordinateByCoordinateWithinTheError()
        {
            var point = new PointLength(100, 200, LinearUnit.Meters);

            // With an error of 1.0, 101 and 199 are accepted against 100 and 200, each coordinate
            // compared on its own.
            Assert.True(point.EqualTo(new PointLength(101, 199, LinearUnit.Meters), 1.0));
            // Rounded to 3 significant digits, 100.4 and 200.4 become 100 and 200.
            Assert.True(point.EqualToRoundedSiginificantDigits(new PointLength(100.4, 200.4, LinearUnit.Meters), 3));
            Assert.True(new PointPercentage(50, 20).EqualTo(new PointPercentage(50.2, 20.1), 1.0));
        }

        [Fact]
        public void APointPercentageReadFromUnparsableTextIsHashedAndWritten()
        {
            // Text that cannot be parsed still gives a point whose hash matches another point made
            // from the same text, and whose ToString is "(, )".
            var point = new PointPercentage("none");

            Assert.Equal(point.GetHashCode(), new PointPercentage("none").GetHashCode());
            Assert.Equal("(, )", point.ToString());
        }

        [Fact]
        public void PercentagesConvertToQuantityPercentsAndBack()
        {
            var converter = new PercentageConverter();
            // "12.5 %" parses to a percentage of 12.5, which converts to a Percent of 0.125.
            var percentage = (Percentage)InvariantCulture(() => converter.ConvertFrom(null, CultureInfo.InvariantCulture, "12.5 %"));
            var point = new PointPercentage(new Percentage(10), percentage);

            var percent = (Percent)converter.ConvertTo(percentage, typeof(Percent));
            Point<Percent> quantities = point;
            // The PointPercentage converts to Point<Percent> and back to an equal point, and its X
            // of 10 becomes the fraction 0.1.
            PointPercentage back = quantities;

            Assert.Equal(0.125, percent.Value, 12);
            Assert.Equal(0.1, quantities.X.GetValue(PercentType.Fraction), 12);
            Assert.Equal(point, back);
            // Empty text converts to null, and text that is not a percentage converts to double as
            // negative infinity.
            Assert.Null(converter.ConvertFrom(null, CultureInfo.InvariantCulture, string.Empty));
            Assert.Equal(double.NegativeInfinity, converter.ConvertTo("not a percentage", typeof(double)));
        }

        [Fact]
        public void EqualityWithErrorAllowsTheGivenPercentage()
        {
            var length = new TypesLength(100, LinearUnit.Meters);

            // With an error of 1.0, 100 and 101 count as equal while 100 and 102 do not.
            Assert.True(length.EqualTo(new TypesLength(101, LinearUnit.Meters), 1.0));
            Assert.False(length.EqualTo(new TypesLength(102, LinearUnit.Meters), 1.0));
            Assert.True(length.EqualToRoundedSiginificantDigits(new TypesLength(100.4, LinearUnit.Meters), 3));
        }
    }
}
