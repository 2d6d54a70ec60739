/*
 * Decides which stored or connected adapters may carry add-on licenses by checking a
 * four-character serial prefix against a fixed set of two codes. It answers license queries by
 * delegating to the LicenseClient built in the constructor. Eligibility lists read from
 * DeviceFileStore.NJ feed restore requests and per-adapter reports. GetLicenseStatus turns the
 * serials returned for a feature into a valid status with a SerialNumberFilter attached. Downloads
 * first ask LicenseClient for two identifiers, then build a request URI from the static
 * LicenseBaseUrl and pass it to AddOnStore.DownloadFactory, while
 * IsIxtaVelAddOnAvailableAndNotLicensed combines a year-and-make test with these status checks.
 */
namespace AdapterLicensing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    using App;

    using Dialogs;

    internal class LicenseManager : global::d.b, global::d.B, __nafd335e41d3bbca938bfd9e1.ILicenseStatusProvider, AddOnStore.ILicensingProvider
    {
        #region // Fields
        /// <summary>
        /// Only the first four characters of a serial are compared against these two entries.
        /// </summary>
        static readonly HashSet<string> AllowedProductCodes = new HashSet<string>
        {
            (string)StringTable.euu(),
            (string)StringTable.euv()
        };

        /// <summary>
        /// Ceiling used by GetEligibleAdapterLicenseInformation to compute each adapter's remaining
        /// count.
        /// </summary>
        static readonly int MaxLicenseCount = 10000;

        /// <summary>
        /// Shared by every instance and changeable through LicenseBaseUrl; because it is used as a
        /// composite format string, a change affects all later downloads.
        /// </summary>
        static string LicenseServerAddress = (string)StringTable.euw();
        #endregion

        static bool DoesAdapterSerialNumberAllowLicensing(string serialNumber)
        {
            // Length > 4 requires at least five characters, so a serial that is only the
            // four-character code is rejected and Substring(0, 4) is always in range; serialNumber
            // must not be null.
            return serialNumber.Length > 4 && AllowedProductCodes.Contains(serialNumber.Substring(0, 4));
        }

        /// <summary>
        /// Gets or sets the license server address.
        /// </summary>
        /// <value>The license server address.</value>
        internal static string LicenseBaseUrl
        {
            get
            {
                return LicenseServerAddress;
            }

            // The value is not checked here; it is later passed to String.Format with the feature
            // identifier, so braces that are not valid placeholders make that call throw
            // FormatException.
            set
            {
                LicenseServerAddress = value;
            }
        }

        #region // Constructors
        public LicenseManager()
        {
            // The license file lives under AppBootstrap.DataFolder, with a subfolder and file name
            // both taken from StringTable.
            var localFilePath = System.IO.Path.Combine(AppBootstrap.DataFolder, (string)StringTable.TextAt452Len14(), (string)StringTable.ReadText58Len14());

            // This instance is passed twice alongside the path; LicenseClient is set once here,
            // and its private setter keeps it fixed afterwards.
            LicenseClient = new global::d.c(localFilePath, this, this);
        }
        #endregion

        #region // Properties
        internal global::d.c LicenseClient { get; private set; }
        #endregion

        #region // Download Implementation Methods
        /// <summary>
        /// Downloads a feature from the license server.
        /// </summary>
        /// <returns>An action returned by the download.</returns>
        /// <param name="featureIdentifier">Feature Identifier.</param>

        public Action DownloadFeature(string featureIdentifier, string localFileDirectory, Action<string, int, long, long> progressPercentageUpdater, Action<string, Exception> downloadComplete)
        {
            // LicenseClient.AO yields a pair; a null or empty first item stops the download with
            // InvalidOperationException before any request is built, and the second item is sent
            // as text.
            var (frn, tidGuid) = LicenseClient.AO(featureIdentifier);

            if (string.IsNullOrEmpty(frn))
            {
                throw new InvalidOperationException((string)StringTable.euz());
            }

            return DownloadProgramFileAsync(featureIdentifier, frn, tidGuid.ToString(), localFileDirectory, progressPercentageUpdater, downloadComplete);
        }

        private Action DownloadProgramFileAsync(string featureIdentifier, string frn, string tid, string localFileDirectory, Action<string, int, long, long> progressPercentageUpdater, Action<string, Exception> downloadComplete)
        {
            // featureIdentifier fills the {0} placeholder of LicenseBaseUrl; a base without
            // placeholders comes back unchanged.
            var formattedLicenseServerAddress = String.Format(LicenseBaseUrl, featureIdentifier);
            // The command puts frn and tid after two StringTable fragments, and the URI is the
            // formatted base followed directly by this command with no separator added.
            var apiCommand = $"{StringTable.eux()}{frn}{StringTable.euy()}{tid}";
            var requestUri = new Uri($"{formattedLicenseServerAddress}{apiCommand}");
            // The Action produced by DownloadFile is returned to the caller unchanged, and
            // progress and completion go to the two callbacks passed in.
            return AddOnStore.DownloadFactory.DownloadFile(featureIdentifier, localFileDirectory, requestUri, progressPercentageUpdater, downloadComplete, null);
        }
        #endregion Download Implementation Methods

        #region // Methods
        /// <summary>
        /// Restores all licenses.
        /// </summary>
        /// <returns>The all licenses async.</returns>
        public Task<bool> RestoreAllLicensesAsync()
        {
            // The restore covers exactly the serials GetEligibleAddOnSerialNumbers returns; an
            // empty array is still passed to LicenseClient.As.
            return this.LicenseClient.As(GetEligibleAddOnSerialNumbers());
        }

        public string[] GetEligibleAddOnSerialNumbers()
        {
            // Entries are read from the database directory on each call, so the result follows the
            // current store, and duplicate entries stay duplicated in the array.
            return DeviceFileStore.NJ(AppBootstrap.DatabaseDirectory).Where(e => DoesAdapterSerialNumberAllowLicensing(e.AdapterName)).Select(e => e.AdapterName).ToArray();
        }

        public IList<SyncReport> GetEligibleAdapterLicenseInformation()
        {
            // Each eligible entry becomes a SyncReport holding the serial in Details and the
            // LicenseClient.Ao result for that serial in Entries.
            var licenses = DeviceFileStore.NJ(AppBootstrap.DatabaseDirectory).Where(e => DoesAdapterSerialNumberAllowLicensing(e.AdapterName)).Select(e => new SyncReport()
            {
                Title = e.ErrorMessage,
                Details = e.AdapterName,
                Entries = LicenseClient.Ao(e.AdapterName)
            }).ToList();

            foreach (var l in licenses)
            {
                // Total is the room left below MaxLicenseCount, clamped at zero: 3 entries give
                // 9997, while 10050 entries give 0 rather than -50.
                l.Total = Math.Max(0, MaxLicenseCount - l.Entries.Count);
            }

            return licenses;
        }

        public bool AreAnyEligibleAdaptersAvailable()
        {
            // Any stops at the first eligible entry, and an empty store yields false.
            return DeviceFileStore.NJ(AppBootstrap.DatabaseDirectory).Any(e => DoesAdapterSerialNumberAllowLicensing(e.AdapterName));
        }

        public bool AnyNonEligibleConnectedNotRegisteredAdapters()
        {
            // Unlike the other checks, this reads DeviceDatabase.LimitLogFiles and tests each
            // item's SerialNumber, returning true as soon as one fails the prefix test.
            return DeviceDatabase.LimitLogFiles(AppBootstrap.DatabaseDirectory).Any(b => !DoesAdapterSerialNumberAllowLicensing(b.SerialNumber));
        }

        public bool AnyNonEligibleRegisteredAdapters()
        {
            // True when at least one stored adapter fails the prefix test; false for an empty
            // store.
            return DeviceFileStore.NJ(AppBootstrap.DatabaseDirectory).Any(e => !DoesAdapterSerialNumberAllowLicensing(e.AdapterName));
        }

        public void LogMessage(string message)
        {
            AppBootstrap.Profile.__naad0f95b9227077d032836cc(message);
        }

        public __nafd335e41d3bbca938bfd9e1.LicenseStatus GetLicenseStatus(string featureId)
        {
            var licenses = LicenseClient.AP(featureId);
            // Any returned serial makes the status valid, and the attached filter then decides per
            // device whether that device is covered; duplicate serials collapse in the HashSet.
            if (licenses.Count > 0)
            {
                __nafd335e41d3bbca938bfd9e1.LicenseStatus validationResponse = new __nafd335e41d3bbca938bfd9e1.LicenseStatus();
                validationResponse.SetValid(true); // make sure we say we have some valid license
                validationResponse.__nfbc6fb3d33967385d2eedf89(new SerialNumberFilter(new HashSet<string>(licenses)));

                return validationResponse;
            }

            // With no serials, the status is invalid and no filter is attached.
            var response = new __nafd335e41d3bbca938bfd9e1.LicenseStatus();
            response.SetValid(false);

            return response;
        }

        public async Task<global::d.C> RequestLicenseFeatureAsync(string serialNumber, string featureIdentifier)
        {
            return await LicenseClient.AS(serialNumber, featureIdentifier);
        }

        public bool IsIxtaVelAddOnAvailableAndNotLicensed(int vehicleYear, string vehicleMake)
        {
            bool addOnAvailableNotLicensed = false;

            // This asks the instance exposed as AppBootstrap.Resources; with no eligible adapter,
            // the method returns false without looking at the vehicle.
            if (AppBootstrap.Resources.AreAnyEligibleAdaptersAvailable())
            {
                // Each flag needs a year in range and a make match from the descriptor service;
                // the first category has a lower and an upper year bound, the other two only a
                // lower bound.
                bool vehicleIsFto = vehicleYear >= AddOnStore.ProductTextCache.BZj && vehicleYear <= AddOnStore.ProductTextCache.BZJ && __n4a64a107f0cb32536e5bce6c.DescriptorService.__nda4d3da1daaceba9b7263545().__ne2ee9cbda7717001c3d506e4(vehicleMake);
                bool vehicleIsScion = vehicleYear >= AddOnStore.ProductTextCache.BZk && __n4a64a107f0cb32536e5bce6c.DescriptorService.__nda4d3da1daaceba9b7263545().__n44c2bfa7ad82befcf4a38863(vehicleMake);
                bool vehicleIsSubaru = vehicleYear >= AddOnStore.ProductTextCache.BZl && __n4a64a107f0cb32536e5bce6c.DescriptorService.__nda4d3da1daaceba9b7263545().__n140b5c5f161d4b22f81bf4f1(vehicleMake);

                // Only the first true flag, in this order, is checked against its license, and a
                // valid status clears that flag.
                if (vehicleIsFto)
                {
                    string featureIdentifier = AddOnStore.h.bv(vehicleYear);
                    var validationResponse = AppBootstrap.Collectors.GetLicenseStatus(featureIdentifier);
                    if (validationResponse != null && validationResponse.IsValid())
                    {
                        vehicleIsFto = false;
                    }
                }
                else if (vehicleIsScion)
                {
                    string featureIdentifier = AddOnStore.H.bv(vehicleYear);
                    var validationResponse = AppBootstrap.Collectors.GetLicenseStatus(featureIdentifier);
                    if (validationResponse != null && validationResponse.IsValid())
                    {
                        vehicleIsScion = false;
                    }
                }
                else if (vehicleIsSubaru)
                {
                    string featureIdentifier = AddOnStore.i.bv(vehicleYear);
                    var validationResponse = AppBootstrap.Collectors.GetLicenseStatus(featureIdentifier);
                    if (validationResponse != null && validationResponse.IsValid())
                    {
                        vehicleIsSubaru = false;
                    }
                }

                // True when a category matched and its license was not valid; for example, a
                // matching year and make with no licensed serials gives true.
                addOnAvailableNotLicensed = vehicleIsFto || vehicleIsScion || vehicleIsSubaru;
            }

            return addOnAvailableNotLicensed;
        }
        #endregion

        #region // Nested Classes
        /// <summary>
        /// Restricts a valid license to devices whose serial was returned for the feature;
        /// GetLicenseStatus creates one per query.
        /// </summary>
        private class SerialNumberFilter : __nafd335e41d3bbca938bfd9e1.__n167fa3bd837a7c1db48f1fdd
        {
            readonly HashSet<string> allowedSerialNumbers;

            public SerialNumberFilter(HashSet<string> allowedSerialNumbers)
            {
                this.allowedSerialNumbers = allowedSerialNumbers;
            }

            public bool IsSerialAllowed(ConnectionTypes.__n42628d1218bfd5b6c3630f97 license)
            {
                DeviceInformation mainAttrib = license.__n6575dbc7b42ca7a733d65bc1();

                // A device passes only if its first check succeeds, it reports a non-null serial,
                // and that serial is in the set.
                return mainAttrib.__n4db658b46c639b1b2d6aa675() && mainAttrib.GetSerialNumber() != null && allowedSerialNumbers.Contains(mainAttrib.GetSerialNumber());
            }

            public string FeatureNameKey => (string)StringTable.ReadText35628Len148();

            public string FeatureSerialKey => (string)StringTable.ReadText32602Len232();
        }
        #endregion
    }
}
