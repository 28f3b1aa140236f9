/*
 * Wraps one DMP entity for WPF binding by copying its fields into notifying properties. It fetches
 * child entities and a thumbnail lazily, the first time the view reads Items or Thumbnail. Each
 * fetch is started without awaiting from inside a getter. A loader sets its Loading flag while
 * running and its Loaded flag in finally, so a failed fetch is logged and not repeated. Children
 * built from a parent share its synchronization context, entity service, session and loading view
 * model. Dispose releases the child tree recursively.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Extensions;
using Applications.SciencesAppsShared.Infrastructure.Common.Extensions;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Logging;
using JalsaFen.Core.Utilities.Dispose;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels
{
    public class DMPEntityViewModel : ViewModelBase
    {
        /// <summary>
        /// Requested thumbnail width and height, passed to the thumbnail service as the int 144.
        /// </summary>
        public const double ThumbnailSize = 144;

        public IDMPEntity Model { get; private set; }

        public IDMPEntities DMPEntities { get; }

        public IDMPSession AutoSelectDMPSession { get; }

        public LoadingViewModel Loading { get; }

        public string Name
        {
            get => GetProperty<string>();
            set => SetProperty<string>(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty<string>(value);
        }

        public string Creator
        {
            get => GetProperty<string>();
            set => SetProperty<string>(value);
        }

        public DateTime CreationDate
        {
            get => GetProperty<DateTime>();
            set => SetProperty(value);
        }

        public DateTime UpdateDate
        {
            get => GetProperty<DateTime>();
            set => SetProperty(value);
        }

        public bool ShowType
        {
            get => GetProperty<bool>();
            set => SetProperty<bool>(value);
        }

        public string Type
        {
            get => GetProperty<string>();
            set => SetProperty<string>(value);
        }

        public bool ShowStatus
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public string Status
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool ItemsLoaded
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        public bool LoadingItems
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        public string ItemsDescription { get; } = string.Empty;

        public ObservableCollection<DMPEntityViewModel> Items
        {
            get
            {
                // Once loaded, or while a load is running, this returns the current collection,
                // possibly still empty, without starting another fetch.
                if (ItemsLoaded || LoadingItems)
                {
                    return GetProperty<ObservableCollection<DMPEntityViewModel>>();
                }

                // Not awaited, so the getter returns the empty collection at once. LoadingItems is
                // set before the first await, so repeated reads don't start a second fetch, and
                // children are appended later.
                LoadItemsAsync();

                return GetProperty<ObservableCollection<DMPEntityViewModel>>();
            }
            private set => SetProperty(value);
        }

        public bool ThumbnailLoaded
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool LoadingThumbnail
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        public byte[] Thumbnail
        {
            get
            {
                if (ThumbnailLoaded || LoadingThumbnail)
                {
                    return GetProperty<byte[]>();
                }

                // An entity with no thumbnail id is marked loaded straight away, so no request is
                // made and the stored value, null unless set, is returned.
                if (string.IsNullOrEmpty(Model.ThumbnailId))
                {
                    ThumbnailLoaded = true;

                    return GetProperty<byte[]>();
                }

                // LoadingThumbnail turns true before the loader's first await, so reads during the
                // fetch don't issue another request.
                LoadThumbnailAsync();

                return GetProperty<byte[]>();
            }

            set => SetProperty(value);
        }

        public DMPEntityViewModel()
        {
        }

        public DMPEntityViewModel(SynchronizationContext synchronizationContext, IDMPEntity dmpEntity,
            IDMPEntities dmpEntities, IDMPSession autoSelectDMPSession, LoadingViewModel loading) :
            base(synchronizationContext)
        {
            Model = dmpEntity;

            DMPEntities = dmpEntities;
            AutoSelectDMPSession = autoSelectDMPSession;

            Loading = loading;

            Initialize();
        }

        /// <summary>
        /// Child constructor: it inherits the context, entity service, session and loading view
        /// model from the parent, so the whole tree shares them.
        /// </summary>
        public DMPEntityViewModel(DMPEntityViewModel parent, IDMPEntity dmpEntity) : this(parent.SynchronizationContext,
            dmpEntity, parent.DMPEntities, parent.AutoSelectDMPSession, parent.Loading)
        {
            
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                // Disposes and clears the children, and each child's Dispose does the same, so the
                // whole subtree is released.
                ClearItems();
            }

            base.Dispose(disposing);
        }

        public async Task RefreshModelAsync()
        {
            try
            {
                // Kept so UpdateFromModel receives both the previous and the refreshed entity.
                var oldModel = Model;

                Model = await DMPEntities.RefreshDMPEntityAsync(this);

                this.UpdateFromModel(Model, oldModel);
            }
            catch (Exception x)
            {
                // On failure Model is still the old entity, because it is assigned only after the
                // await succeeds, so the message names that entity.
                Log.Developer1.Warning($"Can to retrieve {Model.ToEntityType()} with Id({Model.Id}) from Athena.{Environment.NewLine}{x}");
            }
        }

        public async Task InvalidateItemsAsync()
        {
            // A reload that is already running is left alone rather than having its collection
            // cleared under it.
            if (LoadingItems)
            {
                return;
            }

            // ClearItems resets ItemsLoaded, then the children are fetched again, this time
            // awaited.
            ClearItems();

            await LoadItemsAsync();
        }

        private void Initialize()
        {
            this.UpdateFromModel(Model);

            var items = new ObservableCollection<DMPEntityViewModel>();

            // The sort is added to the collection's default view, which WPF binding uses, so
            // children appear ordered by Name whatever order they are added in.
            var view = CollectionViewSource.GetDefaultView(items);
            view.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            Items = items;
        }

        private async Task LoadItemsAsync()
        {
            try
            {
                LoadingItems = true;

                var newItems = await this.GetItemsAsync();

                // Additions are marshalled to the synchronization context because the collection
                // is bound to the UI.
                await SynchronizationContext.PostAsync(() =>
                {
                    // The view model may have been disposed while the fetch ran, and skipping here
                    // keeps children out of a cleared collection.
                    if (IsDisposed)
                    {
                        return;
                    }

                    // Reads the backing value directly, bypassing the Items getter's lazy-load
                    // logic.
                    var items = GetProperty<ObservableCollection<DMPEntityViewModel>>();

                    foreach (var newItem in newItems)
                    {
                        items.Add(newItem);
                    }
                });
            }
            catch (Exception x)
            {
                Log.Developer1.Warning($"Can to retrieve {Model.ToEntityType()} child items from Athena.{Environment.NewLine}{x}");
            }
            finally
            {
                // Set even after a failure, so the getter won't retry, and only
                // InvalidateItemsAsync starts another load.
                ItemsLoaded = true;
                LoadingItems = false;
            }
        }

        private void ClearItems()
        {
            var items = GetProperty<ICollection<DMPEntityViewModel>>();

            foreach (var item in items)
            {
                item.Dispose();
            }

            items.Clear();

            // Lets the next Items read or InvalidateItemsAsync load the children again.
            ItemsLoaded = false;
        }

        private async Task LoadThumbnailAsync()
        {
            LoadingThumbnail = true;

            try
            {
                // Requests a 144 by 144 image.
                var thumbnail = await DMPEntities.Thumbnails.GetThumbnailByIdAsync(Model.ThumbnailId, (int)ThumbnailSize, (int)ThumbnailSize);

                // A null result or null bytes leaves Thumbnail unchanged, normally null.
                if (thumbnail?.Bytes != null)
                {
                    Thumbnail = thumbnail.Bytes;
                }
            }
            catch (Exception x)
            {
                Log.Developer1.Warning($"Can not retrieve thumbnail for {Model.ToEntityType()} with Id({Model.ThumbnailId}) from Athena.{Environment.NewLine}{x}");
            }
            finally
            {
                // Marked loaded even on failure, so no retry happens unless ThumbnailLoaded is set
                // back to false through its public setter.
                ThumbnailLoaded = true;
                LoadingThumbnail = false;
            }
        }

        private static ILogMessage Log { get; } = new LogMessage(Constants.OriginatorId, typeof(DMPEntityViewModel));
    }
}
