/*
 * Runs the whole gridsquare categorization for an atlas. It crops the squares, can drop broken
 * ones, computes features, can set outliers aside, clusters the rest, can then attach the outliers
 * to the clusters, and finally writes each node's category back to the atlas in one transaction.
 * Each stage reads the previous stage's result through a property, so the stages must run in this
 * order. A failed stage or an empty result ends the run early, after node categories were reset at
 * the start. RunTask runs each stage on the thread pool and turns any exception into false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.GridAtlas.Datamodel.Screening;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    /// <summary>
    /// Task to do the full gridsquare categorization. This intern runs the subtasks CropGridSquareTask, RemoveBrokenGridsquareTask, CalculateGridsquareFeaturesTask, ClusterGridsquaresTask, DetectGridsquareOutliersTask, AssignOutliersToClusterTask
    /// </summary>
    public class CategorizeGridsquaresTask : ICategorizeGridsquaresTask
    {
        /// <summary>
        /// Category id given to nodes judged broken; when any exist, it is also selected on the
        /// atlas before the cluster categories.
        /// </summary>
        private const int BrokenGridSquareCategory = -1;
        private readonly ICropGridsquaresTask cropGridsquaresTask;
        private readonly ICalculateGridsquareFeaturesTask calculateFeaturesTask;
        private readonly IClusterGridsquaresTask clusterFeaturesTask;
        private readonly IRemoveBrokenGridsquaresTask removeBrokenGridsquaresTask;
        private readonly IDetectGridsquareOutliersTask detectOutliersTask;
        private readonly IAssignOutliersToClusterTask assignOutliersTask;

        private static readonly LogMessage Log = new LogMessage(nameof(CategorizeGridsquaresTask), typeof(CategorizeGridsquaresTask));

        /// <summary>
        /// Must be set before running: it is handed to the crop task and is used for every node
        /// lookup and category write.
        /// </summary>
        public IAtlas Atlas { private get; set; }
        
        /// <summary>
        /// Cleared at the start of each run and filled only once a run completes, so after an
        /// aborted run it is empty.
        /// </summary>
        public IList<IGridSquareClustered> ClusteredGridSquares { get; } = new List<IGridSquareClustered>();

        /// <summary>
        /// Creates the task. Parameters are mainly used for testing, so e.g. individual parameters would not need to be set in the real implementation
        /// </summary>
        /// <param name="cropTask">Task to crop the scaled images into squared sized images</param>
        /// <param name="featureTask">Task to calculate the features of the gridsquares</param>
        /// <param name="clusterTask">Task to cluster the gridsquares</param>
        /// <param name="removeTask">Task to remove broken gridsquares</param>
        /// <param name="outlierDetectTask">Task to detect outliers</param>
        /// <param name="outlierAssignTask">Task to assign outliers to cluster</param>
        public CategorizeGridsquaresTask(ICropGridsquaresTask? cropTask = null,
            ICalculateGridsquareFeaturesTask? featureTask = null,
            IClusterGridsquaresTask? clusterTask = null,
            IRemoveBrokenGridsquaresTask? removeTask = null,
            IDetectGridsquareOutliersTask? outlierDetectTask = null,
            IAssignOutliersToClusterTask? outlierAssignTask = null)
        {
            // Read once here and given only to the default feature task, so a later change to the
            // setting does not reach an already built task.
            var nrOfBins = CategorizationSettings.GetNrOfBins();

            // Each null argument falls back to its default implementation, so a single stage can
            // be swapped out while the others stay real.
            cropGridsquaresTask = cropTask ?? new CropGridsquaresTask();
            calculateFeaturesTask = featureTask ?? new CalculateTextureFeaturesTask(nrOfBins);
            clusterFeaturesTask = clusterTask ?? new ClusterGridsquaresTask();
            removeBrokenGridsquaresTask = removeTask ?? new RemoveBrokenGridsquaresTask();
            detectOutliersTask = outlierDetectTask ?? new DetectGridsquareOutliersTask();
            assignOutliersTask = outlierAssignTask ?? new AssignOutliersToClusterTask();
        }

        public void Execute()
        {
            // Blocks the caller until the async pipeline ends; exceptions from it surface wrapped
            // by Wait.
            ExecuteAsync().Wait();
        }

        public async Task ExecuteAsync()
        {
            Log.Developer2.Information("Starting gridsquare categorization");
            // Emptied first so squares from an earlier run are not mixed into this one.
            ClusteredGridSquares.Clear();
            //First reset node categories to allow restarting
            Atlas.ResetNodeCategories();

            // Both flags are read once per run; removeBrokenSquares can still be switched off
            // below if removal fails.
            var removeBrokenSquares = CategorizationSettings.RemoveBrokenSquares();
            var handleOutliers = CategorizationSettings.HandleOutliers();

            try
            {
                //Crop the Gridsquares, pass on the atlas and wait till done
                cropGridsquaresTask.Atlas = Atlas;
                // False means the crop task threw; RunTask has already logged it.
                if (!await RunTask(cropGridsquaresTask, "cropGridsquaresTask"))
                {
                    Log.Developer2.Warning("Cropping failed, aborting categorization");
                    return;
                }
                Log.Developer2.Information("Cropped {0} gridsquares", cropGridsquaresTask.Gridsquares.Count);
                // With nothing cropped, no later stage has input, so the run stops here.
                if (!cropGridsquaresTask.Gridsquares.Any())
                {
                    Log.Developer2.Warning("No gridsquares cropped, aborting categorization");
                    return;
                }

                //Remove broken gridsquares
                if (removeBrokenSquares)
                {
                    // The full cropped list is the input; the task splits it into intact and
                    // broken lists.
                    removeBrokenGridsquaresTask.GridSquares = cropGridsquaresTask.Gridsquares;
                    if (!await RunTask(removeBrokenGridsquaresTask, "removeBrokenGridsquaresTask"))
                    {
                        Log.Developer2.Warning("Removing broken gridsquares failed");
                        // A failed removal does not abort the run: clearing the flag makes
                        // features use all cropped squares and skips broken-category assignment
                        // later.
                        removeBrokenSquares = false;
                    }
                    else
                    {
                        Log.Developer2.Information("Removed {0} broken gridsquares", removeBrokenGridsquaresTask.GridSquaresBroken.Count);
                        if (!removeBrokenGridsquaresTask.GridSquaresIntact.Any())
                        {
                            Log.Developer2.Warning("No Intact gridsquares, aborting categorization");
                            return;
                        }
                    }
                }

                //Calculate image features
                calculateFeaturesTask.GridSquares = removeBrokenSquares ? removeBrokenGridsquaresTask.GridSquaresIntact : cropGridsquaresTask.Gridsquares;
                // Input is the intact list when removal ran and succeeded, otherwise every cropped
                // square.
                if (!await RunTask(calculateFeaturesTask, "calculateFeaturesTask"))
                {
                    Log.Developer2.Warning("Feature calculation failed, aborting categorization");
                    return;
                }
                if (!calculateFeaturesTask.GridSquaresWithFeatures.Any())
                {
                    Log.Developer2.Warning("No gridsquares after feature calculation, aborting categorization");
                    return;
                }
            }
            finally
            {
                //Cleanup cropped images and masks to free memory
                foreach (var sq in cropGridsquaresTask.Gridsquares != null ? cropGridsquaresTask.Gridsquares : Enumerable.Empty<IGridSquareCropped>())
                {
                    // Runs on every exit from the try, including the early returns. So cropped
                    // images and masks are freed before outlier detection and clustering; the null
                    // check covers a crop task that never set its list.
                    sq.Image?.Dispose();
                    sq.Mask?.Dispose();
                }
            }

            if (handleOutliers)
            {
                // Clusters are built only from the inliers; outliers are set aside for the
                // assignment stage.
                detectOutliersTask.GridSquares = calculateFeaturesTask.GridSquaresWithFeatures;

                if (!await RunTask(detectOutliersTask, "detectOutliersTask"))
                {
                    Log.Developer2.Warning("Outlier detection failed, aborting categorization");
                    return;
                }

                // Outliers may be null, in which case the count is logged as empty.
                Log.Developer2.Information("Detected {0} outlier gridsquares", detectOutliersTask.Outliers?.Count);
                if (!detectOutliersTask.Inliers.Any())
                {
                    Log.Developer2.Warning("No gridsquares after outlier detection, aborting categorization");
                    return;
                }
            }
            

            //Cluster
            clusterFeaturesTask.GridSquares = handleOutliers ? detectOutliersTask.Inliers : calculateFeaturesTask.GridSquaresWithFeatures;
            // Input is the inliers when outlier handling is on, otherwise all squares with
            // features.
            if (!await RunTask(clusterFeaturesTask, "clusterFeaturesTask"))
            {
                Log.Developer2.Warning("Clustering failed, aborting categorization");
                return;
            }
            if (!clusterFeaturesTask.ClusteredGridSquares.Any())
            {
                Log.Developer2.Warning("No gridsquares after clustering, aborting categorization");
                return;
            }

            if (handleOutliers)
            {
                // The assignment stage combines the clustered inliers with the outliers to produce
                // ClusteredAllGridSquares.
                assignOutliersTask.ClusteredInliers = clusterFeaturesTask.ClusteredGridSquares;
                assignOutliersTask.Outliers = detectOutliersTask.Outliers;

                if (!await RunTask(assignOutliersTask, "assignOutliersTask"))
                {
                    Log.Developer2.Warning("Assigning outliers failed, aborting categorization");
                    return;
                }
                if (!assignOutliersTask.ClusteredAllGridSquares.Any())
                {
                    Log.Developer2.Warning("No gridsquares after assigning outliers, aborting categorization");
                    return;
                }
            }

            // Nodes missing from the atlas are skipped. The representative flag always comes from
            // the clustering stage's ids, so assigned outliers are never marked representative; a
            // null id list counts as not representative.
            void AssignIntactNodeCategory(IGridSquareClustered square)
            {
                var node = Atlas.FindNode(square.NodeId);
                if (node != null)
                {
                    var isRepresentative = clusterFeaturesTask.RepresentativeGridsquareIds?.Contains(node.Id) ?? false;
                    // The category id is the cluster index, stored along with the square's feature
                    // vector.
                    Atlas.SetNodeCategory(node, square.ClusterIndex, isRepresentative, square.FeatureVector);
                    Log.Developer2.Information($"Intact [Id:{square.NodeId}, " +
                                              $"Pos:{node.PositionOnTheAtlas.Center}" +
                                              $"Cat:{square.ClusterIndex}, ");
                }
            }

            // Broken squares never went through clustering, so they get the fixed broken id, no
            // representative flag and no feature vector.
            void AssignBrokenNodeCategory(IGridSquareCropped square)
            {
                var node = Atlas.FindNode(square.NodeId);
                if (node != null)
                {
                    Atlas.SetNodeCategory(node, BrokenGridSquareCategory, false, null);
                    Log.Developer2.Information($"Broken [Id:{square.NodeId}, " +
                                              $"Pos:{node.PositionOnTheAtlas.Center}" +
                                              $"]");
                }
            }



            // All category writes go through one Atlas.Transaction. The reset inside it clears
            // whatever was set before, so the transaction starts from no categories.
            Atlas.Transaction(() =>
                              {
                                  Atlas.ResetNodeCategories();

                                  // The same list choice as the result copy below, so the atlas
                                  // and ClusteredGridSquares describe the same squares.
                                  foreach (var s in handleOutliers ? assignOutliersTask.ClusteredAllGridSquares : clusterFeaturesTask.ClusteredGridSquares)
                                  {
                                      AssignIntactNodeCategory(s);
                                  }

                                  if (removeBrokenSquares)
                                  {
                                      //Assign each broken node the broken category
                                      foreach (var s in removeBrokenGridsquaresTask.GridSquaresBroken)
                                      {
                                          AssignBrokenNodeCategory(s);
                                      }

                                      if (removeBrokenGridsquaresTask.GridSquaresBroken.Any())
                                      {
                                          // Selected only when at least one broken square exists,
                                          // so an empty broken list adds no selection.
                                          Atlas.SelectCategory(BrokenGridSquareCategory);
                                      }
                                  }

                                  //Finally select the first squares per category
                                  foreach (var c in clusterFeaturesTask.ClusteredGridSquares.Select(x => x.ClusterIndex).Distinct())
                                  {
                                      // Categories are selected in order of first appearance in
                                      // the clustering result. For cluster indices 2, 0, 2, 1 the
                                      // calls are SelectCategory(2), (0), (1). Only indices from
                                      // the inlier clustering are used.
                                      Atlas.SelectCategory(c);
                                  }
                              });

            // Copied after the transaction, so a transaction that throws leaves this list empty.
            foreach (var s in handleOutliers ? assignOutliersTask.ClusteredAllGridSquares : clusterFeaturesTask.ClusteredGridSquares)
            {
                ClusteredGridSquares.Add(s);
            }

            // A null category list is treated as empty, so nothing is logged for it.
            foreach (var c in Atlas.NodeCategories ?? new List<INodeCategory>())
            {
                Log.Developer2.Information("Category {0} has {1} squares", c.CategoryId, c.NrOfNodes);
            }

            Log.Developer2.Information("Finished gridsquare categorization");
        }

        /// <summary>
        /// Runs the subtask's synchronous Execute on the thread pool and returns true if it returns
        /// normally. The three catch blocks differ only in their log text; for an
        /// AggregateException only the first inner message is logged. Elapsed time is logged in the
        /// finally block on both success and failure.
        /// </summary>
        private async Task<bool> RunTask(ITask taskToRun, string logEntry)
        {
            var sw = new Stopwatch();
            sw.Start();
            try
            {
                var success = await Task.Run(() =>
                {
                    taskToRun.Execute();
                    return true;
                });
                return success;
            }
            catch (TaskFailedException ex)
            {
                Log.Developer2.Error($"Categorization subtask [{logEntry}] failed", ex.Message);
            }
            catch (AggregateException ex)
            {
                if (ex.InnerExceptions.Any())
                {
                    Log.Developer2.Error($"Categorization subtask [{logEntry}] failed unexpectedly", ex.InnerExceptions.First().Message);
                }
            }
            catch (Exception ex)
            {
                Log.Developer2.Error($"Categorization subtask [{logEntry}] failed unexpectedly", ex.Message);
            }
            finally
            {
                sw.Stop();
                Log.Developer2.Information($"Categorization subtask [{logEntry}] finished after {sw.ElapsedMilliseconds} ms");
            }
            // Reached only after a caught exception, since the success path returns inside the
            // try.
            return false;
        }
    }
}
