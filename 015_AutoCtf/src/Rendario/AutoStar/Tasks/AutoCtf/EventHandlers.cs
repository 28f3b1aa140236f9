

namespace Rendario.AutoStar.Tasks.AutoCtf {
	/// <summary>
	/// Signature of the event handler for the DefocusAstigmatismCorrectionTask
	/// AcquiredImage event.
	/// </summary>
	public delegate void DefocusAstigmatismCorrectionTaskAcquiredImageEventHandler(object gcSender, DefocusAstigmatismTaskAcquiredImageEventArgs gcDefocusAstigmatismTaskAcquiredImageEventArgs);

	/// <summary>
	/// Signature of the event handler for the
	/// DefocusAstigmatismCorrectionTask Result event.
	/// </summary>
	public delegate void DefocusAstigmatismCorrectionTaskResultEventHandler(object gcSender, DefocusAstigmatismTaskResultEventArgs gcDefocusAstigmatismTaskResultEventArgs);

	/// <summary>
	/// Signature of the event handler for the
	/// DefocusAstigmatismCorrectionTask
	/// ThonRingMaskImage event.
	/// </summary>
	public delegate void DefocusAstigmatismCorrectionTaskThonRingMaskImageEventHandler(object gcSender, DefocusAstigmatismTaskThonRingMaskImageEventArgs gcDefocusAstigmatismTaskThonRingMaskImageEventArgs);

	/// <summary>
	/// Signature of the event handler for the ComaCorrectionTask
	/// AcquiredImage event.
	/// </summary>
	public delegate void ComaCorrectionTaskAcquiredImageEventHandler(object gcSender, ComaTaskAcquiredImageEventArgs gcComaTaskAcquiredImageEventArgs);

	/// <summary>
	/// Signature of the event handler for the ComaCorrectionTask
	/// Result event.
	/// </summary>
	public delegate void ComaCorrectionTaskResultEventHandler(object gcSender, ComaTaskResultEventArgs gcComaTaskResultEventArgs);

	/// <summary>
	/// Signature of the event handler for the ComaCorrectionTask
	/// ZemlinTableau event.
	/// </summary>
	public delegate void ComaCorrectionTaskZemlinTableauEventHandler(object gcSender, ComaTaskZemlinTableauEventArgs gcComaTaskZemlinTableauEventArgs);

	/// <summary>
	/// Signature of the event handler for the
	/// MeasureDefocusAstigmatismTask
	/// AcquiredImage event.
	/// </summary>
	public delegate void MeasureDefocusAstigmatismTaskAcquiredImageEventHandler(object gcSender, DefocusAstigmatismTaskAcquiredImageEventArgs gcDefocusAstigmatismTaskAcquiredImageEventArgs);

	/// <summary>
	/// Signature of the event handler for the
	/// MeasureDefocusAstigmatismTask Result event.
	/// </summary>
	public delegate void MeasureDefocusAstigmatismTaskResultEventHandler(object gcSender, DefocusAstigmatismTaskResultEventArgs gcDefocusAstigmatismTaskResultEventArgs);

	/// <summary>
	/// Signature of the event handler for the
	/// MeasureDefocusAstigmatismTask
	/// ThonRingMaskImage event.
	/// </summary>
	public delegate void MeasureDefocusAstigmatismTaskThonRingMaskImageEventHandler(object gcSender, DefocusAstigmatismTaskThonRingMaskImageEventArgs gcDefocusAstigmatismTaskThonRingMaskImageEventArgs);
}
