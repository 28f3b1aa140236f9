/*
 * Delegate types for the coma task's three events, each taking the sender and a matching
 * event-argument object carrying a result, an acquired image or a Zemlin tableau.
 */
using Rendario.AutoStar.Tasks.Basic;

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	public delegate void MeasureComaTaskResultEventHandler(object gcSender, ComaTaskResultEventArgs gcComaTaskResultEventArgs);

	public delegate void MeasureComaTaskAcquiredImageEventHandler(object gcSender, ComaTaskAcquiredImageEventArgs gcComaTaskAcquiredImageEventArgs);

	public delegate void MeasureComaTaskZemlinTableauEventHandler(object gcSender, ComaTaskZemlinTableauEventArgs gcComaTaskZemlinTableauEventArgs);
}
