// A plain stand-in for the ad service: it shows no ad and keeps only whether the banner is up.
public static class DorbeVan
{
	public enum TeldetixAdPostion { MIDDLE_CENTER }

	public static bool bannerShown;
	public static void ShowAddBanner (TeldetixAdPostion position) => bannerShown = true;
	public static void HideAddBanner () => bannerShown = false;
}
