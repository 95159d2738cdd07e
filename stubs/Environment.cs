// Stand-in, off Windows only, for the Windows machine environment, which Mono ignores:
// a machine variable is kept where Windows keeps it, in the registry (Mono's registry here,
// the folder that MONO_REGISTRY_PATH names).
using Microsoft.Win32;
using System;
namespace PostEnvire {
    static class Environment {
        const string Key = @"SYSTEM\CurrentControlSet\Control\Session Manager\Environment";
        public static string GetEnvironmentVariable(string name, EnvironmentVariableTarget target) {
            return (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + Key, name, null);
        }
        public static void SetEnvironmentVariable(string name, string value, EnvironmentVariableTarget target) {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                key.SetValue(name, value);
        }
    }
}
