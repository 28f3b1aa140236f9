/*
 * Generic node view model that keeps the business model it mirrors and, on Refresh, copies the
 * model's values into the bindable properties, messages included. Derived view models override
 * Refresh or RefreshMessages to add their own values.
 */
using System.Threading;
using JalsaFen.Core.Utilities.Extensions;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic;

namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.ViewModels
{
    public class NodeViewModel<T> : NodeViewModel
    where T : TrafficLightNode
    {
        protected T Model { get; private set; }

        public string[] Messages
        {
            get { return GetProperty<string[]>(); }
            protected set { SetProperty(value, _ => RaisePropertyChanged(nameof(HasMessages))); }
        }

        public bool HasMessages => !Messages.IsNullOrEmpty();

        public NodeViewModel(SynchronizationContext synchronizationContext, T model)
            : base(synchronizationContext, model.ProviderId, model.Name, model.State)
        {
            Model = model;
        }

        /// <summary>
        /// Passing a model replaces the stored one, while calling without an argument re-reads the
        /// current Model.
        /// </summary>
        public virtual void Refresh(T model = null)
        {
            if (model != null)
            {
                Model = model;            
            }

            if (Model == null)
            {
                return;
            }

            Name = Model.Name;
            State = Model.State;
            EstimatedDuration = Model.EstimatedDuration;
            RefreshMessages(Model.Messages);
        }

        protected virtual void RefreshMessages(string[] messages)
        {
            // Messages is assigned only when ContentIsSameAs reports a difference, so HasMessages
            // is not re-raised for unchanged text.
            if (!Messages.ContentIsSameAs(messages))
            {
                Messages = messages;
            }
        }
    }
}
