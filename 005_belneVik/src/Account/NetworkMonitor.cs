/*
 * Reports whether the machine has a network connection and tells subscribers when that may have
 * changed. The constructor subscribes to system address-change notifications and passes each one
 * to a DelayAction that wraps the raise method. When the raise method runs, it queries
 * availability again through wininet and puts that result in the event arguments.
 */
using System;
using System.Runtime.InteropServices;
using belneVik.Header.Interface;
using belneVik.Header.Struct;
using belneVik.SDK.Model;

namespace Account
{
    internal class NetworkMonitor : INetwork
    {
        /// <summary>
        /// The native call writes the connection flags here on each query; nothing else in this
        /// class reads them.
        /// </summary>
        private uint connectionFlags;

        private readonly DelayAction delayAction;

        [DllImport("wininet", EntryPoint = "InternetGetConnectedState")]
        public static extern bool InternetGetConnectedState(ref uint flags, uint reserved);

        /// <summary>
        /// Each read calls the native function anew, so the value is never cached.
        /// </summary>
        public bool IsNetworkAvailable => InternetGetConnectedState(ref connectionFlags, 0u);

        public event EventHandler<NetworkEventArgs>? NetworkAvailabilityChanged;

        public NetworkMonitor()
        {
            delayAction = new DelayAction(RaiseNetworkAvailabilityChanged);
            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged += (object? sender, EventArgs e) =>
            {
                delayAction.DoAction();
            };
        }

        private void RaiseNetworkAvailabilityChanged()
        {
            if (NetworkAvailabilityChanged != null)
                NetworkAvailabilityChanged.Invoke(this, new NetworkEventArgs(this, IsNetworkAvailable));
        }
    }
}
