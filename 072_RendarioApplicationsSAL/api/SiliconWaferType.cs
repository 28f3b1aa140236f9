// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Rendario.Applications.SAL
{
    /// <summary>
    /// The type of a silicon wafer: its shape and its diameter in millimetres. It is also read from
    /// the loadlock holder's specimen type id, a text that names the size as a number and the shape
    /// by its name (for example "300 mm Quarter"); what it doesn't name stays unknown.
    /// </summary>
    [Serializable]
    public class SiliconWaferType
    {
        public SiliconWaferType(WaferShape waferShape, int waferSize)
        {
            this.WaferShape = waferShape;
            this.WaferSize = waferSize;
        }

        public SiliconWaferType(string specimenTypeId)
        {
            this.SpecimenTypeId = specimenTypeId;
            this.WaferShape = WaferShape.Unknown;
            if (string.IsNullOrEmpty(specimenTypeId))
            {
                return;
            }

            Match size = Regex.Match(specimenTypeId, @"\d+");
            if (size.Success)
            {
                this.WaferSize = int.Parse(size.Value);
            }

            foreach (string word in Regex.Split(specimenTypeId, @"[^A-Za-z]+").Where(w => w.Length > 0))
            {
                WaferShape shape;
                if (Enum.TryParse(word, true, out shape))
                {
                    this.WaferShape = shape;
                    break;
                }
            }
        }

        public string SpecimenTypeId { get; private set; }

        public WaferShape WaferShape { get; private set; }

        /// <summary>The diameter in millimetres; null where the type doesn't name it.</summary>
        public int? WaferSize { get; private set; }

        public override string ToString()
        {
            return this.SpecimenTypeId ?? string.Format("{0} mm {1}", this.WaferSize, this.WaferShape);
        }
    }
}
