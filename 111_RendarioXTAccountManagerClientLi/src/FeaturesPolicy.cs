using System;
using Rendario.AccountManagerService.Interface;
using System.Linq;

namespace Rendario.XT.AccountManagerClientLibraryNet
{
    /// <summary>
    /// Offers Informations about Features that are allowed by the customers's FeaturePolicy.
    /// </summary>
    public class FeaturesPolicy
    {
        /// <summary>
        /// Gets all features from the policice that are assigned on the executing computer.
        /// </summary>
        public static Feature[] Features
        {
            get
            {
                // Each read of ConnectionToFeaturePolices.Features reads the policies anew, so the
                // count and the list below come from two separate reads; a change in between can
                // leave slots empty or go out of range.
                int featuresCount = ConnectionToFeaturePolices.Features.Count();
                var featurePolicies = ConnectionToFeaturePolices.Features;
                Feature[] features = new Feature[featuresCount];
                for (
                    int featureIndex = 0;
                    featureIndex < featuresCount;
                    featureIndex++)
                {
                    Feature feature = new Feature();
                    // ElementAt on a plain enumerable walks from the start each time, so filling n
                    // features costs about n*n/2 steps, e.g. 50 for 10 features.
                    feature.Name = featurePolicies.ElementAt(featureIndex).Name;
                    feature.Description = featurePolicies.ElementAt(featureIndex).Description;
                    features[featureIndex] = feature;
                }
                return features;
            }
        }

        /// <summary>
        /// Checks if a feature with a certain name is allowed.
        /// </summary>
        /// <param name="featureName">The name of the feature, that is asked for</param>
        /// <param name="errorMessage">Error message in case something goes wrong.</param>
        /// <returns>True, if the feature is allowed, else false.</returns>
        public static bool IsFeatureAllowed(string featureName, out string errorMessage)
        {
            return ConnectionToFeaturePolices.IsFeatureAllowed(featureName, out errorMessage);
        }

        /// <summary>
        /// Connection to COM Server.
        /// </summary>
        public static IFeaturePolices ConnectionToFeaturePolices
        {
            get
            {
                // Hands out the object that the service's class factory hands out, made in this
                // process on first use; nothing is cached or released here.
                InternalServiceStuff.COMService.CreateClassObjectsOnFirstUse();
                var featurePolicies = InternalServiceStuff.COMService.featurePolicesInstance;
                return (IFeaturePolices)featurePolicies;
            }
        }
    }
}
