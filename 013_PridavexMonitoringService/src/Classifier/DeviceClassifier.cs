/*
 * Three device-classification contracts, all taking a networked device: one classifies it in place
 * and returns nothing, one returns a classification string, and one returns a sequence of role
 * names.
 */
using System.Collections.Generic;
using Pridavex.Collector.Monitoring.Model;
using Pridavex.VSA2.Commons;

namespace Pridavex.Monitoring.Service.Classifier
{
    public interface IAutoClassifier
    {
        void Classify(VSA2.Model.Targets.NetworkedDevice device);
    }
    
    public interface IDeviceClassifier
    {
        string Classify(VSA2.Model.Targets.NetworkedDevice device);
    }

    public interface IDeviceRoleAssigner
    {
        IEnumerable<string> GetRoles(VSA2.Model.Targets.NetworkedDevice device);
    }
}
