/*
 * Tests that DMPModule, loaded into a Unity container prepared the way the shell prepares it,
 * registers the offline DMP services. It also walks an offline user through a refused and an
 * accepted login, picking entities, creating a dataset and logging out. The constructor registers
 * the instrument provider and runs the EPU infrastructure module before it initialises the DMP
 * module. xUnit builds a new instance of the class for each test, so each test gets its own
 * container and provider, and Dispose releases the provider after the test.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Applications.Epu.InfrastructureWpf;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Activities;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Offline;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Microsoft.Practices.Unity;
using Prism.Regions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Tests
{
    public sealed class DMPModuleTests : IDisposable
    {
        // The application's session, which keeps its DMP session.
        private sealed class SessionData : IDMPSessionDataModel
        {
            public string ProjectId { get; set; }
            public string ProjectName { get; set; }
            public string ExperimentId { get; set; }
            public string ExperimentName { get; set; }
            public string WorkflowId { get; set; }
            public string WorkflowName { get; set; }
            public string WorkstepId { get; set; }
            public string WorkstepName { get; set; }
            public string DatasetId { get; set; }
            public string DatasetName { get; set; }
            public string AcquisitionRunId { get; set; }
        }

        /// <summary>
        /// One provider per test instance; it is registered in the container and handed to the
        /// microscope service.
        /// </summary>
        private readonly OmpInstrumentProvider provider = new OmpInstrumentProvider(true, InstrumentMode.Imaging, new ConfigHelper());
        private readonly UnityContainer container = new UnityContainer();

        public DMPModuleTests()
        {
            // What the shell registers before it loads the module: the program's services, with EPU's dataset types.
            container.RegisterInstance<IOmpInstrumentProvider>(provider);
            new EpuInfrastructureModule(container).Initialize();

            // The region manager's service locator wraps the same container, so it sees everything
            // the modules register.
            var module = new DMPModule(container, new RegionManager(new UnityServiceLocator(container)), new MicroscopeService(provider), null);
            // The logged-in view is a WPF control, which does not load under Mono; all that is registered before it does.
            var viewError = Record.Exception(module.Initialize);
            // Passes when Initialize succeeded, or when it threw on Mono, which is recognised by
            // the Mono.Runtime type being present; on any other runtime the exception text becomes
            // the failure message.
            Assert.True(viewError == null || Type.GetType("Mono.Runtime") != null, viewError?.ToString());
        }

        public void Dispose() => provider.Dispose();

        [Fact]
        public void InitializeRegistersTheOfflineServices()
        {
            // The dialog factory, the session and logged-in view models hold the login control factory, whose
            // controls are WPF types: they resolve where WPF runs.
            Assert.IsType<DMPOfflineLoginModel>(container.Resolve<IDMPLoginModel>());
            Assert.IsType<DMPOfflineService>(container.Resolve<IDMPService>());
            Assert.IsType<DMPEntitiesV2>(container.Resolve<IDMPEntities>());
            // Two resolves that return the same object show the activities are registered as one
            // shared instance.
            Assert.Same(container.Resolve<IDMPAcquisitionRunActivities>(), container.Resolve<IDMPAcquisitionRunActivities>());
            Assert.IsType<DMPOffloadingHandler>(container.Resolve<IOffloadingHandler>());
            // Looking the mapping up among the registrations proves it without constructing the
            // type.
            Assert.Contains(container.Registrations, r => r.RegisteredType == typeof(IDMPDialogViewModelFactory) && r.MappedToType == typeof(DMPOfflineDialogViewModelFactory));
            Assert.Contains(container.Registrations, r => r.RegisteredType == typeof(IDMPSessionViewModel) && r.MappedToType == typeof(DMPSessionViewModel));
        }

        [Fact]
        public async Task OfflineUserLogsInPicksAProjectAndANewDatasetForTheSessionAndLogsOut()
        {
            var login = container.Resolve<IDMPLoginModel>();
            // Stays null unless LoginFailed fires; the handler stores the user name that the event
            // reports.
            var refused = (string)null;
            login.Events.LoginFailed += user => refused = user;

            // The password is the same in both attempts, so the user name decides: a blank name is
            // refused, the event reports " " and the model stays logged out.
            await login.LoginAsync(" ", "secret");
            Assert.Equal(" ", refused);
            Assert.False(login.LoggedIn);

            await login.LoginAsync("operator", "secret");
            Assert.True(login.LoggedIn);

            var entities = container.Resolve<IDMPEntities>();
            // Each level is read from the entity picked at the level above it, taking the first
            // that the offline entities return.
            var project = (await entities.Projects.GetProjectsAsync()).First();
            var experiment = (await entities.Experiments.GetExperimentsAsync(project)).First();
            var workflow = (await entities.Workflows.GetWorkflowsAsync(experiment)).First();
            var workstep = (await entities.Worksteps.GetWorkstepsAsync(workflow)).First();
            Assert.NotEmpty(await entities.Datasets.GetDatasetsAsync(workstep));
            // The dataset is created under the picked workstep, and the next listing must contain
            // it with its id and name.
            var dataset = await entities.Datasets.CreateDatasetAsync(workstep,
                new DMPDataset { Name = "Run 1", Description = "grid 3", TypeName = "spa.eqm.epu.run" });
            Assert.Contains(await entities.Datasets.GetDatasetsAsync(workstep), d => d.Id == dataset.Id && d.Name == "Run 1");

            // The session as the data selection makes it from the picked entities (its view models build WPF views).
            var session = new SessionData().UpdateWithProject(project).UpdateWithExperiment(experiment).UpdateWithWorkflow(workflow)
                                           .UpdateWithWorkstep(workstep).UpdateWithDataset(dataset);
            Assert.True(session.IsDatasetSelected());
            Assert.Equal((project.Name, workflow.Name, "Run 1"), (session.ProjectName, session.WorkflowName, session.DatasetName));
            // Looking the dataset up by the id that the session holds shows that the session kept
            // the created dataset's id.
            Assert.Equal("Run 1", (await entities.Datasets.GetDatasetByIdAsync(session.DatasetId)).Name);

            // The logout view model that the offline dialog factory creates.
            new DMPOfflineLogoutViewModel(login).HandleLogout();
            Assert.False(login.LoggedIn);
            // After logout the user name is an empty string, not null.
            Assert.Equal(string.Empty, login.LoggedInForUser);
        }
    }
}
