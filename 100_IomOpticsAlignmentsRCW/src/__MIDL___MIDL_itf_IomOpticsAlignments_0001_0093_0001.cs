/*
 * Defines four optics board states numbered 0 to 3, each in-progress state followed by its settled
 * state, and suppresses warning CS0108 about hidden members.
 */
#pragma warning disable 108

namespace IomOpticsAlignmentsRCW {

	/// <summary>
	/// Enum __MIDL___MIDL_itf_IomOpticsAlignments_0001_0093_0001
	/// </summary>
	public enum __MIDL___MIDL_itf_IomOpticsAlignments_0001_0093_0001 {
		enOpticsBoardsState_Enabling = 0,
		enOpticsBoardsState_Enabled = 1,
		enOpticsBoardsState_Disabling = 2,
		enOpticsBoardsState_Disabled = 3,
	}

}
