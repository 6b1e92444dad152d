// A plain stand-in for the Airpush SDK's AirScript: no ad network is reached, each call logs the ad asked for.
using UnityEngine;

public static class AirScript {
    public static void startAirBannerAdTop( bool cache ) => Debug.Log( "Airpush: banner top ad, cache " + cache );
    public static void startAirSmartWallAd() => Debug.Log( "Airpush: smartwall ad" );
    public static void startAirPushAd() => Debug.Log( "Airpush: push ad" );
    public static void startAir360Ad() => Debug.Log( "Airpush: 360 ad" );
    public static void cacheAirSmartWallAd() => Debug.Log( "Airpush: cache smartwall ad" );
    public static void showCachedAirSmartWallAd() => Debug.Log( "Airpush: show cached smartwall ad" );
}
