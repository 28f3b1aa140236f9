namespace UnifiedUI.Models.Interfaces
{
	/// <summary>
	/// An item that a loop of the Stepper can start or end on, such as a Step.
	/// </summary>
	public interface ILoopItem
	{
	}
}
