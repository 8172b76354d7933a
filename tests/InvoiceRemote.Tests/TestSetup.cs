using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace InvoiceRemote.Tests
{
    internal static class TestSetup
    {
        /// <summary>
        /// The program's classes build paths as ApplicationBase + file name, which holds when the
        /// program runs: its base directory ends with a separator. The test runner's application
        /// domain under Mono is given a base without one, so it is added here before any test.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetMethod("getSetup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AppDomain.CurrentDomain, null);
            if (!setup.ApplicationBase.EndsWith("/"))
            {
                setup.ApplicationBase += "/";
            }
        }
    }

    /// <summary>
    /// Files beside the program that a test writes or removes; each is put back on Dispose.
    /// </summary>
    internal sealed class TestFiles : IDisposable
    {
        private readonly Dictionary<string, string> saved = new Dictionary<string, string>();

        public static string Path(string name)
        {
            return AppDomain.CurrentDomain.BaseDirectory + name;
        }

        private void Keep(string name)
        {
            if (!saved.ContainsKey(name))
            {
                saved[name] = File.Exists(Path(name)) ? File.ReadAllText(Path(name)) : null;
            }
        }

        public void Write(string name, string content)
        {
            Keep(name);
            File.WriteAllText(Path(name), content);
        }

        public void Delete(string name)
        {
            Keep(name);
            File.Delete(Path(name));
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, string> file in saved)
            {
                if (file.Value == null)
                {
                    File.Delete(Path(file.Key));
                }
                else
                {
                    File.WriteAllText(Path(file.Key), file.Value);
                }
            }
        }
    }
}
