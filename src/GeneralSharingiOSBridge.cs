using UnityEngine;
#if UNITY_IPHONE
using System.Runtime.InteropServices;
#endif

public class GeneralSharingiOSBridge
{
#if UNITY_IPHONE

		[DllImport("__Internal")]
		private extern static void GeneralSharing(string text,string url);



	public static void GeneralSharing(){

		GeneralSharing (
			"Hey I'm playing a super cool game i think you may like it too! - ",
			"https://itunes.apple.com/in/app/rider-stunt-new-bike-adventure/id1320156937?mt=8");
	}


#endif
}
