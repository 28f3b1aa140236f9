/*
 * A tree node view model for one entity, whose children and thumbnail load lazily the first time
 * the view reads Items or Thumbnail. The field values come from
 * EntityViewModelExtensions.UpdateFromModel, and the children come from GetItemsAsync, which
 * builds one DMPOfflineEntityViewModel per child entity through the parent constructor. Each child
 * shares its parent's synchronization context, entity services, auto-select session and loading
 * indicator. The Loaded/Loading flag pairs keep each fetch from starting twice at once. ClearItems
 * resets the item flag so that children can be fetched again.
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
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Logging;

// ReSharper disable once CheckNamespace
namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline;

/// <summary>
/// Represents a <see cref="IDMPEntity"/>  view model.
/// </summary>
public class DMPOfflineEntityViewModel : ViewModelBase
{
    private static ILogMessage Log { get; } = new LogMessage(Constants.OriginatorId, typeof(DMPOfflineEntityViewModel));

    /// <summary>
    /// Used as both the width and the height, in pixels, requested from the thumbnail service.
    /// </summary>
    public const double ThumbnailSize = 144;
    public IDMPEntity Model { get; private set; }
    public IDMPEntities DMPEntities { get; }
    public IDMPSession AutoSelectDMPSession { get; }
    public LoadingViewModel Loading { get; }
    public string Name { get => GetProperty<string>(); set => SetProperty(value); }
    public string Description { get => GetProperty<string>(); set => SetProperty(value); }
    public string Creator { get => GetProperty<string>(); set => SetProperty(value); }
    public DateTime CreationDate { get => GetProperty<DateTime>(); set => SetProperty(value); }
    public DateTime UpdateDate { get => GetProperty<DateTime>(); set => SetProperty(value); }
    public bool ShowType { get => GetProperty<bool>(); set => SetProperty(value); }
    public string Type { get => GetProperty<string>(); set => SetProperty(value); }
    public bool ShowStatus { get => GetProperty<bool>(); set => SetProperty(value); }
    public string Status { get => GetProperty<string>(); set => SetProperty(value); }
    public bool ItemsLoaded { get => GetProperty<bool>(); private set => SetProperty(value); }
    public bool LoadingItems { get => GetProperty<bool>(); private set => SetProperty(value); }
    /// <summary>
    /// A read starts a background load only when the items are neither loaded nor loading. It
    /// returns the current collection at once, which may still be empty, and items are added to it
    /// later.
    /// </summary>
    public ObservableCollection<DMPOfflineEntityViewModel> Items
    {
        get
        {
            if (!ItemsLoaded && !LoadingItems)
            {
                _ = LoadItemsAsync();
            }
            return GetProperty<ObservableCollection<DMPOfflineEntityViewModel>>();
        }
        private set => SetProperty(value);
    }

    public bool ThumbnailLoaded { get => GetProperty<bool>(); set => SetProperty(value); }
    public bool LoadingThumbnail { get => GetProperty<bool>(); private set => SetProperty(value); }
    public byte[] Thumbnail
    {
        get
        {
            // An entity with no ThumbnailId is marked loaded with no fetch, so later reads return
            // the stored value, such as the default image set by UpdateThumbnailWhenNeeded.
            if (!ThumbnailLoaded && !LoadingThumbnail)
            {
                if (string.IsNullOrEmpty(Model.ThumbnailId))
                {
                    ThumbnailLoaded = true;
                }
                else
                {
                    _ = LoadThumbnailAsync();
                }
            }
            return GetProperty<byte[]>();
        }
        set => SetProperty(value);
    }

    public string ItemsDescription { get; } = string.Empty;

    /// <summary>
    /// Uses the calling thread's current synchronization context and sets no model or services.
    /// </summary>
    public DMPOfflineEntityViewModel()
        : base(SynchronizationContext.Current) { }

    public DMPOfflineEntityViewModel(SynchronizationContext synchronizationContext,
        IDMPEntity dmpEntity,
        IDMPEntities dmpEntities,
        IDMPSession autoSelectDMPSession,
        LoadingViewModel loading)
        : base(synchronizationContext)
    {
        Model = dmpEntity;
        DMPEntities = dmpEntities;
        AutoSelectDMPSession = autoSelectDMPSession;
        Loading = loading;

        // Runs before OnDispose, so Items already holds a collection by the time ClearItems can be
        // called.
        Initialize();

        OnDispose(ClearItems);
    }

    /// <summary>
    /// Builds a child node that inherits every shared dependency from its parent, so a whole tree
    /// uses one context, one session and one loading indicator.
    /// </summary>
    public DMPOfflineEntityViewModel(DMPOfflineEntityViewModel parent, IDMPEntity dmpEntity)
        : this(parent.SynchronizationContext, dmpEntity, parent.DMPEntities, parent.AutoSelectDMPSession, parent.Loading) { }

    public async Task RefreshModelAsync()
    {
        try
        {
            // The old model is kept so UpdateFromModel can compare thumbnail ids and reload the
            // thumbnail only if it changed.
            var oldModel = Model;
            Model = await DMPEntities.RefreshDMPEntityAsync(this);
            this.UpdateFromModel(Model, oldModel);
        }
        catch (Exception exception)
        {
            // If the refresh throws, Model is never reassigned, so this message and the view still
            // describe the old model.
            Log.Developer1.Warning($"Can to retrieve {Model.ToEntityType()} with Id({Model.Id}) from DMP.{Environment.NewLine}{exception}");
        }
    }

    public async Task InvalidateItemsAsync()
    {
        // Skipped while a load is running, so the collection is not cleared under an active load
        // and no second load starts.
        if (LoadingItems)
        {
            return;
        }

        ClearItems();
        await LoadItemsAsync();
    }

    private void Initialize()
    {
        this.UpdateFromModel(Model);

        var items = new ObservableCollection<DMPOfflineEntityViewModel>();
        var defaultView = CollectionViewSource.GetDefaultView(items);
        // Sorting is set on the collection's default view, which WPF bindings use when bound
        // straight to the collection, so children show in ascending Name order however they were
        // added.
        defaultView.SortDescriptions.Add(new SortDescription(nameof(Name), ListSortDirection.Ascending));
        Items = items;
    }

    private async Task LoadItemsAsync()
    {
        try
        {
            LoadingItems = true;

            var newItems = await this.GetItemsAsync();
            // Items are added through PostAsync on the view model's synchronization context. The
            // IsDisposed check covers a node disposed while the fetch was running, because
            // ClearItems has already emptied its collection.
            await PostAsync(() =>
            {
                if (IsDisposed)
                {
                    return;
                }

                var items = GetProperty<ObservableCollection<DMPOfflineEntityViewModel>>();
                foreach (var item in newItems)
                {
                    items.Add(item);
                }
            });
        }
        catch (Exception exception)
        {
            Log.Developer1.Warning(
                $"Can to retrieve {Model.ToEntityType()} child items from DMP.{Environment.NewLine}{exception}");
        }
        finally
        {
            // ItemsLoaded is set even after a failure, so the Items getter does not retry on every
            // read. Only ClearItems, through InvalidateItemsAsync or disposal, allows another
            // attempt.
            ItemsLoaded = true;
            LoadingItems = false;
        }
    }

    private void ClearItems()
    {
        // Each child is disposed before the list is cleared, which in turn clears that child's own
        // items, so a whole subtree is released.
        var items = GetProperty<ICollection<DMPOfflineEntityViewModel>>();
        foreach (var item in items)
        {
            item.Dispose();
        }
        items.Clear();
        ItemsLoaded = false;
    }

    private async Task LoadThumbnailAsync()
    {
        LoadingThumbnail = true;

        try
        {
            var thumbnail = await DMPEntities.Thumbnails.GetThumbnailByIdAsync(Model.ThumbnailId, (int)ThumbnailSize, (int)ThumbnailSize);
            // If the service returns no bytes, the current value stays in place, for example the
            // default image.
            if (thumbnail?.Bytes != null)
            {
                Thumbnail = thumbnail.Bytes;
            }
        }
        catch (Exception exception)
        {
            Log.Developer1.Warning(
                $"Can not retrieve thumbnail for {Model.ToEntityType()} with Id({Model.ThumbnailId}) from DMP.{Environment.NewLine}{exception}");
        }
        finally
        {
            // Marked loaded in every case, so a failed fetch is not retried until
            // UpdateThumbnailWhenNeeded resets the flag.
            ThumbnailLoaded = true;
            LoadingThumbnail = false;
        }
    }
}
