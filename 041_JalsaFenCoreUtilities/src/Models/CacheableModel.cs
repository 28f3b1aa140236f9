/*
 * Memoizes computed property values per instance, keyed by the calling member's name, under one
 * lock. A derived getter calls CacheProperty with a factory: the first call stores the result, and
 * later calls return it until InvalidateCacheProperty or InvalidateCache removes it. Both
 * constructors push InvalidateCache onto DisposeStack.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Models
{
	public class CacheableModel : DisposableObjectBase
	{
		#region Private Properties

		/// <summary>
		/// Name of the property whose factory is running now, used to reject a factory that asks
		/// for its own property.
		/// </summary>
		private string CachingProperty { get; set; }

		private object Synchronization { get; } = new object();

		private Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();

		#endregion

		#region Constructors

		public CacheableModel()
		{
			PushInvalidateCache();
		}

		public CacheableModel(IDisposeStack disposeStack)
			: base(disposeStack)
		{
			PushInvalidateCache();
		}

		#endregion

		#region Protected Methods

		protected T CacheProperty<T>(Func<T> cacheFunc, [CallerMemberName] string propertyName = null)
		{
			if (IsDisposed)
				throw new ObjectDisposedException(nameof(CacheableModel));

			propertyName.ThrowWhenNullOrEmpty(nameof(propertyName));

			lock (Synchronization)
			{
				// Null results are stored too, so a factory that returns null still runs only
				// once.
				if (Properties.TryGetValue(propertyName, out object value))
					return (T)value;

				if (CachingProperty == propertyName)
					throw new InvalidOperationException($"Re-entrant caching of '{propertyName}' is not allowed.");

				try
				{
					CachingProperty = propertyName;
					T property = cacheFunc.Invoke();
					Properties.Add(propertyName, property);

					return property;
				}
				finally
				{
					// This is cleared even when the factory throws. Nothing is stored in that
					// case, so the next call runs the factory again.
					CachingProperty = null;
				}
			}
		}

		/// <summary>
		/// IsCached and InvalidateCacheProperty default to the caller's name, so any member other
		/// than the property itself must pass the name explicitly.
		/// </summary>
		protected bool IsCached([CallerMemberName] string propertyName = null)
		{
			propertyName.ThrowWhenNullOrEmpty(nameof(propertyName));

			lock (Synchronization)
			{
				return Properties.ContainsKey(propertyName);
			}
		}

		protected void InvalidateCacheProperty([CallerMemberName] string propertyName = null)
		{
			propertyName.ThrowWhenNullOrEmpty(nameof(propertyName));

			lock (Synchronization)
			{
				Properties.Remove(propertyName);
			}
		}

		protected void InvalidateCache()
		{
			lock (Synchronization)
			{
				Properties.Clear();
			}
		}

		#endregion

		#region Private Methods

		private void PushInvalidateCache()
		{
			DisposeStack.Push(new DisposableAction(InvalidateCache));
		} 

		#endregion
	}
}
