using UnityEngine;

namespace ChartboostSDK
{
		/// <summary>
		/// Members without explicit values number 0, 1, 2… by position, so inserting one shifts
		/// later values.
		/// </summary>
		public enum CBClickError
		{
				UriInvalid,
				UriUnrecognized,
				AgeGateFailure,
				Internal
		}

		public enum CBLevelType
		{
				/// <summary>
				/// These values are fixed explicitly, so reordering members keeps them.
				/// </summary>
				HIGHEST_LEVEL_REACHED = 1,
				CURRENT_AREA = 2,
				CHARACTER_LEVEL = 3,
				OTHER_SEQUENTIAL = 4,
				OTHER_NONSEQUENTIAL = 5
		}
	

		public enum CBStatusBarBehavior
		{
				Ignore,
				RespectButtons,
				Respect
			
		}

}
