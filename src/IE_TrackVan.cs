/*
 * Passes IE_TrackVehicle a delegate that fetches the intro screen world's first van.
 */
using UnityEngine;

public class IE_TrackVan : IE_TrackVehicle {
	public IE_TrackVan() : base(
		delegate() {
			return IntroEvent.introScreen.world.RetrieveFirst<DEObject_Vehicle_Van>();
		}
	) {}
}
