/*
 * Supplies each deployment id as a fresh random GUID in its default hyphenated text form.
 */
using System;

namespace Raldano.ServiceDiscovery
{
    internal class DeploymentIdGenerator : IDeploymentIdGenerator
    {
        public string NewDeploymentId()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
