/*
 * Probes registered service instances over HTTP and reports which ones answer. ProcessRecord
 * gathers each piped instance into a Report and marks only the wcf_HTTP_kerb binding as testable.
 * EndProcessing starts one thread per testable report, and each thread posts an empty SOAP
 * envelope and records the outcome under a lock on the report list. The pipeline thread waits on
 * the timedOut and allDone events, which workers or StopProcessing set, then writes the buffered
 * verbose text and one PSObject per report, tested or not.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.Registration.Commands
{
    [Cmdlet(VerbsDiagnostic.Test, "ConfigServiceInstanceAvailability")]
    [OutputType(typeof(PSObject))]
    public sealed class TestConfigServiceInstanceAvailabilityCommand : WcfCmdletBase
    {
        #region Parameters
        [Parameter(Position = 1, Mandatory = true, ValueFromPipeline = true)]
        [PSObjectToServiceInstanceConverter]
        public ServiceInstance[] ServiceInstance { get; set; }

        /// <summary>
        /// Values from 1 to 2000000 become a millisecond limit; anything else, including the
        /// default 0, means no limit.
        /// </summary>
        [Parameter]
        public int MaxDelaySeconds { get; set; }

        /// <summary>
        /// When present, the final wait lasts until one instance of every distinct ServiceType and
        /// InterfaceType pair responds or every probe finishes.
        /// </summary>
        [Parameter]
        public SwitchParameter ForceWaitForOneOfEachType { get; set; }
        #endregion Parameters

        #region Local Data
        private readonly ManualResetEvent timedOut = new ManualResetEvent(false);
        /// <summary>
        /// Gates the final wait; workers also check it before reading a response, so a probe still
        /// pending once it is set stays NotResponding.
        /// </summary>
        private readonly ManualResetEvent allDone = new ManualResetEvent(false);
        /// <summary>
        /// Worker threads buffer verbose text here under its own lock, since cmdlet Write methods
        /// belong to the pipeline thread; EndProcessing flushes it.
        /// </summary>
        private readonly List<string> deferVerbose = new List<string>();
        private DateTime start;
        /// <summary>
        /// Guarded by locking the list itself, because workers change Report entries while
        /// ProcessOutputs may read them.
        /// </summary>
        private readonly List<Report> services = new List<Report>();

        /// <summary>
        /// Distinct type pairs among testable reports; this is the goal for
        /// ForceWaitForOneOfEachType.
        /// </summary>
        private int TargetCount { get; set; }
        #endregion Local Data

        #region Cmdlet Overrides
        //---------------------------------------------------
        protected override void BeginProcessing()
        {
            timedOut.Reset();
            allDone.Reset();

            base.BeginProcessing();
        }
        protected override void ProcessRecord()
        {
            if (this.ServiceInstance != null)
            {
                // Reports with other bindings become Unsupported; ResponseTime MaxValue marks a
                // report as not yet timed.
                var typeList = this.ServiceInstance.Select(x => new Report
                {
                    Service = x,
                    Status = (x.Binding == "wcf_HTTP_kerb") ? Availability.Unknown : Availability.Unsupported,
                    ResponseTime = TimeSpan.MaxValue
                });

                this.services.AddRange(typeList);
            }
        }
        protected override void StopProcessing()
        {
            // Setting both events releases any wait in EndProcessing; current reports are written
            // at once with whatever status they hold.
            this.timedOut.Set();
            this.allDone.Set();
            this.ProcessOutputs();
        }

        protected override void EndProcessing()
        {
            // Example: 30 gives 30000 ms. The 2000000 cap keeps the product at or below
            // 2,000,000,000, inside Int32 range. A value of -1 makes WaitOne wait without limit
            // and leaves request timeouts at their default.
            int maxDelayInMs = (MaxDelaySeconds > 0 && MaxDelaySeconds <= 2000000) ? MaxDelaySeconds * 1000 : -1;

            this.VerboseWriter("TimeOut = " + maxDelayInMs);
            this.VerboseWriter("Service count = " + this.services.Count);
            TargetCount = CountTypes(this.services, Availability.Unknown);
            this.VerboseWriter("Type Count = " + TargetCount);
            List<Report> instanceList = this.services.Where(x => x.Status == Availability.Unknown).ToList();
            this.VerboseWriter("Request count = " + instanceList.Count);

            this.start = DateTime.UtcNow;
            List<Thread> threads = new List<Thread>();
            instanceList.ForEach
                ((Report x) => 
                { 
                    // Threads are never joined, so a probe may still be running when output is
                    // written; its report then shows Unknown.
                    Thread t = new Thread((ThreadStart)delegate { this.LaunchRequest(x, maxDelayInMs); });
                    t.Start();
                    threads.Add(t);
                }
            );
            this.VerboseWriter("Requests launched");

            if (instanceList.Count > 0 && !this.Stopping)
            {
                this.VerboseWriter("Waiting");
                this.VerboseWriter((DateTime.UtcNow - this.start).ToString());
                this.timedOut.WaitOne(maxDelayInMs);
                this.VerboseWriter("Timer expired");
                // Without the switch the second wait returns at once; with it, the thread blocks
                // with no time limit until a worker sets allDone.
                if (!ForceWaitForOneOfEachType.IsPresent) this.allDone.Set();
                this.allDone.WaitOne();
                this.VerboseWriter("ForceWait expired");
            }

            // The buffered worker messages are flushed here on the pipeline thread, under the same
            // lock that the workers use.
            lock(this.deferVerbose)
            {
                this.deferVerbose.ForEach(x => { this.VerboseWriter(x); });
            }

            this.VerboseWriter("Composing output");
            this.ProcessOutputs();

            this.VerboseWriter((DateTime.UtcNow - this.start).ToString());
            base.EndProcessing();
        } //EndProcessing()

        /// <summary>
        /// All work happens in the overridden ProcessRecord and EndProcessing; this path only
        /// throws.
        /// </summary>
        protected override ReturnRecord Process()
        {
            throw new NotSupportedException();
        }
        #endregion Cmdlet Overrides

        #region Local Methods
        //-----------------------------------------------------------
        private static int CountTypes(IEnumerable<Report> services, Availability target)
        {
            // The NUL separator keeps pairs distinct: ("ab","c") and ("a","bc") give different
            // keys and count as two types.
            var query = services.Where(x => x.Status == target).Select(x => x.Service.ServiceType + '\0' + x.Service.InterfaceType).Distinct();
            return query.Count();
        }

        private static PSObject ToPSObject(Report service)
        {
            var returnObject = new PSObject();

            // DeclaredOnly copies only the properties declared on the runtime type, not inherited
            // ones.
            Array.ForEach(service.Service.GetType().GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public), x => 
            { 
                returnObject.Properties.Add(new PSNoteProperty(x.Name, x.GetValue(service.Service)));
            });

            returnObject.Properties.Add(new PSNoteProperty("Status", service.Status));
            returnObject.Properties.Add(new PSNoteProperty("ResponseTime", service.ResponseTime));

            return returnObject;
        }
        
        private void ProcessOutputs()
        {
            lock (this.services)
            {
                // Written under the list lock so that workers can't change statuses while the
                // reports are enumerated.
                this.WriteObject(this.services.Select(x => ToPSObject(x)), true);
            }
        }

        private void LaunchRequest(Report service, int maxDelayInMs)
        {
            Availability result = Availability.NotResponding;
            DateTime when = DateTime.UtcNow;

            HttpWebRequest webRequest = null;

            try
            {
                this.DeferVerbose(service.Service.Address);

                webRequest = (HttpWebRequest)WebRequest.Create(new Uri(service.Service.Address));

                if (maxDelayInMs > 0)
                {
					webRequest.Timeout = maxDelayInMs;
                }

                webRequest.Proxy = null;
                webRequest.Method = "POST";
                webRequest.ContentType = "application/soap+xml";
                byte[] bytes = new UTF8Encoding().GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body></s:Body> </s:Envelope>");
                webRequest.ContentLength = (long)bytes.Length;

                using (Stream stream = webRequest.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }

                // If allDone is already set, the response is never read and the result stays
                // NotResponding.
                if (!this.allDone.WaitOne(0, false))
                {
                    ((HttpWebResponse)webRequest.GetResponse()).Close();
                    result = Availability.Responding;
                }
            }
            catch (WebException ex)
            {
                if (webRequest != null)
                {
                    webRequest.Abort();
                }

                this.DeferVerbose("Immediate response");

                // Example: a 400 or 415 reply to the empty envelope counts as Responding; a 500, a
                // timeout or a refused connection, which has no response, stays NotResponding.
                if (ex.Response != null && (int)((HttpWebResponse)ex.Response).StatusCode < 500)
                {
                    result = Availability.Responding;
                }
            }
            catch (Exception ex)
            {
                if (webRequest != null)
                {
                    webRequest.Abort();
                }

                string message = string.Format(CultureInfo.InvariantCulture, "Problem communicating with service at {0} : message {1} type {2}", service.Service.Address, ex.Message, ex.GetType());
                this.DeferVerbose(message);
            }

            this.UpdateStatus(service, result, when);
        }

        private void UpdateStatus(Report service, Availability status, DateTime when)
        {
            lock (this.services)
            {
                service.Status = status;
                // The time runs from before the request was built, so it includes connecting,
                // sending and error handling.
                service.ResponseTime = DateTime.UtcNow - when;
                string message = string.Format(CultureInfo.InvariantCulture, "Service at {0} is {1} after {2}", service.Service.Address, service.Status, service.ResponseTime);
                this.DeferVerbose(message);
                
                // Example: probes of types A, A and B give TargetCount 2; once one A and the B
                // respond, 2 >= 2 releases both waits while the second A may still run.
                if ((this.ForceWaitForOneOfEachType.IsPresent) && (CountTypes(this.services, Availability.Responding) >= TargetCount))
                {
                    this.DeferVerbose("One of each service type has responded");
                    this.allDone.Set();
                    this.timedOut.Set();
                }

                int remainingTests = this.services.Count(x => x.Status == Availability.Unknown);
                string remaining = string.Format(CultureInfo.InvariantCulture, "Service at {0} leaves {1} at {2}", service.Service.Address, remainingTests, DateTime.UtcNow - this.start);
                
                this.DeferVerbose(remaining);

                // This also ends the ForceWaitForOneOfEachType wait when some type never
                // responded.
                if (remainingTests == 0)
                {
                    this.DeferVerbose("All services have been tried");
                    this.timedOut.Set();
                    this.allDone.Set();
                }
            }
        }

        private void DeferVerbose(string message)
        {
            lock(this.deferVerbose)
            {
                this.deferVerbose.Add(message);
            }
        }
        #endregion Local Methods

        #region Nested Types
        //--------------------------------------------------
        // Allow the process of adding the test result to the service instance to include the service type and other related information
        // without altering the ServiceInstance definition for the normal case.
        private sealed class Report
        {
            public ServiceInstance Service { get; set; }
            /// <summary>
            /// Starts as Unknown or Unsupported; probes move Unknown to Responding or
            /// NotResponding.
            /// </summary>
            public Availability Status { get; set; }
            public TimeSpan ResponseTime { get; set; }
        }

        #endregion Nested Types
    }
}
