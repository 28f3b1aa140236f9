/*
 * Result carries a success flag and a message, and Result<T> adds a value; both refuse a failure
 * that has no message. A failed Result converts implicitly to any Result<T>, which lets a method
 * returning Result<T> write return Result.Failed(...), as ProcessHelper.StartProcess does.
 */
using System;

namespace JalsaFen.Core.Utilities.Tasks
{
	public class Result
	{
		#region Factory

		public static Result Ok()
		{
			// Successful results carry an empty message, not null.
			return new Result(succeeded: true, message: string.Empty);
		}

		public static Result<T> Ok<T>(T value)
		{
			return new Result<T>(succeeded: true, value: value, message: string.Empty);
		}

		public static Result Failed(string message)
		{
			return new Result(succeeded: false, message: message);
		}

		#endregion

		#region Constructor

		public Result(bool succeeded, string message)
		{
			if (!succeeded && string.IsNullOrEmpty(message))
				throw new ArgumentException("When failed you need to pass a message.");

			Succeeded = succeeded;
			Message = message;
		}

		#endregion

		#region Public Properties

		public bool Succeeded { get; }

		public string Message { get; private set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Changes this instance in place and returns it for chaining, so it does not make a copy.
		/// </summary>
		public Result WithMessage(string message)
		{
			Message = message;
			return this;
		}

		#endregion
	}

	public sealed class Result<T>
	{
		private T RealValue { get; }

		#region Constructor

		public Result(bool succeeded, T value, string message)
		{
			if (!succeeded && string.IsNullOrEmpty(message))
				throw new ArgumentException("When failed you need to pass a message.");

			Succeeded = succeeded;
			RealValue = value;
			Message = message;
		}

		#endregion

		#region Operators

		public static implicit operator Result<T>(Result result)
		{
			// Only failures convert, because a success would need a value; the value is left as
			// default.
			if (result.Succeeded)
				throw new ArgumentException("You need to call Result.Ok(<value>)");

			return new Result<T>(result.Succeeded, default, result.Message);
		}

		#endregion

		#region Public Properties

		public bool Succeeded { get; }

		public T Value
		{
			get
			{
				// Reading Value on a failure throws, so check Succeeded first.
				if (!Succeeded)
					throw new InvalidOperationException("Result failed, no value available.");

				return RealValue;
			}
		}

		public string Message { get; private set; }

		#endregion

		#region Public Methods

		public Result<T> WithMessage(string message)
		{
			Message = message;
			return this;
		}

		public Result ToResult()
		{
			// Drops the value and keeps only the success flag and the message.
			return new Result(Succeeded, Message);
		}

		#endregion
	}
}
