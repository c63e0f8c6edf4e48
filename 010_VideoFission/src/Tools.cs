/*
 * Builds a playback link by adding the user's video URL to the end of one parser prefix, picked at
 * random from the configured list, and then shortening the result. An empty setting, an empty list
 * or any exception returns an empty string.
 */
using Api.Framework;
using Easy4net.Context;
using System;

namespace VideoFission
{
    public static class Tools
    {
        public static string FindAnalysisUrlFulfill(string url)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(VideoFissionPlugin.Config.AnalysisLink))
                    return string.Empty;
                var l = VideoFissionPlugin.Config.AnalysisLink.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (l != null && l.Length > 0)
                {
                    // Next(0, Length) picks an index from 0 to Length-1, so two configured lines
                    // give index 0 or 1.
                    return (ApiClient.ShortURL(l[new Random().Next(0, l.Length)] + url));
                } 
                return string.Empty;
            }
            catch {
                return string.Empty;
            }
        }
    }
}
