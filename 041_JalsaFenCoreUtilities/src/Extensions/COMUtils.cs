/*
 * Helpers for COM objects used from .NET: releasing runtime callable wrappers, deriving a value
 * from a COM object and then releasing the source, and casting. The Try overloads run a COM call
 * and translate its failures. A released wrapper becomes ObjectDisposedException. Exceptions of a
 * chosen base type can be recovered, suppressed, rethrown or wrapped in another exception type,
 * and an optional final action runs on every exit.
 */
using System;
using System.Runtime.InteropServices;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.Core.Utilities.Tasks;

namespace JalsaFen.Core.Utilities.Extensions
{
    public static class COMUtils
    {
        public static event Action<object> ReleaseCOMInstanceCalled;

        /// <summary>
        /// If the object is a COM Object, the count of reference counter gets decremented by 1
        /// </summary>
        public static void ReleaseCOMInstance(this object comInstance)
        {
            // Subscribers are notified before any check, so they also see null and non-COM
            // arguments.
            ReleaseCOMInstanceCalled?.Invoke(comInstance);

            if (comInstance == null)
            {
                return;
            }

            if (!Marshal.IsComObject(comInstance))
            {
                return;
            }

            Marshal.ReleaseComObject(comInstance);
        }

        public static TResult ReleaseCOMInstance<T, TResult>(this T comInstance, Func<T, TResult> createFunc,
            bool releaseCOMInstance = true)
        {
            // The value is produced first, so the source is still alive while createFunc reads
            // from it. The source is released afterwards, for example when a child is fetched from
            // a parent and the parent is then released.
            var result = createFunc(comInstance);
            if (releaseCOMInstance)
            {
                ReleaseCOMInstance(comInstance);
            }

            return result;
        }

        /// <summary>
        /// When the returned wrapper is disposed, the created object is released, not the source;
        /// no dispose stack is involved.
        /// </summary>
        public static IDisposable<TResult> ToDisposableCOMInstance<T, TResult>(this T source, Func<T, TResult> createFunc)
            where TResult : class
            => new DisposableFunction<TResult>
            (
                () => createFunc(source),
                x => x.ReleaseCOMInstance()
            );

        public static T As<T>(this object instance) where T : class
            => instance as T;

        /// <summary>
        /// Succeeds with the cast object or fails with a message that names both types; an
        /// unsupported cast does not throw.
        /// </summary>
        public static Result<T> Supports<T>(this object instance) where T : class
            => As<T>(instance) is T castedObject
                ? Result.Ok(castedObject)
                : (Result<T>)Result.Failed($"Can not cast {instance.GetType()} to {typeof(T)}.");



        public static void Try
        (
            Action comAction,
            Type                    rethrowExceptionType             = null,
            Func<Exception, string> messageOverrideFunc              = null,
            Type                    catchExceptionBaseType           = null,
            bool                    rethrowInvalidComObjectException = true,
            Action                  finalAction                      = null,
            Func<Exception, bool>   recoverFunction                  = null
        )
            => Try
            (
                () =>
                {
                    comAction.Invoke();
                    return true;
                },
                rethrowExceptionType,
                messageOverrideFunc,
                catchExceptionBaseType,
                rethrowInvalidComObjectException,
                finalAction,
                x => (recoverFunction?.Invoke(x) ?? false, false)
            );


        public static TResult Try<TResult>
        (
            Func<TResult>                     comFunction,
            Type                              rethrowExceptionType             = null,
            Func<Exception, string>           messageOverrideFunc              = null,
            Type                              catchExceptionBaseType           = null,
            bool                              rethrowInvalidComObjectException = true,
            Action                            finalAction                      = null,
            Func<Exception, (bool,TResult)>   recoverFunction                  = null,
            bool                              suppressThrow                    = false
        )
        {
            // When no base type is given, only COMException and its subclasses reach the recovery
            // and rethrow logic; all other exceptions propagate unchanged.
            catchExceptionBaseType = catchExceptionBaseType ?? typeof(COMException);
            try
            {
                return comFunction();
            }
            catch (InvalidComObjectException e) when (rethrowInvalidComObjectException)
            {
                // Turns use of a released wrapper into ObjectDisposedException. When the flag is
                // off, that exception is handled only if it matches the base type.
                throw new ObjectDisposedException
                (
                 "COM object has been released already by owner, which is probably Disposed.",
                    e
                );
            }
            catch (Exception e)
            when (e.GetType().IsSameAsOrDerivedFrom(catchExceptionBaseType))
            {
                if (recoverFunction != null)
                {
                    var (recovered, recoveredResult) = recoverFunction(e);
                    if (recovered)
                    {
                        return recoveredResult;
                    }
                }

                // suppressThrow hands the caller the default value instead of an exception.
                if (suppressThrow)
                {
                    return default;
                }

                // Without a replacement type, the original exception is rethrown with its stack
                // trace kept.
                if (rethrowExceptionType == null)
                {
                    throw;
                }
                if (!typeof(Exception).IsAssignableFrom(rethrowExceptionType))
                {
                    throw new ArgumentException
                    (
                        $"rethrowExceptionType({rethrowExceptionType}) is not an Exception",
                        nameof(rethrowExceptionType),
                        e
                    );
                }

                // The replacement type needs a constructor that takes (string, Exception);
                // otherwise Activator throws MissingMethodException. The message comes from
                // messageOverrideFunc when one is given, and from the original exception
                // otherwise. The original exception becomes the inner exception.
                throw (Exception) Activator.CreateInstance(rethrowExceptionType, messageOverrideFunc?.Invoke(e) ?? e.Message, e);
            }
            finally
            {
                // Runs on every exit: a normal return, a recovery, a suppression and every throw.
                finalAction?.Invoke();
            }
        }

        /// <summary>
        /// IsSubclassOf is false for the type itself, hence the equality check. For example,
        /// COMException passes both for base COMException and for base ExternalException.
        /// </summary>
        public static bool IsSameAsOrDerivedFrom
            (this Type candidateType, Type baseType)
            => candidateType.IsSubclassOf(baseType) || candidateType == baseType;
    }
}
