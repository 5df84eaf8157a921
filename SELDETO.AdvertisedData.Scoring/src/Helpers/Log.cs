/*
 * Prints to the debug output only while a switch is on: Info needs ShowInfo, and Debug needs
 * ShowDebug, as do all Error lines except the data entries. Both switches start false.
 */
using System;
using System.Collections.Generic;

namespace SELDETO.AdvertisedData.Scoring.Helpers {
    internal static class Log {
        public static bool ShowInfo { get; set; }
        public static bool ShowDebug { get; set; }

        public static void Info(string msg) {
            if (ShowInfo) {
                System.Diagnostics.Debug.WriteLine($"Info: {msg}");
            }
        }

        public static void Debug(string msg) {
            if (ShowDebug) {
                System.Diagnostics.Debug.WriteLine($"Debug: {msg}");
            }
        }

        public static void Error(string msg, Exception e, string code) {
            Debug(msg);
            if (e != null) {
                Debug(e.Message);
            }

            Debug(code);
        }

        public static void Error(string msg, Exception e, string code, Dictionary<string, string> data) {
            Error(msg, e, code);
            foreach (var d in data) {
                // These lines go straight to the debug output, so the data entries appear even
                // with ShowDebug off. Each key gets a colon and is padded to seven characters, so
                // "id" becomes "id:    ".
                System.Diagnostics.Debug.WriteLine($"{(d.Key + ":").PadRight(7, ' ')} {d.Value}");
            }
        }
    }
}
