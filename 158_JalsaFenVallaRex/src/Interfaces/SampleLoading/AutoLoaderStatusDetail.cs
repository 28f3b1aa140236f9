/*
 * Carries one auto-loader status entry: an action, a slot index and extra text.
 */
namespace JalsaFen.VallaRex.Interfaces.SampleLoading
{
    public sealed class AutoLoaderStatusDetail
    {
        public AutoLoaderAction Action { get; set; }

        public int SlotIndex { get; set; }

        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Tuple items map in order, so (action, 3, "x") gives SlotIndex 3 and AdditionalInfo "x".
        /// </summary>
        public static implicit operator AutoLoaderStatusDetail((AutoLoaderAction, int, string) args) =>
            new()
            {
                Action = args.Item1,
                SlotIndex = args.Item2,
                AdditionalInfo = args.Item3
            };

        public override string ToString() => $"({Action}, {SlotIndex}, {AdditionalInfo})";
    }
}
