/*
 * Plain data holder for a process's id and name.
 */
using System;

namespace JalsaFen.Core.Utilities.Interfaces
{
	public sealed class ProcessModel
	{
		#region Public Properties

		public int Id { get; set; }

		public String ProcessName { get; set; }

		#endregion
	}
}
