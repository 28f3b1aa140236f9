/*
 * Builds an in-memory set of generated DMP entities, each kind seeded separately and wrapped in an
 * offline implementation of the matching interface. Projects lead to experiments, then workflows,
 * steps, datasets and files through WithParent, while samples lead to grids as a separate tree.
 * Datasets reference generated thumbnails by id. Build order matters, because each WithParent call
 * and the dataset thumbnail lookup need their lists built first.
 */
using System;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.DMPv1.Offline;
using Core.Shared.DMPProxies.Helpers;
using Core.Shared.Utilities.FileAndDisk;

namespace Core.Shared.DMPProxies.Simulation
{
    public sealed class SimulatedDMPEntities : IDMPEntities
    {
        public IDMPProjects           Projects    { get; }
        public IDMPExperiments        Experiments { get; }
        public IDMPWorkflows          Workflows   { get; }
        public IDMPSteps              Steps       { get; }
        public IDMPDatasets           Datasets    { get; }
        public IDMPProperties         Properties  { get; }
        public IDMPGrids              Grids       { get; }
        public IDMPSamples            Samples     { get; }
        public IDMPFiles              Files       { get; }
        public IDMPThumbnails         Thumbnails  { get; }

        /// <summary>
        /// Steps, datasets and files are seeded with seed + seed (200 by default), while the other
        /// kinds use seed.
        /// </summary>
        public SimulatedDMPEntities(int seed = 100)
        {
            {
                // The lambda captures this counter and hands out sample images round-robin: with 3
                // sample images, thumbnails 0 to 4 get images 0, 1, 2, 0 and 1. An empty sample
                // list would throw DivideByZeroException at the modulo.
                var thumbnailIndex = 0;
                var thumbnails = EntityBuilder.Instance
                    .Seed(seed, "thumbnail")
                    .Build<ThumbnailModel>(entry =>
                    {
                        // Of the builder's entry tuple, only the model is used here; its second
                        // and third items are read as index and localIndex by later callbacks.
                        var (thumbnail, _, _, _) = entry;
                        thumbnail.FileFormat = FileFormat.Jpg;
                        thumbnail.Bytes = SampleThumbnails.DatasetThumbnails[thumbnailIndex];

                        thumbnailIndex = (thumbnailIndex + 1) % SampleThumbnails.DatasetThumbnails.Count;
                    });


                // A null callback leaves each model as the builder produced it.
                var projects = EntityBuilder.Instance.Seed(seed, "Project").Build<ProjectModel>(null);

                var experiments = EntityBuilder.Instance
                                        .Seed(seed, "Experiment")
                                        .WithParent(projects)
                                        .Build<ExperimentModel>(null);

                var workflows = EntityBuilder.Instance
                    .Seed(seed, "Workflow")
                    .WithParent(experiments)
                    .Build<WorkflowModel>(entry =>
                    {
                        var (workflow, index, _, _) = entry;
                        workflow.TypeName = "spa.eqm";
                        // Type cycles through the WorkflowType values by index: with 3 values,
                        // index 4 gives value 1. The cast assumes the enum values run from 0
                        // without gaps.
                        workflow.Type = (WorkflowType)(index % Enum.GetValues(typeof(WorkflowType)).Length);
                    });
                var steps = EntityBuilder.Instance
                    .Seed(seed + seed, "Step")
                    .WithParent(workflows)
                    .Build<StepModel>(entry =>
                    {
                        var (step, index, localIndex, _) = entry;
                        // The step with localIndex 0 is labelled screening, and every other step
                        // is labelled imaging.
                        if (localIndex == 0)
                        {
                            step.TypeName = "spa.eqm.screening";
                            step.Name = "spa.eqm.screening";
                        }
                        else
                        {
                            step.TypeName = "spa.eqm.imaging";
                            step.Name = "spa.eqm.imaging";
                        }
                        // Type and Status cycle by index in the same modulo way as workflow types.
                        step.Type   = (StepType)(index % Enum.GetValues(typeof(StepType)).Length);
                        step.Status = (Status)(index   % Enum.GetValues(typeof(Status)).Length);
                    });
                var datasets = EntityBuilder.Instance
                    .Seed(seed + seed, "Dataset")
                    .WithParent(steps)
                    .Build<DatasetModel>(entry =>
                    {
                        var (dataset, index, _, _) = entry;
                        dataset.TypeName = "spa.eqm.epu.run";
                        // With more datasets than thumbnails, ids repeat: with 4 thumbnails,
                        // dataset 5 uses thumbnail 1.
                        dataset.Thumbnail = thumbnails[index % thumbnails.Count].Id;
                        dataset.Status = (Status)(index % Enum.GetValues(typeof(Status)).Length);
                    });

                // The counter runs across all datasets, so file names File0.mrc, File1.mrc and so
                // on are unique over the whole set, while every file shares the same fixed
                // location.
                var fileIndex = 0;
                var files = EntityBuilder.Instance
                    .Seed(seed + seed, "File")
                    .WithParent(datasets)
                    .Build<FileModel>(entry =>
                    {
                        var (file, _, _, _) = entry;
                        file.ImageType = "mrc";
                        file.Location = @"\\192.168.10.2\OffloadData";
                        file.LocationName = $"File{fileIndex++}.mrc";
                    });

                // Samples have no parent, so samples and grids stand apart from the project
                // hierarchy.
                var samples = EntityBuilder.Instance
                    .Seed(seed, "Sample")
                    .Build<SampleModel>(null);

                var grids = EntityBuilder.Instance
                    .Seed(seed, "Grid")
                    .WithParent(samples)
                    .Build<GridModel>(null);

                Projects    = new OfflineDMPProjects(projects);
                Experiments = new OfflineDMPExperiments(experiments);
                Workflows   = new OfflineDMPWorkflows(workflows);
                Steps       = new OfflineDMPSteps(steps);
                Datasets    = new OfflineDMPDatasets(datasets);
                Files       = new OfflineDMPFiles(files);
                Samples = new OfflineDMPSamples(samples);
                Grids   = new OfflineDMPGrids(grids);
                Thumbnails  = new OfflineDMPThumbnails(thumbnails);
            }
            // Properties is created outside the block and gets no generated data.
            Properties = new OfflineDMPProperties();
        }
    }
}
