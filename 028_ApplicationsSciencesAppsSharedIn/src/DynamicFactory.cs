/*
 * Maps string keys to constructor delegates so objects can be created by name, with or without a
 * parameter passed to the delegate. Register adds each key once, since Dictionary.Add throws on a
 * duplicate or null key. Create looks the key up and invokes its delegate, and throws
 * ArgumentException when the key is not registered.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Generic factory with a surrogate key.
    /// </summary>
    /// <typeparam name="TParam">Parameter passed to the created object.</typeparam>
    /// <typeparam name="TType">Base type of produce objects.</typeparam>
    public class DynamicFactory<TParam, TType>
    {
        private readonly Dictionary<string, Func<TParam, TType>> dict = new Dictionary<string, Func<TParam, TType>>();

        public TType Create(string key, TParam param)
        {
            if (this.dict.TryGetValue(key, out Func<TParam, TType> ctor))
            {
                return ctor(param);
            }

            throw new ArgumentException("No type registered for this key. \"" + (key ?? "key is null") + "\"", nameof(key));
        }

        public void Register(string key, Func<TParam, TType> ctor)
        {
            // A registration can't be replaced; registering an existing key again throws
            // ArgumentException.
            this.dict.Add(key, ctor);
        }
    }

    /// <inheritdoc />
    public class DynamicFactory<TType>
    {
        private readonly Dictionary<string, Func<TType>> dict = new Dictionary<string, Func<TType>>();

        public TType Create(string key)
        {
            if (this.dict.TryGetValue(key, out Func<TType> ctor))
            {
                return ctor();
            }

            // Unlike the parameterized factory, this message does not name the missing key.
            throw new ArgumentException("No type registered for this key");
        }

        public void Register(string key, Func<TType> ctor)
        {
            this.dict.Add(key, ctor);
        }
    }
}
