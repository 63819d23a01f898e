/*
 * Drives XMLCheck, XMLExport and XMLImport as a caller would and checks the results and events.
 * The constructor subscribes to all six events through EventProviderTests.CreateProvider and logs
 * each one as a string in events, so a test can assert both which events came and in what order.
 * Results are read by casting the object to XMLCheck___v0.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Xunit;

namespace PMXMLX11.Tests
{
    /// <summary>
    /// The users' jobs, through new XMLCheck(), new XMLExport() and new XMLImport() and the stand-in
    /// for the component in stubs/.
    /// </summary>
    public class XMLCheckTests
    {
        // What a person does in the component's check list, acted by the stand-in.
        [DllImport("ole32.dll")]
        static extern int RaiseJump([MarshalAs(UnmanagedType.IUnknown)] object check,
            [MarshalAs(UnmanagedType.BStr)] string a, [MarshalAs(UnmanagedType.BStr)] string b,
            [MarshalAs(UnmanagedType.BStr)] string c, [MarshalAs(UnmanagedType.BStr)] string d,
            [MarshalAs(UnmanagedType.BStr)] string e);

        /// <summary>
        /// Both imports take the object as IUnknown. The tests ignore the int they return and
        /// assert only the event that follows.
        /// </summary>
        [DllImport("ole32.dll")]
        static extern int RaiseRequiredHelp([MarshalAs(UnmanagedType.IUnknown)] object check, int a);

        readonly XMLCheck check = new XMLCheck();
        /// <summary>
        /// xUnit makes a new instance for each test, so the list starts empty and asserts can
        /// compare it whole.
        /// </summary>
        readonly List<string> events = new List<string>();

        public XMLCheckTests()
        {
            var provider = EventProviderTests.CreateProvider(check);
            provider.StartDataCheck += () => events.Add("StartDataCheck");
            provider.Finish += () => events.Add("Finish");
            provider.ListShow += () => events.Add("ListShow");
            provider.ListHide += () => events.Add("ListHide");
            // The five arguments are joined with spaces, so a to e give "Jump a b c d e".
            provider.Jump += (a, b, c, d, e) => events.Add(string.Join(" ", "Jump", a, b, c, d, e));
            provider.RequiredHelp += a => events.Add("RequiredHelp " + a);
        }

        [Theory]
        [InlineData(true, 0)]
        [InlineData(false, 1)]
        public void StartChecksTheFileBetweenStartDataCheckAndFinish(bool dataChecked, int errorLogsCount)
        {
            // The test assembly's own path is a file that exists and gives DataChecked true with 0
            // error logs, while "missing.xml" gives false and 1. Either way, StartDataCheck and
            // Finish come in that order.
            check.Start(dataChecked ? typeof(XMLCheckTests).Assembly.Location : "missing.xml", null);
            Assert.Equal(new[] { "StartDataCheck", "Finish" }, events);
            var results = (XMLCheck___v0)check;
            Assert.Equal(dataChecked, results.DataChecked);
            Assert.Equal(errorLogsCount, results.ErrorLogsCount);
        }

        [Fact]
        public void JumpAndRequiredHelpReachTheirHandlersUnchanged()
        {
            RaiseJump(check, "a", "b", "c", "d", "e");
            // A negative value checks that the int arrives unchanged.
            RaiseRequiredHelp(check, -7);
            Assert.Equal(new[] { "Jump a b c d e", "RequiredHelp -7" }, events);
        }

        [Fact]
        public void CheckListSettingAndReset()
        {
            var results = (XMLCheck___v0)check;
            check.ShowCheckList(null);
            Assert.True(results.ListVisible);
            check.HideCheckList();
            Assert.False(results.ListVisible);
            Assert.Equal(new[] { "ListShow", "ListHide" }, events);

            // With 3 as the second argument, the result is 3.
            Assert.Equal(3, check.ShowCheckSetting(0, 3, null));

            // A successful check first sets DataChecked to true, so the false after ResetDataCheck
            // shows the reset worked.
            check.Start(typeof(XMLCheckTests).Assembly.Location, null);
            check.ResetDataCheck();
            Assert.False(results.DataChecked);
        }

        [Fact]
        public void WizardsStartOnNewObjectsOfTheirCoClasses()
        {
            XMLExport export = new XMLExport();
            XMLImport import = new XMLImport();
            // new on each type yields its Class object. The wizards only need to return without
            // throwing.
            Assert.IsType<XMLExportClass>(export);
            Assert.IsType<XMLImportClass>(import);
            export.StartWizard(null);
            import.StartWizard(null);
        }
    }
}
