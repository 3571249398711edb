// Stand-in for the offer-wall ad SDK (SuperSonicManager, SuperSonicBinding): no campaigns; the wall closes at once.
using System;
using System.Collections.Generic;

#pragma warning disable 67
public static class SuperSonicManager
{
	public static event Action<Dictionary<string, object>> brandConnectDidFinishAdEvent;
	public static event Action brandConnectNoMoreOffersEvent;
	public static event Action brandConnectWindowDidCloseEvent;

	public static int numberAvailableCampaigns { get { return 0; } }

	public static void Init() {}

	internal static void WindowClosed()
	{
		if(brandConnectWindowDidCloseEvent != null) brandConnectWindowDidCloseEvent();
	}
}

public static class SuperSonicBinding
{
	public static void showBrandConnect()
	{
		SuperSonicManager.WindowClosed();
	}
}
