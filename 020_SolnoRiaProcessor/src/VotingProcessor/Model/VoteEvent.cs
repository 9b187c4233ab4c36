/*
 * One recorded button press and the time it was added.
 */
using System;

namespace SolnoRia.Processor.VotingProcessor.Model
{
	public class VoteEvent
	{
		public int ButtonNumber { get; set; }
		public DateTime TimeStamp { get; set; }
	}
}
