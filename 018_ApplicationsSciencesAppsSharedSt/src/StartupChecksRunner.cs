/*
 * Keeps a list of start-up checks and extra per-type dependencies. It orders the checks by a
 * depth-first walk over their dependencies and runs them one by one under a lock. A check runs
 * only if none of its dependencies ended in an error. Every result that is not a pass is
 * collected. After the run, a single CheckExecuted event carries those results with the allowed
 * answers, followed by ChecksCompleted. Progress is reported after every check, skipped ones
 * included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.Licensing;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic
{
    /// <summary>
    /// Runs the start-up checks in the order their dependencies give (otherwise in the order they
    /// were added). A check whose dependency ended in an error is not run. The results that are not
    /// passes are reported together at the end of the run with the answers the user may give.
    /// </summary>
    public class StartupChecksRunner : IStartupChecksRunner
    {
        /// <summary>
        /// Guards the check list and the added dependencies. The background run started by
        /// RunStartupChecksInParallel holds it too, so adding or resetting waits until a run
        /// finishes.
        /// </summary>
        private readonly object syncLock = new object();
        private readonly List<IStartupCheck> checks = new List<IStartupCheck>();
        private readonly Dictionary<Type, List<Type>> addedDependencies = new Dictionary<Type, List<Type>>();

        public event EventHandler<StartupCheckEventArgs> CheckExecuted;

        public event EventHandler<StartupCheckProgressEventArgs> CheckProgressChanged;

        public event EventHandler<bool> ChecksCompleted;

        public void AddStartupCheck(IStartupCheck startupCheck)
        {
            lock (syncLock)
            {
                checks.Add(startupCheck ?? throw new ArgumentNullException(nameof(startupCheck)));
            }
        }

        public void AddDependency(Type check, Type dependingOnCheck)
        {
            lock (syncLock)
            {
                // The same dependency may be added twice; the list keeps duplicates, which only
                // repeat lookups.
                if (!addedDependencies.TryGetValue(check, out var list))
                {
                    addedDependencies[check] = list = new List<Type>();
                }
                list.Add(dependingOnCheck);
            }
        }

        public bool RunStartupChecks()
        {
            lock (syncLock)
            {
                // A dependency cycle throws here, before any check runs or any event is raised.
                var ordered = OrderByDependencies();
                var failedTypes = new HashSet<Type>();
                var reported = new List<ResultDescription>();
                var retryNeeded = false;
                var resolvable = false;

                for (var i = 0; i < ordered.Count; i++)
                {
                    var check = ordered[i];
                    // A check is skipped when any of its dependency types is in failedTypes. Its
                    // own type then goes in too, so the skip spreads to its dependents, but no
                    // result is reported for it. Matching here is by exact type, while ordering
                    // also accepts subtypes.
                    if (DependenciesOf(check).Any(failedTypes.Contains))
                    {
                        failedTypes.Add(check.GetType());
                    }
                    else
                    {
                        var result = Perform(check);
                        if (!result.IsPassed)
                        {
                            reported.Add(result);
                            // Only a non-passing optional-feature check can ask for Retry when
                            // there are warnings only.
                            retryNeeded |= (check as IOptionalFeatureStartupCheck)?.RetryNeeded == true;
                        }
                        if (result.IsError)
                        {
                            failedTypes.Add(check.GetType());
                            resolvable |= check is IResolvableCheck;
                        }
                    }

                    // An integer percentage: with 3 checks it reports 33, 66, then 100. An empty
                    // list never enters the loop, so there is no division by zero.
                    CheckProgressChanged?.Invoke(this, new StartupCheckProgressEventArgs((i + 1) * 100 / ordered.Count));
                }

                // Warnings count too: any non-passing result makes the run fail.
                var passed = reported.Count == 0;
                if (!passed)
                {
                    CheckExecuted?.Invoke(this, new StartupCheckEventArgs(reported, 100, AllowedResponse(reported, retryNeeded, resolvable)));
                }

                ChecksCompleted?.Invoke(this, passed);
                return passed;
            }
        }

        public void RunStartupChecksInParallel()
        {
            // Returns at once. The outcome arrives only through the events, and an exception from
            // ordering stays inside the task.
            Task.Run(() => RunStartupChecks());
        }

        public void ResetAll()
        {
            lock (syncLock)
            {
                foreach (var check in checks.OfType<IResolvableCheck>())
                {
                    check.Resolve();
                }
            }
        }

        /// <summary>
        /// No check of this runner holds a licence that a trial could stand in for.
        /// </summary>
        public void ActivateTrial()
        {
            throw new LicensingException("No trial licence can be activated for these start-up checks.");
        }

        private static Response AllowedResponse(IEnumerable<ResultDescription> reported, bool retryNeeded, bool resolvable)
        {
            // With an error, Ignore is never offered, and Reset is offered only when an error came
            // from a resolvable check. With warnings only, the answers are Ignore and Quit, plus
            // Retry if an optional check asked for it.
            if (reported.Any(r => r.IsError))
            {
                return resolvable ? Response.Reset | Response.Retry | Response.Quit : Response.Retry | Response.Quit;
            }

            // Warnings only: the user may go on without them.
            return retryNeeded ? Response.Retry | Response.Ignore | Response.Quit : Response.Ignore | Response.Quit;
        }

        private static ResultDescription Perform(IStartupCheck check)
        {
            try
            {
                return check.Perform();
            }
            catch (Exception e)
            {
                // A throwing check becomes an Error named after its type, with the exception
                // message as the description.
                return new ResultDescription(check.GetType().Name, ResultDescription.VerificationResult.Error, null, e.Message);
            }
        }

        private IEnumerable<Type> DependenciesOf(IStartupCheck check)
        {
            var type = check.GetType();
            return addedDependencies.TryGetValue(type, out var added) ? check.Dependencies.Concat(added) : check.Dependencies;
        }

        private List<IStartupCheck> OrderByDependencies()
        {
            var ordered = new List<IStartupCheck>();
            var visiting = new HashSet<IStartupCheck>();
            foreach (var check in checks)
            {
                Visit(check, ordered, visiting);
            }
            return ordered;
        }

        private void Visit(IStartupCheck check, List<IStartupCheck> ordered, HashSet<IStartupCheck> visiting)
        {
            if (ordered.Contains(check))
            {
                return;
            }
            // A check still in the visiting set is reached again only through a cycle. If A
            // depends on B and B on A, Visit(A) reaches B, B reaches A, and this throws.
            if (!visiting.Add(check))
            {
                throw new InvalidOperationException($"The start-up check {check.GetType().Name} depends on itself.");
            }

            foreach (var dependency in DependenciesOf(check))
            {
                // A dependency matches every added check of that type or a subtype; a dependency
                // with no such check is passed over.
                foreach (var dependedOn in checks.Where(c => dependency.IsInstanceOfType(c)))
                {
                    Visit(dependedOn, ordered, visiting);
                }
            }

            visiting.Remove(check);
            // Appended after its dependencies, so each check appears once and after everything it
            // depends on.
            ordered.Add(check);
        }
    }
}
