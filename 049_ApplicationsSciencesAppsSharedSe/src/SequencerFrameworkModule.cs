using System;
using Applications.SciencesAppsShared.Activities.Activity;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Sequencer.Core.New;
using Applications.SciencesAppsShared.SequencerFramework.Activity;
using Applications.SciencesAppsShared.SequencerFramework.Recipe;
using Applications.SciencesAppsShared.SequencerFramework.Wrappers;
using Applications.SciencesAppsShared.Tasks;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using SequencerFramework;
using ILogging = SequencerFramework.ILogging;

namespace Applications.SciencesAppsShared.SequencerFramework.Modules
{
    /// <summary>
    /// This module will handle all the initialization required towards
    /// the SequenceFramework framework, Load, Expose and Call the following activities:-
    /// e.g CommonActivity, CustomActivity and Recipe etc
    /// </summary>
    public class SequencerFrameworkModule : IModule
    {
        private const string CommonActivityFactory = "CommonActivityFactory";

        /// <summary>
        /// Set only in the constructor. Every registration and the activity load go through this
        /// one container.
        /// </summary>
        private IUnityContainerProxy Container { get; }

        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="container">The container used to register the sequencer framework types.</param>
        public SequencerFrameworkModule(IUnityContainerProxy container)
        {
            Container = container;
        }

        /// <summary>
        /// This function will handle all steps involved in the initial settings before the framework
        /// is ready to be used, register interfaces and instances and let unity handle the containers creations
        /// </summary>
        public void Initialize()
        {
            // Register the required sequencer framework interfaces with
            // instances.
            this.RegisterRequiredSequencerFrameworkInterfaces();

            // Register recipe provider interface to allow us to get the parsed recipe and resolve the activities.
            this.Container.RegisterType<IRecipeProvider, RecipeProvider>(new ContainerControlledLifetimeManager())
                .RegisterType<ICompositeActivityFactory, CompositeActivityFactory>(new ContainerControlledLifetimeManager())
                .RegisterType<IActivityFactory<IRecipeExecutionContext, IFunctionalActivity>, ActivityFactory>(new ContainerControlledLifetimeManager())
                .RegisterType<IRecipeSequencerFactory<IRecipeSequencer>, RecipeSequencerFactory>(new ContainerControlledLifetimeManager())
                .RegisterType<IServiceProvider, ServiceProvider>(new ContainerControlledLifetimeManager())
                .RegisterType<ITaskFactory, TaskFactory>(new ContainerControlledLifetimeManager())
                .RegisterType<CommonActivityLoader>(new ContainerControlledLifetimeManager())
                .RegisterType<ICopyGainReferenceTask, CopyGainReferenceTask>(new ContainerControlledLifetimeManager());

            // Now load recursively the required dependencies.
            this.Container.LoadDependency<CommonActivityLoader>();
        }

        /// <summary>
        /// This function will register all required interfaces which will be used by sequencer framework and 
        /// all customer real time activities classes
        /// </summary>
        private void RegisterRequiredSequencerFrameworkInterfaces()
        {
            // Registered without a lifetime manager, so Unity builds a new Reporting on each
            // resolve, unlike the shared single instances registered in Initialize.
            this.Container.RegisterType<global::SequencerFramework.IReporting, Reporting>();

            // The log source is named after this module, so sequencer log lines can be traced back
            // to it.
            var logMessage = new LogMessage(nameof(SequencerFrameworkModule), typeof(SequencerFrameworkModule));
            // RegisterInstance hands the same wrapper to every resolve of ILogging. It has to be
            // registered before Initialize loads CommonActivityLoader, so the activities built
            // during that load can already resolve logging and reporting.
            this.Container.RegisterInstance<ILogging>(new Wrappers.Logging(logMessage.Developer1));
        }
    }
}
