using System;

namespace ServerShared.VotePanelSharedNs {
	#region VOTE_ENABLED_SELECTOR

	/// <summary>
	/// Each one of the possible valid vote buttons that can be 
	/// enabled and disabled for independant voting,
	/// </summary>
	[Flags]
    public enum VoteEnabledSelector {
		Disabled = 0,
		/// <summary>
		/// Each vote is the previous one shifted left, so VoteN = 1 &lt;&lt; (N-1). Vote10 is 512
		/// and all ten together are 1023, the same bits as VoteButtonLedOption Option1 to Option10.
		/// </summary>
		Vote1    = 1 << 0,
		Vote2    = Vote1 << 1,
		Vote3    = Vote2 << 1,
		Vote4    = Vote3 << 1,
		Vote5    = Vote4 << 1,
		Vote6    = Vote5 << 1,
		Vote7    = Vote6 << 1,
		Vote8    = Vote7 << 1,
		Vote9    = Vote8 << 1,
		Vote10   = Vote9 << 1,
	}

	#endregion VOTE_ENABLED_SELECTOR
}
