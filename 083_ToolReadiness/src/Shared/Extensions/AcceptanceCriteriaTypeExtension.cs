/*
 * Maps acceptance criteria kinds to the CLR types their values use, through a fixed dictionary of
 * four entries. ToType throws InvalidOperationException for any other enum value.
 */
using System;
using System.Collections.Generic;
using ToolReadiness.Shared.Models;

namespace ToolReadiness.Shared.Extensions
{
    public static class AcceptanceCriteriaTypeExtension
    {
        private static readonly Dictionary<AcceptanceCriteriaType, Type> _typeMap =
            new Dictionary<AcceptanceCriteriaType, Type>()
            {
                {AcceptanceCriteriaType.Boolean, typeof(bool)},
                {AcceptanceCriteriaType.Double, typeof(double)},
                {AcceptanceCriteriaType.Float, typeof(float)},
                {AcceptanceCriteriaType.Integer, typeof(int)}
            };

        public static Type ToType(this AcceptanceCriteriaType acceptanceCriteriaType)
        {
            // Checking first gives an unmapped kind a message naming it, instead of a
            // KeyNotFoundException from the indexer.
            if (!_typeMap.ContainsKey(acceptanceCriteriaType))
            {
                throw new InvalidOperationException($"There is no type mapping for {acceptanceCriteriaType}");
            }

            return _typeMap[acceptanceCriteriaType];
        }
    }
}
