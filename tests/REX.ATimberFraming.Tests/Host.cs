using System;
using System.IO;
using Autodesk.Revit.DB;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace REX.ATimberFraming.Tests
{
    /// <summary>
    ///     Runs the program's start (example/RevitHost) on a copy of room.model, as a user would.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        ///     A fresh copy of room.model, each (old, new) pair of lines replaced.
        /// </summary>
        public static string Model(params string[] replace)
        {
            // room.model is read from beside the test binaries; the original is never written to.
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "room.model"));
            // Pairs (old, new); a trailing unpaired string is ignored.
            for (int i = 0; i + 1 < replace.Length; i += 2)
                text = text.Replace(replace[i], replace[i + 1]);
            // A unique file per call, so runs and later loads never share a model.
            string path = Path.Combine(Path.GetTempPath(), "room-" + Guid.NewGuid().ToString("N") + ".model");
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        ///     Starts the host on the model with the button the user presses; returns what it printed.
        /// </summary>
        public static string Run(string model, string button)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            // Console.Out is process-wide. This is why the assembly turns test parallelization
            // off, since parallel runs would mix their output.
            Console.SetOut(output);
            try { RevitHost.Program.Main(new[] { model, button }); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        public static Document Load(string model) => RevitHost.Program.Load(model);
    }
}
