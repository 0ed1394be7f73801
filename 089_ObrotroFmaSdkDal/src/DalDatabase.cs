using System;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Description of a single database accessed by one or more DALs of a single process.
    /// Does reference counting.
    /// </summary>
    public sealed class DalDatabase
    {
        internal string Key { get; }
        private int _dalReferences = 0;
        private readonly IFmaLog _log;

        //  If we are getting too many failures of any type we don't want database-intensive background work to be
        //  carried out. Therefore we maintain a count of the number of unqualified successes/failures. A number of failures equal to the number of
        //  successes needed to switch back
        private const int Broken = 0;
        /// <summary>
        /// Quality runs from Broken (0) to Good (3): three consecutive failures from Good make the
        /// database unhealthy, and three successes restore it.
        /// </summary>
        private const int Good = 3;
        private int _connectivityQuality = Good;
        /// <summary>
        /// Changes only on reaching Good or Broken, so in between (Fragile) it keeps its previous
        /// value (hysteresis).
        /// </summary>
        private bool _healthyForBackgroundWork = true;
        private DateTime _lastErrorTime = DateTime.MinValue;
        private readonly TimeSpan UnhealthyExpiryAfterNoErrors = TimeSpan.FromSeconds(60);
        private readonly object _qualityLock = new object();

        internal DalDatabase(Guid? virtualSiteId, string key, string dalName)
        {
            Key = key;
            _log = DalRuntime.Log.WithPrefix("DalDatabase(" + key + ")::");
            if (virtualSiteId != null)
            {
                _log = _log.WithVirtualSiteId(virtualSiteId.Value);
            }
            AddDal(dalName);
        }

        internal void AddDal(string dalName)
        {
            // Not locked itself; callers hold the context's dictionary lock.
            var firstRef = _dalReferences == 0;
            ++_dalReferences;
            var refCountChange = firstRef ? " => AddDatabase" : string.Empty;
            _log.TraceMsg("AddDal({0}): dbRefCount={1}{2}", dalName, _dalReferences, refCountChange);
        }

        /// <summary>
        /// Updates the connectivity quality from the result of a database operation and writes a trace message
        /// whenever the quality changes.
        /// </summary>
        /// <param name="connectivity"></param>
        internal void NoteConnectivity(DalConnectivity connectivity)
        {
            // Unknown results change neither quality nor error time.
            if (connectivity == DalConnectivity.Unknown)
            {
                //  Unknown means e.g. a local error occurring within an SDK query. There's nothing worth reporting
                //  from that.
                return;
            }
            lock (_qualityLock)
            {
                var oldConnectivityQuality = _connectivityQuality;
                if (_connectivityQuality == Good)
                {
                    if (connectivity == DalConnectivity.OK)
                    {
                        //  No action to take
                        return;
                    }
                    //  Decrease quality
                    _connectivityQuality--;
                    // Error time is updated on every failure, including while Broken, so the
                    // 60-second expiry counts from the latest error.
                    _lastErrorTime = DateTime.UtcNow;
                }
                else
                {
                    //  Database is not Good
                    if (connectivity == DalConnectivity.OK)
                    {
                        //  Increase quality
                        _connectivityQuality++;
                        if (_connectivityQuality == Good)
                        {
                            _healthyForBackgroundWork = true;
                        }
                    }
                    else
                    {
                        if (_connectivityQuality == Broken)
                        {
                            _lastErrorTime = DateTime.UtcNow;
                            //  Remain Broken
                            return;
                        }

                        //  Decrease quality
                        _connectivityQuality--;
                        _lastErrorTime = DateTime.UtcNow;
                        if (_connectivityQuality == Broken)
                        {
                            _healthyForBackgroundWork = false;
                        }
                    }
                }
                TraceQuality(connectivity, oldConnectivityQuality, _connectivityQuality);
            }
        }

        private void TraceQuality(DalConnectivity connectivity, int oldQuality, int newQuality)
        {
            _log.TraceMsg("SQL result {0} => connectivity quality {1} ({2}) -> {3} ({4}) => Healthy: {5}", connectivity, oldQuality,
                ToText(oldQuality), newQuality, ToText(newQuality), _healthyForBackgroundWork);
            return;

            string ToText(int quality)
            {
                switch (quality)
                {
                    case Broken:
                        return "Broken";
                    case Good:
                        return "Good";
                    default:
                        return "Fragile";
                }
            }
        }

        public bool IsHealthyForBackgroundWork()
        {
            lock (_qualityLock)
            {
                if ( _healthyForBackgroundWork )
                {
                    return true;
                }
                
                // Example: the last error at 10:00:00 counts as unhealthy until just after
                // 10:01:00, then reports healthy even though quality is still Broken.
                if ( DateTime.UtcNow - UnhealthyExpiryAfterNoErrors > _lastErrorTime)
                {
                    _log.TraceMsg("IsHealthyForBackgroundWork: Warning: Connectivity lost but inactive, say OK for use");
                    return true; 
                }
                _log.TraceMsg("IsHealthyForBackgroundWork: Warning: Connectivity lost");
                return false;
            }
        }

        internal bool RemoveDal(string dalName)
        {
            // The count may go to zero or below; any non-positive value tells the caller to drop
            // the database.
            --_dalReferences;
            var lastRef = _dalReferences <= 0;
            var refCountChange = lastRef ? " => RemoveDatabase" : string.Empty;
            _log.TraceMsg("RemoveDal({0}): dbRefCount={1}{2}", dalName, _dalReferences, refCountChange);
            return lastRef;
        }
    }
}
