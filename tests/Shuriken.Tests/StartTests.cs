/*
 * Checks the program as it stands after start-up: which shortcuts and module commands each store
 * holds, that scanning the Start Menu folders again adds no duplicates, and that the
 * single-instance guard reports a second object of the same name.
 */
using System.Collections.Generic;

using Shuriken.Core.Store;
using Shuriken.Core.Store.Scanners;
using Shuriken.Core.Utils;
using Xunit;

namespace Shuriken.Tests
{
    [Collection("Program")]
    public class StartTests
    {
        private ProgramFixture m_Program;

        public StartTests(ProgramFixture program)
        {
            m_Program = program;
        }

        /// <summary>
        /// Returns null when no store has the name, so a misspelt name makes the indexer below
        /// throw NullReferenceException instead of failing an assertion.
        /// </summary>
        private IStore Store(string name)
        {
            return m_Program.Ui(delegate
            {
                foreach (IStore store in StoreManager.GetDefaultInstance().StoreList)
                {
                    if (store.StoreName == name)
                    {
                        return store;
                    }
                }
                return null;
            });
        }

        [Fact]
        public void StartFillsTheStoresAndLoadsTheModules()
        {
            Assert.NotNull(Store("Start Menu")["Notepad"]);
            Assert.NotNull(Store("Start Menu")["Paint"]);
            // Nowhere.lnk points at missing.sh, which the fixture never writes, so the scan leaves
            // it out.
            Assert.Null(Store("Start Menu")["Nowhere"]);
            Assert.NotNull(Store("Favorites")["Example"]);
            Assert.NotNull(Store("Control Panel")["Display"]);
            // These items come from no shortcut folder; they show that the modules were loaded.
            Assert.NotNull(Store("Internal Commands")["Shuriken"]);
            Assert.NotNull(Store("Internal Commands")["Show Date Time"]);
        }

        [Fact]
        public void ScanningAgainGivesEachShortcutOnce()
        {
            int count = m_Program.Ui(delegate
            {
                // A new scanner, apart from the store, is updated twice; a difference of 0 items
                // means the second pass added none.
                StartMenuScanner scanner = new StartMenuScanner();
                scanner.Update();
                int first = scanner.Items.Count;
                scanner.Update();
                return scanner.Items.Count - first;
            });
            Assert.Equal(0, count);
        }

        [Fact]
        public void SecondInstanceOfTheSameNameIsReported()
        {
            LimitSingleInstance first = new LimitSingleInstance("Shuriken.Tests.Instance");
            LimitSingleInstance second = new LimitSingleInstance("Shuriken.Tests.Instance");
            // Both objects live in this one process; the first one asked reports no other
            // instance, and the second, with the same name, reports the first.
            Assert.False(first.IsAnotherInstanceRunning());
            Assert.True(second.IsAnotherInstanceRunning());
        }
    }
}
