/*
 * Adds a payload to Result so that an operation can return either a value or an error.
 */
using System;

namespace Core.Shared.Utilities.Interfaces
{
    public sealed class Result<T> : Result
    {
        private readonly T _value;

        /// <summary>
        /// Reading Value on a failed result throws InvalidOperationException, so check IsSuccess or
        /// IsFailure first. A successful result may still carry a null value.
        /// </summary>
        public T Value
        {
            get
            {
                if (!IsSuccess)
                {
                    throw new InvalidOperationException();
                }
                return _value;
            }
        }

        public Result(T value, bool isSuccess, string error, bool canBeRetried) : base(isSuccess, error, canBeRetried)
        {
            _value = value;
        }
    }
}
