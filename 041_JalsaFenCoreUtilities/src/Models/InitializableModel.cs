/*
 * Same lazy, one-time Initialize pattern as InitializableDisposableModel, but with no disposal
 * check; if Initialize throws, Initialized stays false and the next call retries.
 */
using System;

namespace JalsaFen.Core.Utilities.Models
{
	public abstract class InitializableModel
	{
		#region Protected Properties

		protected bool Initialized { get; private set; }

		#endregion

		#region Protected Methods

		protected void EnsureInitialized(Action action)
		{
			EnsureInitialized(() =>
			{
				action();
				return true;
			});
		}

		protected T EnsureInitialized<T>(Func<T> function)
		{
			if (!Initialized)
			{
				Initialize();
				Initialized = true;
			}

			return function();
		}

		protected abstract void Initialize();

		#endregion
	}
}
