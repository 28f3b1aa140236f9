/*
 * One property value attached to an entity. The nullable id slots say which entity owns the value,
 * and AddParentIdToProperty fills the slot that matches an entity kind. The value itself sits in
 * one of several typed nullable fields (string, integer, float, bool, date-time, JSON), and unset
 * fields stay null. The remaining fields hold metadata such as creator, dates, actions and the
 * property type description.
 */
using System;

namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class PropertyModel
    {
        public int? ExperimentId { get; set; }
        public int? DatasetId { get; set; }
        public int? FileId { get; set; }
        public int? ProjectId { get; set; }
        public int? StepId { get; set; }
        public int? WorkflowId { get; set; }
        public int? SampleId { get; set; }
        public int? GridId { get; set; }

        /// <summary>
        /// Optional references to a property type and to a unit, both nullable so they can be left
        /// unset.
        /// </summary>
        public int? PropertyTypeId { get; set; }
        public int? UnitId { get; set; }

        public string ValueString { get; set; }
        public long? ValueInt { get; set; }
        public double? ValueFloat { get; set; }
        public bool? ValueBool { get; set; }
        public DateTimeOffset? ValueDtm { get; set; }
        public string ValueJson { get; set; }

        /// <summary>
        /// Index and Group are plain values that default to 0 and null when not set.
        /// </summary>
        public int Index { get; set; }
        public string Group { get; set; }

        public int Id { get; set; }

        public DateTimeOffset CreationDate { get; set; }

        public string Creator { get; set; }

        public string CreatorName { get; set; }

        public Action[] Actions { get; set; }

        public DateTimeOffset UpdateDate { get; set; }

        public object Value { get; set; }

        public PropertyType PropertyType { get; set; }

        /// <summary>
        /// Writes parentId into the single slot that matches parentType; for example
        /// (EntityTypes.Step, 42) sets StepId to 42 and leaves the other slots unchanged. Calling
        /// it again with another kind sets a second slot without clearing the first. Unknown, Note,
        /// Annotation, Thumbnail, Property and Activity reach the default branch and throw
        /// ArgumentException.
        /// </summary>
        public void AddParentIdToProperty(EntityTypes parentType, int parentId)
        {
            switch (parentType)
            {
                case EntityTypes.Dataset: DatasetId = parentId; break;
                case EntityTypes.Experiment: ExperimentId = parentId; break;
                case EntityTypes.File: FileId = parentId; break;
                case EntityTypes.Project: ProjectId = parentId; break;
                case EntityTypes.Step: StepId = parentId; break;
                case EntityTypes.Workflow: WorkflowId = parentId; break;
                case EntityTypes.Sample: SampleId = parentId; break;
                case EntityTypes.Grid: GridId = parentId; break;
                // All other types are rejected.
                default: throw new System.ArgumentException("Invalid entity type");
            }
        }
    }
}
