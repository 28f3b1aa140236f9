/*
 * Keeps a batch's positions as a serialized list and edits them by position name, with the first
 * entry of a name as the one found. Adding appends, updating replaces in place, removing drops
 * every match of the given names, and each move takes the entry out and reinserts it at an index
 * computed from its old one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// The ordered positions of a batch. Positions are found by name; a name that is not in the
    /// list, or a move past either end, changes nothing.
    /// </summary>
    [DataContract(Namespace = ContractNamespace)]
    public class BatchPositionsList : IBatchPositionsList
    {
        /// <summary>
        /// The namespace of every contract in the batch positions list file, as its readers name it.
        /// </summary>
        public const string ContractNamespace = "Applications.Tomography.BatchPositionsList.Version.1";

        [DataMember(Name = "BatchPositions")]
        public List<BatchPositionParameters> Positions { get; set; } = new List<BatchPositionParameters>();

        /// <summary>
        /// This hands out the live list rather than a copy, so enumerations see later edits.
        /// </summary>
        public IEnumerable<IBatchPositionParameters> BatchPositions => Positions;

        public void AddParameterToXmlFile(BatchPositionParameters parameter)
        {
            Positions.Add(parameter);
        }

        public void UpdateParameterOfXmlFile(BatchPositionParameters parameter)
        {
            // Only the first entry bearing the name is replaced.
            var index = IndexOf(parameter.Name);
            if (index >= 0)
            {
                Positions[index] = parameter;
            }
        }

        public void RemoveParameterFromXmlFile(IEnumerable<BatchPositionParameters> parameters)
        {
            // Removal goes by name, so every entry sharing a listed name is dropped, not just the
            // passed instances.
            var names = new HashSet<string>(parameters.Select(p => p.Name));
            Positions.RemoveAll(p => names.Contains(p.Name));
        }

        public void MoveUp(string positionName) => Move(positionName, index => index - 1);

        public void MoveToTop(string positionName) => Move(positionName, index => 0);

        public void MoveDown(string positionName) => Move(positionName, index => index + 1);

        /// <summary>
        /// Count - 1 is taken before removal, so it becomes the append slot: with four entries,
        /// index 1 gives 3, and Insert(3) on the shortened three appends.
        /// </summary>
        public void MoveToBottom(string positionName) => Move(positionName, index => Positions.Count - 1);

        private void Move(string positionName, System.Func<int, int> target)
        {
            var index = IndexOf(positionName);
            if (index < 0)
            {
                return;
            }
            var newIndex = target(index);
            if (newIndex < 0 || newIndex >= Positions.Count)
            {
                return;
            }
            var position = Positions[index];
            // Removal comes first: moving B down in [A,B,C,D] gives [A,C,D], then Insert(2) yields
            // [A,C,B,D].
            Positions.RemoveAt(index);
            Positions.Insert(newIndex, position);
        }

        private int IndexOf(string positionName)
        {
            return Positions.FindIndex(p => p.Name == positionName);
        }
    }
}
