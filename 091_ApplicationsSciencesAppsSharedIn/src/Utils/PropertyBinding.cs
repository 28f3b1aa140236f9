/*
 * Builds property links through a fluent chain. Bind captures the target and the source, Property
 * turns the source lambda into a PropertyInfo, and To turns the target lambda into one, copies the
 * value once and subscribes to the source's PropertyChanged. TwoWay, on the returned link, also
 * subscribes to the target's PropertyChanged. Values are read and written by reflection, so each
 * lambda must be a plain property access whose property has both a getter and a setter on the side
 * that is written.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// Keeps a property of a target in step with a property of an observable source:
    /// <c>target.Bind(source).Property(s =&gt; s.A).To(t =&gt; t.B)</c> copies A to B now and at each
    /// change of A; <c>TwoWay()</c> also copies B back to A at each change of B.
    /// </summary>
    public static class PropertyBinding
    {
        /// <summary>
        /// The target can be any object, but the source must raise PropertyChanged, because To
        /// subscribes to it.
        /// </summary>
        public static SourceBinding<TTarget, TSource> Bind<TTarget, TSource>(this TTarget target, TSource source)
            where TSource : INotifyPropertyChanged
        {
            return new SourceBinding<TTarget, TSource>(target, source);
        }

        public sealed class SourceBinding<TTarget, TSource> where TSource : INotifyPropertyChanged
        {
            private readonly TTarget target;
            private readonly TSource source;

            internal SourceBinding(TTarget target, TSource source)
            {
                this.target = target;
                this.source = source;
            }

            /// <summary>
            /// The lambda is reduced to its property at once. Its TValue then fixes the type that
            /// the target lambda in To must have.
            /// </summary>
            public PropertySourceBinding<TValue> Property<TValue>(Expression<Func<TSource, TValue>> sourceProperty)
            {
                return new PropertySourceBinding<TValue>(this, PropertyOf(sourceProperty));
            }

            public sealed class PropertySourceBinding<TValue>
            {
                private readonly SourceBinding<TTarget, TSource> binding;
                private readonly PropertyInfo sourceProperty;

                internal PropertySourceBinding(SourceBinding<TTarget, TSource> binding, PropertyInfo sourceProperty)
                {
                    this.binding = binding;
                    this.sourceProperty = sourceProperty;
                }

                /// <summary>
                /// Both PropertyInfos come from the lambdas, so the target property's type matches
                /// TValue.
                /// </summary>
                public PropertyBindingLink To(Expression<Func<TTarget, TValue>> targetProperty)
                {
                    var link = new PropertyBindingLink(binding.target, binding.source, PropertyOf(targetProperty), sourceProperty);
                    // The first copy makes the target equal to the source before any change event
                    // arrives.
                    link.CopyToTarget();
                    binding.source.PropertyChanged += (s, e) =>
                    {
                        // Only events named exactly after the source property copy the value. An
                        // event with a null or empty name, which tells that all properties
                        // changed, copies nothing.
                        if (e.PropertyName == sourceProperty.Name)
                        {
                            link.CopyToTarget();
                        }
                    };
                    return link;
                }
            }
        }

        public sealed class PropertyBindingLink
        {
            private readonly object target;
            private readonly object source;
            private readonly PropertyInfo targetProperty;
            private readonly PropertyInfo sourceProperty;

            internal PropertyBindingLink(object target, object source, PropertyInfo targetProperty, PropertyInfo sourceProperty)
            {
                this.target = target;
                this.source = source;
                this.targetProperty = targetProperty;
                this.sourceProperty = sourceProperty;
            }

            /// <summary>
            /// There is no equality check here, so each matching source event writes the target,
            /// even with the same value.
            /// </summary>
            internal void CopyToTarget() => targetProperty.SetValue(target, sourceProperty.GetValue(source));

            /// <summary>
            /// Also copies the target's property back to the source when the target tells of its change.
            /// </summary>
            public void TwoWay()
            {
                // A target that does not raise PropertyChanged gets no back link, and the call
                // does nothing.
                if (target is INotifyPropertyChanged notifying)
                {
                    notifying.PropertyChanged += (s, e) =>
                    {
                        // The comparison stops a loop. When a source change is copied to the
                        // target and the target raises its event, both values are already equal,
                        // so nothing is written back.
                        if (e.PropertyName == targetProperty.Name && !Equals(sourceProperty.GetValue(source), targetProperty.GetValue(target)))
                        {
                            sourceProperty.SetValue(source, targetProperty.GetValue(target));
                        }
                    };
                }
            }
        }

        private static PropertyInfo PropertyOf(LambdaExpression expression)
        {
            // A conversion such as s => (double)s.Count compiles to Convert(s.Count), so the
            // operand is taken. A body that is not a member access makes the cast throw
            // InvalidCastException, and so does a field.
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return (PropertyInfo)((MemberExpression)body).Member;
        }
    }
}
