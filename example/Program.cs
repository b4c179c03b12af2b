using System;
using Agilent.Analytical.GC7890.GCModel;
using Agilent.Analytical.WS7890.Client;

namespace Example
{
    /// <summary>
    /// Does a caller's part: synthesizes a configuration (everything, barebones or from the setup
    /// dialog), builds a GasChromatograph from it and prints its configuration and method reports.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string choice = args.Length > 0 ? args[0] : string.Empty;
            GCContextualMethod context;
            switch (choice)
            {
                case "everything":
                    context = GasChromatograph.SynthesizeWSDLConfiguration();
                    break;
                case "barebones":
                    context = GasChromatograph.SynthesizeBarebonesGC();
                    break;
                case "dialog":
                    context = dlgSynthesizeGC.SynthesizeGC();
                    break;
                default:
                    Console.Error.WriteLine("usage: Example.exe everything|barebones|dialog");
                    return 1;
            }
            GasChromatograph gc = new GasChromatograph(context);
            Console.WriteLine(gc.GCConfigurationParameters());
            Console.WriteLine(gc.ReportParameters());
            return 0;
        }
    }
}
