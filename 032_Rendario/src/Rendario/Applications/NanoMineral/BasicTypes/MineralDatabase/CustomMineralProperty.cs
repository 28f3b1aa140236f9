/*
 * Typed values of user-defined mineral properties. Each subclass reports its kind through
 * PropertyDataType, so a reader can switch on the enum before casting to read Value.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes.MineralDatabase
{
    public enum TypeEnum
    {
        Integer,
        Number,
        Boolean,
        Text
    }

    /// <summary>
    /// The value of a user-defined mineral property.
    /// </summary>
    public abstract class CustomMineralProperty
    {
        public abstract TypeEnum PropertyDataType { get; }
    }

    public class CustomNumericMineralProperty : CustomMineralProperty
    {
        public CustomNumericMineralProperty(double? value, bool isInteger = false)
        {
            Value = value;
            // Integers and decimals share the same double? storage, and only the isInteger flag
            // tells them apart; for example, 3.0 with isInteger true reports Integer.
            PropertyDataType = isInteger ? TypeEnum.Integer : TypeEnum.Number;
        }

        public double? Value { get; }
        public override TypeEnum PropertyDataType { get; }
    }

    public class CustomBooleanMineralProperty : CustomMineralProperty
    {
        public CustomBooleanMineralProperty(bool? value)
        {
            Value = value;
        }

        public bool? Value { get; }
        public override TypeEnum PropertyDataType => TypeEnum.Boolean;
    }
}
