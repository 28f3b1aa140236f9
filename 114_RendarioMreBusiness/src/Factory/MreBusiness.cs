/*
 * Opens one read-write database context, after first migrating the database to the latest schema,
 * and shares that context with a set of business objects. Each business object is built lazily, on
 * the first read of its property. SaveChanges first checks every mineral and recipe through those
 * business objects and refuses to write if any is invalid. It also turns Entity Framework
 * validation failures into one MreException that lists each entity and property error. Disposing
 * releases the shared context, and GetService resolves only the configuration service.
 */
using System;
using System.Data.Entity.Validation;
using System.Text;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.Database;
using Rendario.Applications.NanoMineral.Database.MigratorService.Interfaces;
using Rendario.Mre.Exceptions;
using Nano.Utils.Common;
using Nano.Utils.Common.Disposable;

namespace Rendario.Mre.Business.Factory
{
    public class MreBusiness : IMreBusiness, IContextProvider
    {
        #region Private Members

        /// <summary>
        /// The one context handed to every business object; this class owns it and disposes it.
        /// </summary>
        private readonly IXRayDbContext _context;
        /// <summary>
        /// Lazy wrappers defer building each business object until its property is read, so an
        /// object that is never used is never built.
        /// </summary>
        private readonly Lazy<SpectrumBusiness> _spectrumBusiness;
        private readonly Lazy<MineralBusiness> _mineralBusiness;
        private readonly Lazy<RecipeBusiness> _recipeBusiness;
        private readonly Lazy<SystemConfigurationBusiness> _systemConfigurationBusiness;
        private readonly Lazy<MineralGroupingBusiness> _mineralGroupingBusiness;
        private readonly Lazy<ISolidSolutionBusiness> _solidSolutionBusiness;
        private readonly Lazy<CategoryPaletteBusiness> _categoryPaletteBusiness;
        private readonly Lazy<ElementPaletteBusiness> _elementPaletteBusiness;
        private readonly Lazy<MineralComponentBusiness> _mineralComponentBusiness;
        private readonly Lazy<PropertyDescriptorBusiness> _propertyDescriptorBusiness;
        private readonly Lazy<ElementSpectrumBusiness> _elementSpectrumBusiness;
        /// <summary>
        /// Makes a second Dispose call do nothing.
        /// </summary>
        private bool _disposed;

        #endregion Private Members

        #region Getters

        public bool RebootPending { get; private set; }
        #endregion Getters
        #region Constructor

        /// <summary>
        /// Steps run in a fixed order: build the lock trace, choose the missing-database action,
        /// migrate, connect, then set up the lazy business objects.
        /// </summary>
        public MreBusiness(
            string databasePath, 
            IMigratorService migartorService, 
            ILogicMigration logicMigration, 
            bool populatedIfNotExists = true
            )
        {
            // SupportsRecursion lets a thread that already holds the lock take it again without
            // deadlocking.
            var trace = new ReaderWriterLockSlimTrace(new System.Threading.ReaderWriterLockSlim(
                System.Threading.LockRecursionPolicy.SupportsRecursion)
            );

            // With the default populatedIfNotExists = true the factory gets Populate; passing
            // false selects Throw instead.
            var onDbNotFoundAction = populatedIfNotExists
                ? XRayDbContextFactory.OnDbNotFound.Populate
                : XRayDbContextFactory.OnDbNotFound.Throw;

            var dbContextFactory = new XRayDbContextFactory(
                databasePath, 
                onDbNotFoundAction, 
                logicMigration, 
                trace, 
                migartorService);
            
            // Migrating before Connect means the context opened next works against the latest
            // schema.
            dbContextFactory.MigrateToLatest();

            _context = dbContextFactory.Connect(DbConnectMode.ReadWrite);
            _context.SetupLargePageSize(false);

            // The factories read _context only when first invoked, and it is already assigned
            // above. Lazy<T> built from a delegate is thread-safe by default, so concurrent first
            // reads still create one instance.
            _spectrumBusiness = new Lazy<SpectrumBusiness>(() => new SpectrumBusiness(_context));
            // Mineral, Recipe and MineralGrouping also receive this instance, besides the context.
            _mineralBusiness = new Lazy<MineralBusiness>(() => new MineralBusiness(_context, this));
            _recipeBusiness = new Lazy<RecipeBusiness>(() => new RecipeBusiness(_context, this));
            _systemConfigurationBusiness = new Lazy<SystemConfigurationBusiness>(() => new SystemConfigurationBusiness((IMreDbContext)_context));
            _mineralGroupingBusiness = new Lazy<MineralGroupingBusiness>(() => new MineralGroupingBusiness(_context, this));
            _solidSolutionBusiness = new Lazy<ISolidSolutionBusiness>(() => new SolidSolutionBusiness(_context));
            _categoryPaletteBusiness = new Lazy<CategoryPaletteBusiness>(() => new CategoryPaletteBusiness(_context));
            _elementPaletteBusiness = new Lazy<ElementPaletteBusiness>(() => new ElementPaletteBusiness(_context));
            _mineralComponentBusiness = new Lazy<MineralComponentBusiness>(() => new MineralComponentBusiness(_context));
            _propertyDescriptorBusiness = new Lazy<PropertyDescriptorBusiness>(() => new PropertyDescriptorBusiness(_context));
            _elementSpectrumBusiness = new Lazy<ElementSpectrumBusiness>(() => new ElementSpectrumBusiness(_context));
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// This is an explicit interface implementation, so the context can be reached only through
        /// an IContextProvider reference, not through MreBusiness itself.
        /// </summary>
        IMreDbContext IContextProvider.Context
        {
            get { return _context; }
        }

        public SpectrumBusiness Spectrum
        {
            // The first read creates the business object; later reads return that same instance.
            get { return _spectrumBusiness.Value; }
        }

        public MineralBusiness Mineral
        {
            get { return _mineralBusiness.Value; }
        }

        public RecipeBusiness Recipe
        {
            get { return _recipeBusiness.Value; }
        }

        public SystemConfigurationBusiness SystemConfiguration
        {
            get { return _systemConfigurationBusiness.Value; }
        }

        public MineralGroupingBusiness MineralGrouping
        {
            get { return _mineralGroupingBusiness.Value; }
        }

        public ISolidSolutionBusiness SolidSolution
        {
            get { return _solidSolutionBusiness.Value; }
        }

        public CategoryPaletteBusiness CategoryPalette
        {
            get { return _categoryPaletteBusiness.Value; }
        }

        public ElementPaletteBusiness ElementPalette
        {
            get { return _elementPaletteBusiness.Value; }
        }

        public MineralComponentBusiness MineralComponent
        {
            get { return _mineralComponentBusiness.Value; }
        }

        public PropertyDescriptorBusiness PropertyDescriptor
        {
            get { return _propertyDescriptorBusiness.Value; }
        }

        public ElementSpectrumBusiness ElementSpectrum
        {
            get { return _elementSpectrumBusiness.Value; }
        }
        #endregion Properties

        #region Dispose

        /// <summary>
        /// The context is released only when disposing is true, and the _disposed flag stops it
        /// from being released twice.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _context?.Dispose();
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion Dispose

        #region Methods

        /// <exception cref="T:Rendario.Mre.Exceptions.MreException">
        /// <para>
        /// Some data is currently invalid. Please review the Error Summary. 
        /// </para>
        ///  <para>
        /// - or - 
        /// </para> 
        /// Validation failed for one or more entities. 
        /// </exception>
        public void SaveChanges()
        {
            // Validation runs before any write, so one invalid mineral or recipe blocks the whole
            // save.
            if (HasErrors())
            {
                throw new MreException("Error - Some data is currently invalid. Please review the Error Summary and correct it.");
            }

            try
            {
                // Entity Framework raises DbEntityValidationException when an entity fails its
                // validation rules during the save.
                _context.SaveChanges();
            }
            catch (DbEntityValidationException exception)
            {
                // Builds one header line per failing entity and one line per property error, for
                // example: Entity of type "Mineral" in state "Added" has the following validation
                // errors: then - Property: "Name", Error: "...".
                var errorMessages = new StringBuilder();

                foreach (var entityValidationError in exception.EntityValidationErrors)
                {
                    errorMessages.AppendLine($"Entity of type \"{entityValidationError.Entry.Entity.GetType().Name}\" " +
                                          $"in state \"{entityValidationError.Entry.State}\" " +
                                          "has the following validation errors:");

                    foreach (var validationError in entityValidationError.ValidationErrors)
                    {
                        errorMessages.AppendLine($"- Property: \"{validationError.PropertyName}\", " +
                                              $"Error: \"{validationError.ErrorMessage}\"");
                    }
                }

                // The original exception is kept as the inner exception so the full error details
                // stay reachable.
                throw new MreException(errorMessages.ToString(), exception);
            }
        }

        public bool HasChanges()
        {
            // The answer comes straight from the shared context, so it covers changes made through
            // any business object.
            return _context.HasChanges();
        }

        /// <summary>
        /// Reading Mineral and Recipe here creates those business objects if they do not exist yet.
        /// The scan stops at the first error and checks minerals before recipes, so one invalid
        /// mineral means no recipe is validated.
        /// </summary>
        private bool HasErrors()
        {
            var minerals = Mineral.GetAll();

            foreach (var mineral in minerals)
            {
                mineral.Validate();

                if (mineral.HasErrors)
                {
                    return true;
                }
            }

            var recipes = Recipe.GetAll();

            foreach (var recipe in recipes)
            {
                recipe.Validate(null, false);

                if (recipe.HasErrors)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion Methods

        #region Service Provider

        /// <summary>
        /// Only ISemConfigurationService resolves, to the system configuration business object,
        /// which is created on demand. Any other type returns null, which is how IServiceProvider
        /// reports an unknown service.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(ISemConfigurationService))
                return _systemConfigurationBusiness.Value;

            return null;
        }

        #endregion Service Provider
    }
}
