/*
 * A nominal magnification with its high-magnification sub-mode, built empty, from the two values,
 * or as a copy of another instance, which Optics uses to give each copy its own.
 */
using System;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// The TEM magnification of an <see cref="Optics"/> setting.
    /// </summary>
    [Serializable]
    public class TemMagnification
    {
        public TemMagnification()
        {
        }

        public TemMagnification(double nominalMagnification, HighMagnificationSubMode? highMagnificationSubMode)
        {
            NominalMagnification = nominalMagnification;
            // GetValueOrDefault turns a null sub-mode into the enum's default value, since the
            // property itself cannot hold null.
            HighMagnificationSubMode = highMagnificationSubMode.GetValueOrDefault();
        }

        public TemMagnification(TemMagnification other)
        {
            NominalMagnification = other.NominalMagnification;
            HighMagnificationSubMode = other.HighMagnificationSubMode;
        }

        public double NominalMagnification { get; set; }

        public HighMagnificationSubMode HighMagnificationSubMode { get; set; }
    }
}
