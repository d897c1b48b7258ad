/*
 * Requests the ads shown outside the reward flow. Inst is made on first use. RequestBottomBanner
 * creates the bottom banner once and loads it with a new request each time it is asked.
 */
using GoogleMobileAds.Api;

public class AdMediationManager
{
	private static AdMediationManager _instance = null;

	private BannerView _bottomBanner = null;

	public static AdMediationManager Inst
	{
		get{
			if ( _instance == null ) {
				_instance = new AdMediationManager();
			}
			return _instance;
		}
	}

	public void RequestBottomBanner()
	{
		if ( _bottomBanner == null ) {
			_bottomBanner = new BannerView( "YOUR_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom );
		}
		_bottomBanner.LoadAd( new AdRequest.Builder().Build() );
	}
}
