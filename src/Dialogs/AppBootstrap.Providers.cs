/*
 * Provides two startup helpers: a license check that tries several providers in order, and a
 * logging settings source that reads the live logging configuration and the current vehicle on
 * every property access.
 */
#region Using Directives

using __n4a64a107f0cb32536e5bce6c;
using __nafd335e41d3bbca938bfd9e1;

#endregion Using Directives

namespace Dialogs
{
    internal static partial class AppBootstrap
    {
        internal class VerifierChain
            : ILicenseStatusProvider
        {
            private readonly ILicenseStatusProvider[] verifiers;

            public VerifierChain(params ILicenseStatusProvider[] verifiers)
            {
                this.verifiers = verifiers;
            }

            /// <summary>
            /// Returns the first status that reports valid, giving each verifier the same token;
            /// verifiers after it are not asked. With no verifiers, or none valid, a new status
            /// marked invalid is returned.
            /// </summary>
            public LicenseStatus GetLicenseStatus(string token)
            {
                foreach (var verifier in verifiers)
                {
                    var result = verifier.GetLicenseStatus(token);

                    if (result.IsValid())
                        return result;
                }

                var failedResult = new LicenseStatus();
                failedResult.SetValid(false);

                return failedResult;
            }
        }

        internal class SettingsProvider : Protocol.ISettingsSource
        {
            public bool IsEnabled => Config.Logging.IsEnabled;
            public Protocol.ItemCollection Items => Config.Logging.Items;
            public Protocol.LogKind Sensor => Config.Logging.Kind;
            public int MaxLevel => (int) Config.Logging.Level;
            public string DataPath => CombineDataPath(Engine.GetCurrentVehicle());
            public bool HasLocalStore => Engine.HasCacheDirectory;
            public Vehicle2 Location => Engine.GetCurrentVehicle();

            /// <summary>
            /// Returns null when the vehicle has no directory; otherwise the string table entry is
            /// appended to that directory.
            /// </summary>
            internal static string CombineDataPath(Vehicle2 hood)
            {
                if (string.IsNullOrEmpty(Engine.GetVehicleDirectory(hood)))
                    return null;

                return System.IO.Path.Combine(Engine.GetVehicleDirectory(hood),
                    global::App.StringTable.ReadText26900Len14());
            }
        }
    }
}
