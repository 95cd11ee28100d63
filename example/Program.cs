/*
 * Shows a WPF window hosting a uc3DImport control; once it loads, it previews the model file named
 * by the first argument and, if given, applies the second as opacity.
 */
using System;
using System.Globalization;
using System.Windows;

namespace BelbeLor.Example
{
    static class Program
    {
        [STAThread]
        static void Main(string[] vArgs)
        {
            var vImport = new uc3DImport();
            vImport.Loaded += (vSender, vEvent) =>
            {
                vImport.Preview3DModel(vArgs[0]);
                if (vArgs.Length > 1)
                {
                    // Invariant culture reads a decimal point the same way under any system
                    // locale.
                    vImport.SetModelOpacity(double.Parse(vArgs[1], CultureInfo.InvariantCulture));
                }
            };
            new Application().Run(new Window { Title = "BelbeLor", Content = vImport });
        }
    }
}
