// Stand-in for Rendario.Wpf.ViewModels.ViewModel of the host's WPF library: a view model that
// notifies its property changes, and raises a dependent property when a property it reads changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Rendario.Wpf.ViewModels
{
    public abstract class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        protected bool SetPropertyValue<T>(Expression<Func<T>> property, ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
            return true;
        }

        /// <summary>
        /// When the source property changes on the object that holds it at registration, the
        /// dependent property is raised and the handler called.
        /// </summary>
        protected void RegisterPropertyValueChange<TDependent, TSource>(Expression<Func<TDependent>> dependent, Expression<Func<TSource>> source, Action onChanged)
        {
            string dependentName = ((MemberExpression)dependent.Body).Member.Name;
            var sourceMember = (MemberExpression)source.Body;
            object owner = sourceMember.Expression == null ? null : Expression.Lambda<Func<object>>(Expression.Convert(sourceMember.Expression, typeof(object))).Compile()();
            if (owner is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == sourceMember.Member.Name)
                    {
                        OnPropertyChanged(new PropertyChangedEventArgs(dependentName));
                        onChanged?.Invoke();
                    }
                };
            }
        }
    }
}
