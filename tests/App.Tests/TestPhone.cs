using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Certificates.Models;
using JsonConvert = Newtonsoft.Json.JsonConvert;
using Shared.DTOs;

namespace App.Tests
{
    /// <summary>
    /// The stand-in phone with the app installed: Launch starts the app (Certificates.Droid.dll) as a child
    /// process, Do types an action on its standard input, WaitFor waits for text on its screen (standard output),
    /// Quit sends the app to sleep and ends it; Launch again relaunches it on the same app data folder (APP_DATA, a
    /// temp folder deleted on Dispose). CERTIFICATES_API points at a closed port on this machine unless the
    /// environment given sets it (e.g. to the stand-in server's address), as it may MANIKIN_FEED and CAMERA_IMAGE.
    /// </summary>
    public sealed class TestPhone : IDisposable
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(120);
        private readonly Dictionary<string, string> _environment;
        private readonly List<string> _records = new List<string>();
        private readonly List<string> _output = new List<string>();
        private string _block;
        private bool _ended;
        private int _seen;
        private Process _app;

        public TestPhone(IDictionary<string, string> environment = null)
        {
            AppData = Directory.CreateTempSubdirectory("phone").FullName;
            _environment = new Dictionary<string, string> { ["APP_DATA"] = AppData, ["CERTIFICATES_API"] = "http://127.0.0.1:9/api/" };
            foreach (var setting in environment ?? new Dictionary<string, string>())
                _environment[setting.Key] = setting.Value;
        }

        public string AppData { get; }

        /// <summary>All the app printed, its standard error lines marked "stderr: ".</summary>
        public string Output
        {
            get { lock (_records) return string.Join("\n", _output); }
        }

        // Certificates.Droid's build output, in the configuration of this test build.
        private static string AppPath
        {
            get
            {
                var dir = new DirectoryInfo(AppContext.BaseDirectory);
                var configuration = dir.Parent.Name;
                while (!File.Exists(Path.Combine(dir.FullName, "Certificates.slnx")))
                    dir = dir.Parent;
                return Path.Combine(dir.FullName, "Certificates.Droid", "bin", configuration, "net10.0", "Certificates.Droid.dll");
            }
        }

        /// <summary>Application.Properties as the phone keeps them, set before a launch.</summary>
        public void StoreProperty(string key, string value)
        {
            var file = Path.Combine(AppData, "PropertyStore.forms");
            var properties = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, object>>(File.ReadAllText(file)) : new Dictionary<string, object>();
            properties[key] = value;
            File.WriteAllText(file, JsonSerializer.Serialize(properties));
        }

        /// <summary>Course, role and progress stored as the app keeps them after onboarding.</summary>
        public void StoreJourney(CourseDTO course, CourseRoleDTO role, Progress progress)
        {
            StoreProperty("CourseJSON", JsonConvert.SerializeObject(course));
            StoreProperty("RoleJSON", JsonConvert.SerializeObject(role));
            StoreProperty("ProgressJSON", JsonConvert.SerializeObject(progress));
        }

        /// <summary>Stores the journey of a role (StoreJourney) and launches the app, which opens Journey.</summary>
        public TestPhone OpenJourney(CourseDTO course, CourseRoleDTO role, Progress progress)
        {
            StoreJourney(course, role, progress);
            Launch();
            WaitFor("--- JourneyPage");
            return this;
        }

        public IDictionary<string, JsonElement> StoredProperties() =>
            JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path.Combine(AppData, "PropertyStore.forms")));

        public void Launch()
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            start.ArgumentList.Add(AppPath);
            foreach (var setting in _environment)
                start.Environment[setting.Key] = setting.Value;
            _app = new Process { StartInfo = start };
            lock (_records)
                (_ended, _seen) = (false, _records.Count);
            _app.OutputDataReceived += (sender, e) => Add(e.Data);
            _app.ErrorDataReceived += (sender, e) => { if (e.Data != null) Add("stderr: " + e.Data); };
            _app.Start();
            _app.BeginOutputReadLine();
            _app.BeginErrorReadLine();
        }

        // A screen ("--- " line to empty line) is one record, every other line but the echo of an action ("> ") is one;
        // null is the output's end.
        private void Add(string line)
        {
            lock (_records)
            {
                if (line == null)
                    _ended = true;
                else if (_block == null && line.StartsWith("--- "))
                    _block = line;
                else if (_block != null && line != "")
                    _block += "\n" + line;
                else if (_block != null || line != "" && !line.StartsWith("> "))
                {
                    _records.Add(_block ?? line);
                    _block = null;
                }
                if (line != null)
                    _output.Add(line);
                Monitor.PulseAll(_records);
            }
        }

        public void Do(string action)
        {
            _app.StandardInput.WriteLine(action);
            _app.StandardInput.Flush();
        }

        /// <summary>
        /// Waits for the next screen or printed line, after those already matched, that contains text, and returns it;
        /// fails with the whole output if it doesn't come within the timeout or the app ends.
        /// </summary>
        public string WaitFor(string text, TimeSpan? timeout = null)
        {
            var deadline = DateTime.UtcNow + (timeout ?? Timeout);
            lock (_records)
            {
                while (true)
                {
                    for (; _seen < _records.Count; _seen++)
                        if (_records[_seen].Contains(text))
                            return _records[_seen++];
                    if (_ended || DateTime.UtcNow > deadline)
                        throw new TimeoutException($"\"{text}\" not shown{(_ended ? " (the app ended)" : "")}. The phone showed:\n{string.Join("\n", _output)}");
                    Monitor.Wait(_records, TimeSpan.FromSeconds(1));
                }
            }
        }

        /// <summary>Sends the app to sleep and waits for it to end; returns its exit code.</summary>
        public int Quit()
        {
            Do("quit");
            if (!_app.WaitForExit((int)Timeout.TotalMilliseconds))
                throw new TimeoutException("The app did not end after quit. The phone showed:\n" + Output);
            _app.WaitForExit();
            return _app.ExitCode;
        }

        public void Dispose()
        {
            if (_app != null && !_app.HasExited)
                _app.Kill(true);
            _app?.Dispose();
            try { Directory.Delete(AppData, true); } catch (IOException) { }
        }
    }
}
