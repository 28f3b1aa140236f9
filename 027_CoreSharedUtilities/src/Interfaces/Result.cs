/*
 * Models the outcome of an operation without using exceptions. A result is either a success, with
 * no error, or a failure, with an error message and a flag that says whether a retry makes sense.
 * The static Ok and Fail factories are the normal way to create results, including the typed
 * Result<T> ones.
 */
using System;

namespace Core.Shared.Utilities.Interfaces
{
    public class Result
    {
        public bool IsSuccess { get; }
        public string Error { get; }
        public bool IsFailure => !IsSuccess;
        public bool CanBeRetried { get; }

        /// <summary>
        /// Enforces these rules: a success must have an empty or null error and cannot be retried,
        /// and a failure must have a non-empty error. Fail(null) or Fail("") therefore throws
        /// ArgumentException.
        /// </summary>
        protected Result(bool isSuccess, string error, bool canBeRetried)
        {
            if (isSuccess && !string.IsNullOrEmpty(error))
            {
                throw new ArgumentException("When succeeded you should not pass an error message.");
            }

            if (isSuccess && canBeRetried)
            {
                throw new ArgumentException("When succeeded the operation should not be retried.");
            }

            if (!isSuccess && string.IsNullOrEmpty(error))
            {
                throw new ArgumentException("When failed you need to pass an error message.");
            }

            IsSuccess = isSuccess;
            Error = error;
            CanBeRetried = canBeRetried;
        }

        //=====================================================

        public static Result Fail(string message, bool canBeRetried = false)
        {
            return new Result(false, message, canBeRetried);
        }

        public static Result<T> Fail<T>(string message, bool canBeRetried = false)
        {
            return new Result<T>(default(T), false, message, canBeRetried);
        }

        /// <summary>
        /// Passes string.Empty, which meets the success rule because IsNullOrEmpty treats it as
        /// having no error.
        /// </summary>
        public static Result Ok()
        {
            return new Result(true, string.Empty, false);
        }

        public static Result<T> Ok<T>(T value)
        {
            return new Result<T>(value, true, string.Empty, false);
        }
    }
}
