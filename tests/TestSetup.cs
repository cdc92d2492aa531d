using System;
using System.IO;
using System.Reflection;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Tests
{
    /// <summary>
    /// The test framework of every test project (tests/Directory.Build.props). Runs before any
    /// test: the test app domain's base directory has no trailing separator, which Glob needs to
    /// find lang/ and data/ beside the assembly as a program does.
    /// </summary>
    public class TestSetup : XunitTestFramework
    {
        public TestSetup(IMessageSink messageSink) : base(messageSink)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                // Mono keeps the domain's setup behind a non-public property.
                var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
                setup.ApplicationBase = dir + Path.DirectorySeparatorChar;
            }
        }
    }
}
