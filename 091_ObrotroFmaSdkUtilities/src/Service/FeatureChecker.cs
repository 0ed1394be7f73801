/*
 * Tracks the on/off state of a fixed set of site features by polling a caller-supplied function,
 * and reports when any of them flips. The constructor records each feature as off. Initialize
 * stores the trace prefix and takes the first reading. AnyChange polls again, traces each flip and
 * returns whether any occurred. Both go through UpdateToggleState, which overwrites the stored
 * state and compares it with the old one.
 */
using Obrotro.Fma.Sdk.Utilities.Logging;
using System;
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.Utilities.Service
{

    public class FeatureChecker
    {
        private readonly Func<SiteFeature, bool> accessor;
        private readonly IList<ToggleInfo> togglesToCheck = new List<ToggleInfo>();
        private string tracePrefix;

        public FeatureChecker(IEnumerable<SiteFeature> featureToggles, Func<SiteFeature, bool> accessor)
        {
            if (featureToggles == null)
            {
                throw new ArgumentNullException(nameof(featureToggles));
            }

            this.accessor = accessor ?? throw new ArgumentNullException(nameof(accessor));

            foreach (var toggle in featureToggles)
            {
                togglesToCheck.Add(new ToggleInfo{ Feature = toggle, State = false });
            }
        }

        public void Initialize(string tracePrefix)
        {
            this.tracePrefix = tracePrefix;
            foreach (var toggleInfo in togglesToCheck)
            {
                // The change result is ignored here, because this reading is the baseline that
                // later AnyChange calls compare against.
                UpdateToggleState(toggleInfo);

                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg(
                    "{0}FeatureChecker: [{1}] Initial state = {2}",
                    tracePrefix,
                    toggleInfo.Feature.ToString(),
                    toggleInfo.State);
            }
        }

        public bool AnyChange()
        {
            var returnValue = false;
            // There is no early exit, so every toggle is re-polled and each stored state stays
            // current.
            foreach (var toggleInfo in togglesToCheck)
            {
                if (UpdateToggleState(toggleInfo))
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg(
                        "{0}FeatureChecker: [{1}] Changed {2} => {3}",
                        tracePrefix,
                        toggleInfo.Feature.ToString(),
                        !toggleInfo.State,
                        toggleInfo.State);

                    returnValue = true;
                }
            }

            return returnValue;
        }

        private bool UpdateToggleState(ToggleInfo toggleInfo)
        {
            var tempState = toggleInfo.State;
            toggleInfo.State = accessor(toggleInfo.Feature);
            return !(toggleInfo.State == tempState);
        }
    }
}
