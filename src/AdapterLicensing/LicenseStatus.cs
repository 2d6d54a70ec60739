namespace __nafd335e41d3bbca938bfd9e1
{
    /// <summary>
    /// The answer of a licence check: valid or not, and for a valid licence bound to adapters, the
    /// filter that tells whether the connected adapter is one of them.
    /// </summary>
    internal class LicenseStatus
    {
        private bool valid;
        private __n167fa3bd837a7c1db48f1fdd filter;

        internal bool IsValid()
        {
            return valid;
        }

        internal bool __na54938d7f4161098f0c3961f() => IsValid();

        internal void SetValid(bool value)
        {
            valid = value;
        }

        internal __n167fa3bd837a7c1db48f1fdd __n537bbc64e6c4b683cb68c8a5()
        {
            return filter;
        }

        internal void __nfbc6fb3d33967385d2eedf89(__n167fa3bd837a7c1db48f1fdd value)
        {
            filter = value;
        }
    }

    /// <summary>
    /// Narrows a valid licence to the adapters it was granted for.
    /// </summary>
    internal interface __n167fa3bd837a7c1db48f1fdd
    {
        bool IsSerialAllowed(ConnectionTypes.__n42628d1218bfd5b6c3630f97 license);

        bool __n763c35c744bab1a6a070aae5(ConnectionTypes.__n42628d1218bfd5b6c3630f97 context) => IsSerialAllowed(context);
    }

    /// <summary>
    /// Answers whether a feature is licensed: the store for purchases, the licence manager for
    /// adapter licences, and the chain of both.
    /// </summary>
    internal interface ILicenseStatusProvider
    {
        LicenseStatus GetLicenseStatus(string featureId);

        LicenseStatus __n1408f3ad70a467aa611e04eb(string featureId) => GetLicenseStatus(featureId);
    }
}
