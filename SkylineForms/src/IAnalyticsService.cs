/*
 * Contract for recording a named event with string properties and numeric measurements.
 */
using System.Collections.Generic;

namespace Skyline.Forms
{
    public interface IAnalyticsService
    {
        void TrackEvent(string eventName, Dictionary<string, string> properties, Dictionary<string, double> measurements);
    }
}
