/*
 * Wraps a ServiceController so a started service can be identified by name and stopped.
 * StartParams stays null with the single-argument constructor, while the two-argument constructor
 * requires it to be non-null.
 */
using System;
using System.ServiceProcess;

namespace AlraLio.Engine.Applications
{

    public class ServiceResource : IServiceResource
    {
        private readonly ServiceController _service;

        public ServiceResource(ServiceController service)
        {
            _service = service ?? throw new ArgumentNullException(nameof(service));
        }

        public ServiceResource(ServiceController service, IStartServiceInput startParams)
            : this(service)
        {
            StartParams = startParams ?? throw new ArgumentNullException(nameof(startParams));
        }

        public IStartServiceInput StartParams { get; private set; }

        public string ServiceName => _service.ServiceName;

        public void Stop() => _service.Stop();
    }
}
