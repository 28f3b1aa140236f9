/*
 * Base class for disposable models that run Initialize lazily and once, before the first operation
 * passed to EnsureInitialized, and that refuse work after disposal.
 */
using System;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Models
{
	public abstract class InitializableDisposableModel : DisposableObjectBase
	{
		#region Protected Properties

		protected bool Initialized { get; private set; }

		#endregion

		#region Constructors

		protected InitializableDisposableModel()
		{
		}

		protected InitializableDisposableModel(IDisposeStack disposeStack)
			: base(disposeStack)
		{
		}

		#endregion

		#region Public Methods

		protected void EnsureInitialized(Action action)
		{
			// The Action overload wraps the action in a function whose result is thrown away.
			EnsureInitialized(() =>
			{
				action();
				return true;
			});
		}

		protected T EnsureInitialized<T>(Func<T> function)
		{
			if (IsDisposed)
				throw new ObjectDisposedException(nameof(InitializableDisposableModel));

			// Initialized is set only after Initialize returns, so if Initialize throws, the next
			// call tries again.
			if (!Initialized)
			{
				Initialize();
				Initialized = true;
			}

			return function();
		}

		#endregion

		#region Protected Methods

		protected abstract void Initialize();

		#endregion
	}
}
