using System;
using System.Runtime.InteropServices;

namespace PMXMLX11.Example
{
    /// <summary>
    /// Checks an XML file with the component, prints every event and result, then runs the export
    /// and import wizards.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example.exe FILE");
                return 2;
            }
            XMLCheck check = new XMLCheck();
            // Mono does not wire check.Finish += ... to the event provider as the .NET Framework does,
            // so this creates the provider that __XMLCheck_Event's ComEventInterface attribute names.
            var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                typeof(__XMLCheck_Event), typeof(ComEventInterfaceAttribute));
            var events = (__XMLCheck_Event)Activator.CreateInstance(attribute.EventProvider, check);
            events.StartDataCheck += () => Console.WriteLine("event StartDataCheck");
            events.Finish += () => Console.WriteLine("event Finish");
            events.ListShow += () => Console.WriteLine("event ListShow");
            events.ListHide += () => Console.WriteLine("event ListHide");
            events.Jump += (a, b, c, d, e) => Console.WriteLine("event Jump {0} {1} {2} {3} {4}", a, b, c, d, e);
            events.RequiredHelp += a => Console.WriteLine("event RequiredHelp {0}", a);

            check.Start(args[0], null);
            var results = (XMLCheck___v0)check;
            Console.WriteLine("DataChecked {0}", results.DataChecked);
            Console.WriteLine("ErrorLogsCount {0}", results.ErrorLogsCount);
            check.ShowCheckList(null);
            Console.WriteLine("ListVisible {0}", results.ListVisible);
            check.HideCheckList();
            Console.WriteLine("ListVisible {0}", results.ListVisible);
            Console.WriteLine("ShowCheckSetting {0}", check.ShowCheckSetting(0, 1, null));
            check.ResetDataCheck();
            Console.WriteLine("DataChecked {0} after ResetDataCheck", results.DataChecked);

            new XMLExport().StartWizard(null);
            new XMLImport().StartWizard(null);
            return 0;
        }
    }
}
