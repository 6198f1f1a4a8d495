/*
 * Chooses the band-building action that matches DistributionBandsMode and gives it
 * NumberOfBandsOrBandSize. It then replaces any earlier band-building action in
 * PreGraphCreationEvents, so only one is queued. An unrecognised mode returns without changing the
 * list.
 */
using NEM_Review_Client.Workbook.DistributionGraph.PreGraphCreationActions;

namespace NEM_Review_Client.Workbook.DistributionGraph.PreGraphCreationActions
{
	public class CreateCorrectPreBuildEvent : IPreGraphCreationAction
	{
		public void DoAction(GraphBuilder builder)
		{
			// For a builder of another type, the as-cast gives null and the switch then throws
			// NullReferenceException.
			DistributionGraphBuilder dgb = builder as DistributionGraphBuilder;
			CreateDistributionsSeriesBuildersAction action = null;
			switch (dgb.DistributionBandsMode)
			{
				case DistributionBandsMode.SpecificRange:
					action = new CreateSeriesBuildersOfSpecificRange();
					break;
				case DistributionBandsMode.EqualSize:
					action = new CreateSeriesBuildersOfEqualSize();
					break;
				case DistributionBandsMode.EqualRange:
					action = new CreateSeriesBuildersOfEqualRange();
					break;
				default:
					return;
			}
			action.NumberOfRangesOrRangeSize = dgb.NumberOfBandsOrBandSize;
			// Removal runs backwards so that deleting an item does not skip the one after it.
			for (int i = dgb.PreGraphCreationEvents.Count-1; i >= 0; i--)
			{
				if (dgb.PreGraphCreationEvents[i] is CreateDistributionsSeriesBuildersAction)
				{
					dgb.PreGraphCreationEvents.Remove(dgb.PreGraphCreationEvents[i]);
				}
			}
			dgb.PreGraphCreationEvents.Add(action);
		}
	}
}
