/*
 * Argument guards that throw on null or empty input, plus reflection helpers that read, write and
 * summarize public properties by name. Property lookups go through GetPropertyInfo and report
 * problems as failed Results instead of exceptions. GetPropertiesSummary is the exception: it uses
 * reflection directly and lets errors from property getters propagate.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Resources;

namespace Core.Shared.Utilities.Extensions
{
    public static class GenericsUtils
    {
        /// <summary>
        /// Returns the instance unchanged so it can be used inline in assignments.
        /// </summary>
        public static T ThrowWhenNull<T>(this T instance, string propertyName)
            where T : class
        {
            if (instance == null)
            {
                throw new ArgumentNullException(propertyName);
            }

            return instance;
        }

        /// <summary>
        /// Null throws ArgumentNullException and "" throws ArgumentException, both with the same
        /// formatted message. Whitespace-only strings pass.
        /// </summary>
        public static string ThrowWhenNullOrEmpty(this string value, string propertyName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(propertyName, Messages.PropertyCanNotBeNullOrEmpty.FormatInvariant(propertyName));
            }

            if (value == string.Empty)
            {
                throw new ArgumentException(Messages.PropertyCanNotBeNullOrEmpty.FormatInvariant(propertyName), propertyName);
            }

            return value;
        }

        public static Result<T> GetPropertyValue<T>(this object instance, string propertyName)
        {
            Result<PropertyInfo> propertyInfoResult = instance.GetPropertyInfo(propertyName);
            if (!propertyInfoResult.IsSuccess)
            {
                return Result.Fail<T>(propertyInfoResult.Error);
            }

            try
            {
                var value = propertyInfoResult.Value.GetValue(instance);
                // The cast sits inside the try, so a type mismatch becomes a failed Result rather
                // than an InvalidCastException. A property whose value is null is also reported as
                // a failure.
                return value != null
                    ? Result.Ok((T) value)
                    : Result.Fail<T>("Value for " + propertyName + " can not be retrieved");
            }
            catch (Exception e)
            {
                return Result.Fail<T>("Value for " + propertyName + " can not be retrieved: " + e.Message);
            }
        }

        public static Result SetPropertyValue<T>(this object instance, string propertyName, T value)
        {
            Result<PropertyInfo> propertyInfoResult = instance.GetPropertyInfo(propertyName);
            if (!propertyInfoResult.IsSuccess)
            {
                return Result.Fail<T>(propertyInfoResult.Error);
            }

            try
            {
                // Exceptions from the setter, such as a wrong value type or a read-only property,
                // are returned as a failed Result.
                propertyInfoResult.Value.SetValue(instance, value);
                return Result.Ok();
            }
            catch (Exception e)
            {
                return Result.Fail("Value for " + propertyName + " can not be set: " + e.Message);
            }
        }

        public static Result<PropertyInfo> GetPropertyInfo(this object instance, string propertyName)
        {
            var type = instance.GetType();

            try
            {
                // Only public properties are found, and the name must match exactly. The catch
                // turns lookup exceptions, such as an ambiguous match, into a failure that names
                // the property and type.
                var propertyInfo = type.GetProperty(propertyName);
                return propertyInfo != null
                    ? Result.Ok(propertyInfo)
                    : Result.Fail<PropertyInfo>($"{propertyName} is not available in {type}");
            }
            catch (Exception e)
            {
                return Result.Fail<PropertyInfo>($"{propertyName} is not available in {type}: {e.Message}");
            }
        }

        public static string GetPropertiesSummary(this object instance, params string[] properties)
        {
            var sb = new StringBuilder();

            PropertyInfo[] instanceProperties = instance.GetType().GetProperties();
            foreach (var property in properties)
            {
                // Requested names that match no property are skipped silently. Each match writes
                // one line, such as "Name: value", in the order the names were requested.
                var propertyInfo = instanceProperties.FirstOrDefault(x => x.Name == property);
                if (propertyInfo == null)
                {
                    continue;
                }

                sb.AppendLine($"{property}: {propertyInfo.GetValue(instance)}");
            }

            return sb.ToString();
        }
    }
}
