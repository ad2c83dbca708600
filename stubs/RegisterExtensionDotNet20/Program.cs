// Stand-in for RegisterExtensionDotNet20.exe, LogicNP's tool that registers .NET shell extensions.
// Usage: RegisterExtensionDotNet20 -i|-u library.dll [library.dll ...]. It loads each library and
// calls its [ComRegisterFunction] (-i) or [ComUnregisterFunction] (-u) methods, prints what it did,
// and exits non-zero when a library is missing.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace RegisterExtensionDotNet20
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2 || (args[0] != "-i" && args[0] != "-u"))
            {
                Console.WriteLine("Usage: RegisterExtensionDotNet20 -i|-u library.dll [library.dll ...]");
                return 2;
            }
            var register = args[0] == "-i";
            var attribute = register ? typeof(ComRegisterFunctionAttribute) : typeof(ComUnregisterFunctionAttribute);
            var exitCode = 0;
            foreach (var path in args.Skip(1))
            {
                if (!File.Exists(path))
                {
                    Console.WriteLine("Missing: " + path);
                    exitCode = 1;
                    continue;
                }
                var assembly = Assembly.LoadFrom(path);
                var methods = assembly.GetTypes()
                    .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    .Where(m => m.IsDefined(attribute, false));
                foreach (var method in methods)
                {
                    method.Invoke(null, new object[] { method.DeclaringType });
                    Console.WriteLine("{0} {1}: {2}.{3}", register ? "Registered" : "Unregistered", Path.GetFileName(path), method.DeclaringType.FullName, method.Name);
                }
            }
            return exitCode;
        }
    }
}
