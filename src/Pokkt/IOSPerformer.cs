/*
 * Pokkt IPerformer whose four members each throw InvalidOperationException when called. A caller
 * therefore gets no notification, video availability, credit value or SDK version back from this
 * type.
 */
using Pokkt;

#region PokktSDKIssue
using UnityEngine;

namespace Pokkt
{
	public class IOSPerformer:IPerformer
	{
		#region Pokkt_native_operations

		public void NotifyNative (string operation, string param)
		{
			throw new System.InvalidOperationException ("Method not implemented!");
		}

		#endregion
		
		#region Pokkt_isSpotsAvailable

		public bool IsVideoAvailable ()
		{
			throw new System.InvalidOperationException ("Method not implemented!");
		}

		#endregion
		
		#region Pokkt_Credits_methods

		public float GetVideoVC ()
		{
			throw new System.InvalidOperationException ("Method not implemented!");
		}

		public string GetPokktSDKVersion ()
		{
			throw new System.InvalidOperationException ("Method not implemented!");
		}
		#endregion
	}
}
#endregion
