// Stand-in for the ad network's bridge (there is no ad service here): interstitials and the privacy
// policy are printed, and every rewarded video is reported watched to its end.
using UnityEngine;

public class AndroidTool
{
	public delegate void AdCallBack();

	public static AndroidTool single = new AndroidTool();

	/// <summary>An interstitial ad.</summary>
	public void Ad2Func()
	{
		MonoBehaviour.print("ad: interstitial shown");
	}

	/// <summary>A rewarded video: watched, then the reward callback runs when there is one.</summary>
	public void CallAdEvent(AndroidToolEnum type, AdCallBack callBack)
	{
		MonoBehaviour.print("ad: " + type + " watched");
		if (callBack != null)
		{
			callBack();
		}
	}

	public void Policy()
	{
		MonoBehaviour.print("ad: privacy policy opened");
	}
}
