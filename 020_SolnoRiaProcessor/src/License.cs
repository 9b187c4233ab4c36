using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using ServerShared;
using SolnoRia.SystemRouter;

namespace SolnoRia.Processor
{
    public enum LicenseMode
    {
        NONE,
        RoomServerLicense,
        CULicense,
        Client,
        AttendeeLicense,
        CentralUnit,
        Server,
        Runtime,
        Demo
    }

    /// <summary>
    /// The licence of one kind (LicenseMode) and the modules it enables. The licence file's format is not in the
    /// code, so no licence is ever loaded here: every instance is not found, not valid and expired, and every module
    /// is refused. Nor is the central unit's licence transfer: no licence file is retrieved from it.
    /// </summary>
    public class License
    {
        private static readonly Dictionary<LicenseMode, License> Instances = new Dictionary<LicenseMode, License>();

        private readonly List<LicenseModule> _modules = new List<LicenseModule>();

        public LicenseMode Mode { get; }

        public DateTime ValidUntil { get; private set; }

        public bool IsFound => _modules.Count > 0;

        public bool IsExpired => ValidUntil < DateTime.Now;

        public string ExpDate => IsFound ? ValidUntil.ToString("yyyy-MM-dd") : "";

        public bool IsAuthenticationLicensed => IsModuleLicensed("Authentication");
        public bool IsVotingLicensed => IsModuleLicensed("Voting");
        public bool IsDocumentLicensed => IsModuleLicensed("Documents");
        public bool IsMessageLicensed => IsModuleLicensed("Message");
        public bool IsServiceLicensed => IsModuleLicensed("Service");
        public bool IsIntercomLicensed => IsModuleLicensed("Intercom");
        public bool IsAdvancedTmerLicensed => IsModuleLicensed("AdvancedTimer");
        public bool IsOperatorCustomizationLicensed => IsModuleLicensed("OperatorCustomization");

        /// <summary>
        /// The MAC address of the central unit last asked for its licence.
        /// </summary>
        public static string MacAddress { get; private set; }

        private License(LicenseMode mode)
        {
            Mode = mode;
        }

        public static License GetInstance()
        {
            return GetInstance(LicenseMode.RoomServerLicense);
        }

        public static License GetInstance(LicenseMode mode)
        {
            lock (Instances)
            {
                if (!Instances.TryGetValue(mode, out var license))
                    Instances[mode] = license = new License(mode);
                return license;
            }
        }

        /// <summary>
        /// Forgets every licence, so that the next GetInstance reads it again.
        /// </summary>
        public static void ClearInstance()
        {
            lock (Instances)
                Instances.Clear();
        }

        /// <summary>
        /// Takes the licence file at licensePath as the licence of that kind; its format is not in the code, so the new
        /// licence holds no module.
        /// </summary>
        public static void SetNewInstance(string licensePath, LicenseMode mode)
        {
            lock (Instances)
                Instances[mode] = new License(mode);
        }

        /// <summary>
        /// The status of one ping to the address ("Success" when it answers), or the error's message.
        /// </summary>
        public static string PingResult(string address)
        {
            try
            {
                using (var ping = new Ping())
                    return ping.Send(address, 2000).Status.ToString();
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// The path of the licence file fetched from the central unit at address, or null: the unit's MAC address
        /// is read through its plug-in, and no licence file is retrieved.
        /// </summary>
        public static string RetrieveLicenseFromCU(IPAddress address, ICommPlugin plugin)
        {
            MacAddress = plugin.GetMACAddress();
            return null;
        }

        public bool IsValid()
        {
            return IsFound && !IsExpired;
        }

        public List<LicenseModule> GetModules()
        {
            return _modules.ToList();
        }

        public LicenseModule GetModule(string name)
        {
            return IsValid() ? _modules.FirstOrDefault(m => m.GetName() == name) : null;
        }

        /// <summary>
        /// The module's parameters; valid tells whether the module is licensed.
        /// </summary>
        public Dictionary<string, string> GetModuleParameters(string name, out bool valid)
        {
            var module = GetModule(name);
            valid = module != null && IsModuleLicensed(name);
            return module?.GetParameters() ?? new Dictionary<string, string>();
        }

        private bool IsModuleLicensed(string name)
        {
            var module = GetModule(name);
            return module != null && module.IsEnabled() && (module.GetExpiryDate() ?? ValidUntil) >= DateTime.Now;
        }
    }
}
