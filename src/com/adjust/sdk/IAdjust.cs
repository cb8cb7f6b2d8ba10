/*
 * Contract for the Adjust SDK: start it with a config, track events, toggle enabled and offline
 * modes, forward pause and resume, and read identifiers and attribution.
 */
using System;
using UnityEngine;

namespace com.adjust.sdk
{
    public interface IAdjust
    {
        bool isEnabled();
        string getAdid();
        AdjustAttribution getAttribution();
        void onPause();
        void onResume();
        void sendFirstPackages();
        void setEnabled(bool enabled);
        void setOfflineMode(bool enabled);
        void setDeviceToken(string deviceToken);
        void start(AdjustConfig adjustConfig);
        void trackEvent(AdjustEvent adjustEvent);
        String getIdfa();
        void setReferrer(String referrer);
        /// <summary>
        /// The ID comes back through the callback, not as a return value.
        /// </summary>
        void getGoogleAdId(Action<string> onDeviceIdsRead);
    }
}
