/*
 * Copies public instance property values by name from a source object into a new or existing
 * target, deep-cloning nested classes, arrays and generic lists. Each entry point only chooses the
 * list of property names (all source names, an include list, or source names minus an exclude
 * list) and passes it to CloneProperties, which recurses through CloneProperty, CloneClass,
 * CloneArray, CloneList and CopyList. The optional copyProperty callback receives the nesting
 * level (0 for the top object, one more for each nested class) and the property name; returning
 * true keeps the source reference instead of a clone, and a null callback clones everything it
 * can.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Core.Shared.Utilities.Generics
{
    public static class Mapper
    {
        /// <summary>
        /// A null source returns default, which is null for a class; target properties whose names
        /// the source lacks keep whatever the TTarget constructor set.
        /// </summary>
        public static TTarget CloneTo<TTarget>(
            this object source,
            Func<(int level, string propertyName), bool> copyProperty = null)
            where TTarget : new()
        {
            if (source == null)
            {
                return default;
            }

            ICollection<PropertyInfo> sourceProperties = source.GetPublicProperties();
            List<string> sourcePropertyNames = sourceProperties.Select(x => x.Name).ToList();

            var target = new TTarget();
            ICollection<PropertyInfo> targetProperties = target.GetPublicProperties();

            CloneProperties(0, source, sourceProperties, target, targetProperties, sourcePropertyNames, copyProperty);

            return target;
        }

        /// <summary>
        /// The include names are used as given, so a name the source lacks throws
        /// ArgumentException, while a name the target lacks is skipped.
        /// </summary>
        public static TTarget CloneToIncluding<TTarget>(
            this object source,
            string[] includingProperties,
            Func<(int level, string propertyName), bool> copyProperty = null)
            where TTarget : new()
        {
            if (source == null)
            {
                return default;
            }

            ICollection<PropertyInfo> sourceProperties = source.GetPublicProperties();

            var target = new TTarget();
            ICollection<PropertyInfo> targetProperties = target.GetPublicProperties();

            CloneProperties(0, source, sourceProperties, target, targetProperties, includingProperties, copyProperty);

            return target;
        }

        /// <summary>
        /// Except also removes duplicate names, and an exclude name that the source lacks is
        /// ignored rather than raising an error.
        /// </summary>
        public static TTarget CloneToExcluding<TTarget>(
            this object source,
            string[] excludingProperties,
            Func<(int level, string propertyName), bool> copyProperty = null)
            where TTarget : new()
        {
            if (source == null)
            {
                return default;
            }

            ICollection<PropertyInfo> sourceProperties = source.GetPublicProperties();
            List<string> sourcePropertyNames = sourceProperties.Select(x => x.Name).Except(excludingProperties).ToList();

            var target = new TTarget();
            ICollection<PropertyInfo> targetProperties = target.GetPublicProperties();

            CloneProperties(0, source, sourceProperties, target, targetProperties, sourcePropertyNames, copyProperty);

            return target;
        }

        /// <summary>
        /// Changes the existing target in place and returns it; there is no null check, so a null
        /// source or target fails when GetPublicProperties calls GetType on it.
        /// </summary>
        public static TTarget UpdateFrom<TTarget>(
            this TTarget target,
            object source,
            Func<(int level, string propertyName), bool> copyProperty = null)
        {
            ICollection<PropertyInfo> sourceProperties = source.GetPublicProperties();
            string[] sourcePropertyNames = sourceProperties.Select(x => x.Name).ToArray();

            ICollection<PropertyInfo> targetProperties = target.GetPublicProperties();

            CloneProperties(0, source, sourceProperties, target, targetProperties, sourcePropertyNames, copyProperty);

            return target;
        }

        public static TTarget UpdateFromIncluding<TTarget>(
            this TTarget target,
            object source,
            string[] includingProperties,
            Func<(int level, string propertyName), bool> copyProperty = null)
        {
            ICollection<PropertyInfo> sourceProperties = source.GetPublicProperties();

            ICollection<PropertyInfo> targetProperties = target.GetPublicProperties();

            CloneProperties(0, source, sourceProperties, target, targetProperties, includingProperties, copyProperty);

            return target;
        }

        public static TTarget UpdateFromExcluding<TTarget>(
            this TTarget target,
            object source,
            string[] excludingProperties,
            Func<(int level, string propertyName), bool> copyProperty = null)
        {
            ICollection<PropertyInfo> sourceProperties = source.GetPublicProperties();
            List<string> sourcePropertyNames = sourceProperties.Select(x => x.Name).Except(excludingProperties).ToList();

            ICollection<PropertyInfo> targetProperties = target.GetPublicProperties();

            CloneProperties(0, source, sourceProperties, target, targetProperties, sourcePropertyNames, copyProperty);

            return target;
        }

        /// <summary>
        /// Uses the runtime type, so the properties of a derived object are seen even when it is
        /// passed in as a base type.
        /// </summary>
        private static ICollection<PropertyInfo> GetPublicProperties(this object source) =>
            source.GetType().GetPublicProperties();

        /// <summary>
        /// Includes public properties inherited from base classes, and indexers, which
        /// CloneProperty later skips.
        /// </summary>
        private static ICollection<PropertyInfo> GetPublicProperties(this Type type) =>
            type.GetProperties(BindingFlags.Instance | BindingFlags.Public);

        /// <summary>
        /// For each name, a source property that is missing or has no getter throws, a name missing
        /// on the target is skipped, and differing types are accepted only for two arrays whose
        /// element types are both non-string classes.
        /// </summary>
        private static void CloneProperties(
            int level,
            object source,
            ICollection<PropertyInfo> sourceProperties,
            object target,
            ICollection<PropertyInfo> targetProperties,
            IEnumerable<string> propertyNames,
            Func<(int level, string propertyName), bool> copyProperty)
        {
            // The default callback answers false for every property, so every nested value that
            // can be cloned is cloned rather than shared.
            copyProperty ??= _ => false;

            foreach (string propertyName in propertyNames)
            {
                PropertyInfo sourceProperty = sourceProperties.FirstOrDefault(x => x.Name == propertyName);
                if (sourceProperty == null)
                {
                    throw new ArgumentException($"Source object does not have a public property with name {propertyName}");
                }

                if (!sourceProperty.CanRead)
                {
                    throw new ArgumentException($"Source property does not have a public Get method with name {propertyName}");
                }

                PropertyInfo targetProperty = targetProperties.FirstOrDefault(x => x.Name == propertyName);
                if (targetProperty == null)
                {
                    continue;
                }

                if (sourceProperty.PropertyType != targetProperty.PropertyType)
                {
                    if (!TryCloneArray(level, source, sourceProperty, target, targetProperty, copyProperty))
                    {
                        throw new ArgumentException("Source and Target property types are different");
                    }

                    continue;
                }

                // Only reached when the types match, so arrays handled by TryCloneArray are not
                // set again by CloneProperty.
                CloneProperty(level, source, target, sourceProperty, targetProperty, copyProperty);
            }
        }

        /// <summary>
        /// Returns false, which makes the caller throw, when the target has no setter or the types
        /// are not two arrays of class elements. Unlike CloneProperty it does not consult
        /// copyProperty, so such arrays are always cloned.
        /// </summary>
        private static bool TryCloneArray(
            int level,
            object source,
            PropertyInfo sourceProperty,
            object target,
            PropertyInfo targetProperty,
            Func<(int level, string propertyName), bool> copyProperty)
        {
            if (!targetProperty.CanWrite ||
                !SourceAndTargetAreArraysWithClasses(sourceProperty.PropertyType, targetProperty.PropertyType))
            {
                return false;
            }

            object sourceValue = sourceProperty.GetValue(source);
            // A null source array leaves the target property unchanged instead of setting it to
            // null.
            if (sourceValue == null)
            {
                return true;
            }

            object clone = CloneArray(
                level,
                sourceProperty.PropertyType,
                targetProperty.PropertyType,
                sourceValue,
                copyProperty);

            targetProperty.SetValue(target, clone);
            return true;
        }

        private static void CloneProperty(
            int level,
            object source,
            object target,
            PropertyInfo sourceProperty,
            PropertyInfo targetProperty,
            Func<(int level, string propertyName), bool> copyProperty)
        {
            // Indexed properties are skipped because GetValue without index arguments cannot read
            // them.
            if (sourceProperty.GetIndexParameters().Length > 0)
            {
                return;
            }

            object sourceValue = sourceProperty.GetValue(source);
            object clonedValue = sourceValue;

            // A null value is written through as null when the target has a setter.
            if (sourceValue == null)
            {
                if (targetProperty.CanWrite)
                {
                    targetProperty.SetValue(target, null);
                }

                return;
            }

            if (sourceProperty.PropertyType.IsArray)
            {
                // Answering true here leaves clonedValue as the source reference, so both objects
                // share one array.
                if (!copyProperty((level, sourceProperty.Name)))
                {
                    clonedValue = CloneArray(
                        level,
                        sourceProperty.PropertyType,
                        targetProperty.PropertyType,
                        sourceValue,
                        copyProperty);
                }
            }
            else if (sourceProperty.PropertyType == typeof(string))
            {
                // Skip, this is copied by cloning references
            }
            else if (sourceProperty.PropertyType == typeof(object))
            {
                // Dynamic value
                Type actualSourcePropertyType = sourceValue.GetType();
                // A value held in an object-typed property is cloned by its runtime type, but only
                // when that type is a class with a parameterless constructor and not a list.
                // Otherwise the reference is shared.
                if (actualSourcePropertyType.IsClass &&
                    !(sourceValue is IList) &&
                    !copyProperty((level, sourceProperty.Name)) &&
                    actualSourcePropertyType.GetConstructor(Type.EmptyTypes) != null)
                {
                    clonedValue = CloneClass(
                        level,
                        actualSourcePropertyType,
                        actualSourcePropertyType,
                        sourceValue,
                        copyProperty);
                }
            }
            else
            {
                // Lists are checked before other classes so a list is rebuilt element by element
                // rather than cloned through its properties.
                var sourceList = sourceValue as IList;
                if (sourceList != null)
                {
                    // When the target list property has no setter, its existing list is cleared
                    // and refilled in place; the element type is the first generic argument of the
                    // source property type.
                    if (!targetProperty.CanWrite)
                    {
                        clonedValue = targetProperty.GetValue(target);

                        var targetList = clonedValue as IList;
                        if (targetList != null)
                        {
                            CopyList(
                                level,
                                sourceList,
                                targetList,
                                sourceProperty.PropertyType.GetGenericArguments()[0],
                                copyProperty);
                        }
                    }
                    else if (!copyProperty((level, sourceProperty.Name)))
                    {
                        clonedValue = CloneList(level, sourceProperty.PropertyType, sourceList, copyProperty);
                    }
                }
                else
                {
                    // Only classes with a parameterless constructor are cloned; value types,
                    // classes without one and values the callback chooses to share are assigned as
                    // they are.
                    if (sourceProperty.PropertyType.IsClass &&
                        sourceProperty.PropertyType != typeof(string) &&
                        !copyProperty((level, sourceProperty.Name)) &&
                        sourceProperty.PropertyType.GetConstructor(Type.EmptyTypes) != null)
                    {
                        clonedValue = CloneClass(
                            level,
                            sourceProperty.PropertyType,
                            sourceProperty.PropertyType,
                            sourceValue,
                            copyProperty);
                    }
                }
            }

            // A target without a setter gets nothing here, so for read-only properties only the
            // in-place list fill above has any effect.
            if (targetProperty.CanWrite)
            {
                targetProperty.SetValue(target, clonedValue);
            }
        }

        /// <summary>
        /// Creates targetType through its parameterless constructor and copies every public
        /// property of sourceType into it one level deeper. Example: for a top-level property Child
        /// the callback sees (0, Child), and Child's own properties are then asked about at level
        /// 1.
        /// </summary>
        private static object CloneClass(
            int level,
            Type sourceType,
            Type targetType,
            object sourceValue,
            Func<(int level, string propertyName), bool> copyProperty)
        {
            ICollection<PropertyInfo> sourceProperties = sourceType.GetPublicProperties();
            List<string> sourcePropertyNames = sourceProperties.Select(x => x.Name).ToList();

            object cloned = Activator.CreateInstance(targetType);

            ICollection<PropertyInfo> targetProperties = targetType.GetPublicProperties();
            CloneProperties(
                level + 1,
                sourceValue,
                sourceProperties,
                cloned,
                targetProperties,
                sourcePropertyNames,
                copyProperty);

            return cloned;
        }

        /// <summary>
        /// Builds a new one-dimensional array of the target element type with the same length;
        /// non-string class elements are cloned into the target element type, and other elements
        /// are copied as they are.
        /// </summary>
        private static object CloneArray(
            int level,
            Type sourceType,
            Type targetType,
            object sourceValue,
            Func<(int level, string propertyName), bool> copyProperty)
        {
            if (sourceType.GetArrayRank() > 1)
            {
                // Arrays of rank 2 or higher are rejected before any copying starts.
                throw new NotSupportedException("Multi-dimensional arrays are not supported");
            }

            Type sourceElementType = sourceType.GetElementType();
            if (sourceElementType == null)
            {
                throw new InvalidOperationException($"{sourceType}.GetElementType() returned null");
            }

            Type targetElementType = targetType.GetElementType();
            if (targetElementType == null)
            {
                throw new InvalidOperationException($"{targetType}.GetElementType() returned null");
            }

            var sourceArray = (Array)sourceValue;
            Array targetArray = Array.CreateInstance(targetElementType, sourceArray.Length);

            for (int i = 0; i < sourceArray.Length; i++)
            {
                object sourceElement = sourceArray.GetValue(i);
                object targetElement = sourceElement;
                if (sourceElement != null && targetElementType.IsClass && targetElementType != typeof(string))
                {
                    // The level is not increased here; CloneClass adds one itself. A null element
                    // is copied as null.
                    targetElement = CloneClass(
                        level,
                        sourceElementType,
                        targetElementType,
                        sourceElement,
                        copyProperty);
                }

                targetArray.SetValue(targetElement, i);
            }

            return targetArray;
        }

        private static object CloneList(
            int level,
            Type sourceType,
            object sourceValue,
            Func<(int level, string propertyName), bool> copyProperty)
        {
            Type sourceElementType = sourceType.GetGenericArguments()[0];

            var sourceList = (IList)sourceValue;

            // An interface type such as IList<Foo> becomes List<Foo>; a concrete generic type such
            // as Collection<Foo> is recreated from the same generic definition through its
            // parameterless constructor.
            Type listType = sourceType.IsInterface ? typeof(List<>) : sourceType.GetGenericTypeDefinition();
            var list = (IList)Activator.CreateInstance(listType.MakeGenericType(sourceElementType));
            CopyList(level, sourceList, list, sourceElementType, copyProperty);
            return list;
        }

        private static void CopyList(
            int level,
            IEnumerable sourceList,
            IList targetList,
            Type elementType,
            Func<(int level, string propertyName), bool> copyProperty)
        {
            // Fixed-size lists such as arrays cannot be cleared or added to, so they are left as
            // they are.
            if (targetList.IsFixedSize)
            {
                return;
            }

            // Clearing first means the target ends up holding exactly the source elements in
            // source order, even if it held items before.
            targetList.Clear();
            foreach (object sourceElement in sourceList)
            {
                object targetElement = sourceElement;
                if (sourceElement != null && elementType.IsClass && elementType != typeof(string))
                {
                    // Each non-string class element is cloned as the declared element type, not
                    // its runtime type, so only that type's public properties are copied and it
                    // needs a parameterless constructor.
                    targetElement = CloneClass(level, elementType, elementType, sourceElement, copyProperty);
                }

                targetList.Add(targetElement);
            }
        }

        /// <summary>
        /// Both types must be arrays and both element types must be classes other than string;
        /// Foo[] and Bar[] qualify, but string[] and Bar[] do not.
        /// </summary>
        private static bool SourceAndTargetAreArraysWithClasses(Type source, Type target)
        {
            if (!source.IsArray || !target.IsArray)
            {
                return false;
            }

            Type sourceElementType = source.GetElementType();
            Type targetElementType = target.GetElementType();

            return sourceElementType != null &&
                   sourceElementType.IsClass &&
                   sourceElementType != typeof(string) &&
                   targetElementType != null &&
                   targetElementType.IsClass &&
                   targetElementType != typeof(string);
        }
    }
}
