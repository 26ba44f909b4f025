/*
 * Drives the running program through the shared fixture in three ways: searches go straight to the
 * store manager on the UI thread, actions are looked up by name on an item and executed directly,
 * and keyboard tests show the search window and feed it keys so the selection moves through the
 * subject, action and third slot as a user's would. Results are checked outside the program where
 * they can be: a file the shortcut target writes, the clipboard, the request log the fixture
 * polls, or a message box's text. Every class in the "Program" collection works on the same
 * program, so a change made here stays for later tests unless it is set back.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Shuriken.Base;
using Shuriken.Core.Store;
using Shuriken.Core.Store.Items;
using Shuriken.Core.UI;
using Xunit;

namespace Shuriken.Tests
{
    /// <summary>
    /// Search, actions on items and text entry.
    /// </summary>
    [Collection("Program")]
    public class SearchTests
    {
        /// <summary>
        /// The one fixture xUnit hands to every class in the "Program" collection; stores, window
        /// state and files changed through it are seen by every later test.
        /// </summary>
        private ProgramFixture m_Program;

        public SearchTests(ProgramFixture program)
        {
            m_Program = program;
        }

        /// <summary>
        /// The list is passed by ref, so the call may leave a different list in the variable;
        /// returning the variable after the call gives whatever it left. A new empty list searches
        /// every enabled store, while a previous result can be passed in, as "E" then "EXS" is
        /// below.
        /// </summary>
        private SortedDisplayItemList Search(SortedDisplayItemList list, string term)
        {
            return m_Program.Ui(delegate
            {
                StoreManager.GetDefaultInstance().UpdateListWithSearchTerm(ref list, term);
                return list;
            });
        }

        /// <summary>
        /// Shows a fresh search window, as the hotkey does.
        /// </summary>
        private void ShowWindow()
        {
            // The body already runs on the UI thread; MainForm's own Ui call then invokes on the
            // owning thread, which Control.Invoke runs directly.
            m_Program.Ui(delegate
            {
                if (m_Program.MainForm.Visible)
                {
                    // Hotkey is a toggle, so a visible window is hidden first and the second call
                    // always ends with a newly shown window.
                    UIManager.GetDefaultInstance().ShowHideAction(ShowHideReason.Hotkey);
                }
                UIManager.GetDefaultInstance().ShowHideAction(ShowHideReason.Hotkey);
            });
        }

        /// <summary>
        /// Looks the action up by display name on the UI thread; a null result means the item
        /// offers no action of that name, which the Control Panel test relies on.
        /// </summary>
        private IAction Action(ISubject item, string name)
        {
            return m_Program.Ui(delegate
            {
                foreach (IAction action in item.GetListOfActions())
                {
                    if (action.Name == name)
                    {
                        return action;
                    }
                }
                return null;
            });
        }

        [Fact]
        public void LettersRankEveryEnabledStoreBestFirstAndMoreLettersNarrow()
        {
            // A single letter reaches items of different stores: "Example" comes from Favorites,
            // "Show Date Time" from Internal Commands.
            SortedDisplayItemList found = Search(new SortedDisplayItemList(), "E");
            Assert.Contains(found, item => item.Name == "Example");
            Assert.Contains(found, item => item.Name == "Show Date Time");
            // Ranks only need to be non-increasing, so equal neighbours pass.
            for (int i = 1; i < found.Count; i++)
            {
                Assert.True(found[i - 1].Rank >= found[i].Rank);
            }

            // Of the earlier hits only "Example Search" has an E, then an X, then an S ("Example"
            // has no S), and its hit mask holds one hit per typed letter, three in all.
            SortedDisplayItemList narrowed = Search(found, "EXS");
            Assert.Single(narrowed);
            Assert.Equal("Example Search", narrowed[0].Name);
            Assert.Equal(3, narrowed[0].HitMask.Count);
        }

        [Fact]
        public void DisabledStoreGivesNoResults()
        {
            IStore favorites = m_Program.Store("Favorites");
            // Favorites is set back in the finally block, since other tests open its items on the
            // same program.
            m_Program.Ui(delegate { favorites.StoreEnabled = false; });
            try
            {
                Assert.DoesNotContain(Search(new SortedDisplayItemList(), "EXAMPLE"), item => item.Name == "Example");
            }
            finally
            {
                m_Program.Ui(delegate { favorites.StoreEnabled = true; });
            }
        }

        [Fact]
        public void TypeTabTypeEnterRunsTheChosenActionOnTheChosenItem()
        {
            // Type sends each letter as Keys.A plus its offset together with the character itself,
            // so lower-case text comes in as a letter key with its own KeyPress.
            ShowWindow();
            m_Program.Type("notep");
            Assert.Equal("Notepad", m_Program.Ui(delegate { return m_Program.MainForm.SubjectSlot.SelectedDisplayItem.Name; }));
            Assert.Equal("Open", m_Program.Ui(delegate { return m_Program.MainForm.ActionSlot.SelectedDisplayItem.Name; }));

            // Tab goes through ProcessDialogKey and moves the selection from the subject slot to
            // the action slot.
            m_Program.Press(Keys.Tab, '\t');
            // Backspace clears the filter and keeps the chosen action.
            m_Program.Type("rev");
            m_Program.Press(Keys.Back, '\b');
            Assert.Equal("Reveal", m_Program.Ui(delegate { return m_Program.MainForm.ActionSlot.SelectedDisplayItem.Name; }));
            // With the filter cleared, "copy" searches the action list again; the clipboard check
            // below shows that the chosen action copies the shortcut's target path and not the
            // path of the .lnk file.
            m_Program.Type("copy");
            m_Program.Press(Keys.Return, '\r');

            // Running an action from Return hides the search window.
            Assert.False(m_Program.Ui(delegate { return m_Program.MainForm.Visible; }));
            Assert.Equal(Path.Combine(m_Program.ShellRoot, "notepad.sh"), m_Program.Ui(delegate { return Clipboard.GetText(); }));
        }

        [Fact]
        public void OpenStartsTheShortcutTarget()
        {
            // Notepad.lnk holds the script path on its first line and readme.txt on its second;
            // the script writes its arguments to this file. Deleting it first keeps a file from an
            // earlier start from passing the test.
            string started = Path.Combine(m_Program.ShellRoot, "notepad.started");
            File.Delete(started);
            ISubject notepad = (ISubject)m_Program.Store("Start Menu")["Notepad"];
            m_Program.Ui(delegate { Action(notepad, "Open").Execute(notepad); });
            // The process starts on its own, so the file is polled for at most 100 × 50 ms = 5 s.
            for (int wait = 0; wait < 100 && !File.Exists(started); wait++)
            {
                Thread.Sleep(50);
            }
            Assert.Equal("readme.txt", File.ReadAllText(started).Trim());
        }

        [Fact]
        public void ControlPanelItemOffersNoRevealNorDelete()
        {
            // The item from the Control Panel folder comes back as a ControlPanelItem, whose
            // action list has Open but neither of the file actions that Start Menu items offer.
            ISubject display = (ISubject)m_Program.Store("Control Panel")["Display"];
            Assert.IsType<ControlPanelItem>(display);
            Assert.NotNull(Action(display, "Open"));
            Assert.Null(Action(display, "Reveal"));
            Assert.Null(Action(display, "Delete (Shortcut)"));
        }

        [Fact]
        public void ArrowsBrowseTheListAndBackspaceClearsTheKey()
        {
            ShowWindow();
            m_Program.Type("e");
            // Down from the first result opens the list and moves the selection from index 0 to 1.
            m_Program.Press(Keys.Down, '\0');
            Assert.True(m_Program.Ui(delegate { return m_Program.MainForm.IsItemListVisible(); }));
            Assert.Equal(1, m_Program.Ui(delegate { return m_Program.MainForm.SubjectSlot.SelectedItemIndex; }));

            // The last item chosen in the list, then a shorter list: Down stays inside it.
            m_Program.Ui(delegate { m_Program.MainForm.DetailsSelectIndexChanged(m_Program.MainForm.SubjectSlot.DisplayItems.Count - 1); });
            m_Program.Press(Keys.Escape, '\0');
            m_Program.Type("x");
            // An index of 1 shows Down started again from the top of the narrowed "EX" list rather
            // than from the old last index.
            m_Program.Press(Keys.Down, '\0');
            Assert.Equal(1, m_Program.Ui(delegate { return m_Program.MainForm.SubjectSlot.SelectedItemIndex; }));

            // One Backspace empties the whole key "EX", not just its last letter, and the list
            // closes with it.
            m_Program.Press(Keys.Back, '\b');
            Assert.Equal(string.Empty, m_Program.Ui(delegate { return m_Program.MainForm.SubjectSlot.SearchKey; }));
            Assert.False(m_Program.Ui(delegate { return m_Program.MainForm.IsItemListVisible(); }));
        }

        [Fact]
        public void RevealHandsTheTargetToExplorer()
        {
            ISubject notepad = (ISubject)m_Program.Store("Start Menu")["Notepad"];
            m_Program.Ui(delegate { Action(notepad, "Reveal").Execute(notepad); });
            // ExplorerWasAsked polls explorer.log for the request line, here "reveal" followed by
            // the target path.
            Assert.True(m_Program.ExplorerWasAsked("reveal " + Path.Combine(m_Program.ShellRoot, "notepad.sh")));
        }

        [Fact]
        public void DeleteRemovesTheShortcutAndTheItem()
        {
            // The shortcut lies under Common Start Menu, yet its item is in the "Start Menu"
            // store, which takes in both folders. Once deleted, it is gone for every later test.
            string shortcut = Path.Combine(m_Program.ShellRoot, "Common Start Menu", "Paint.lnk");
            ISubject paint = (ISubject)m_Program.Store("Start Menu")["Paint"];
            m_Program.Ui(delegate { Action(paint, "Delete (Shortcut)").Execute(paint); });

            // Deletion has three effects, all checked: the file, the store entry and the search
            // result.
            Assert.False(File.Exists(shortcut));
            Assert.Null(m_Program.Store("Start Menu")["Paint"]);
            Assert.DoesNotContain(Search(new SortedDisplayItemList(), "PAINT"), item => item.Name == "Paint");
        }

        [Fact]
        public void SearchUrlTakesTheTypedTextInTheThirdSlot()
        {
            ShowWindow();
            // "examples" holds no space, yet it selects "Example Search".
            m_Program.Type("examples");
            Assert.Equal("Example Search", m_Program.Ui(delegate { return m_Program.MainForm.SubjectSlot.SelectedDisplayItem.Name; }));
            m_Program.Press(Keys.Tab, '\t');
            Assert.Equal("Search for", m_Program.Ui(delegate { return m_Program.MainForm.ActionSlot.SelectedDisplayItem.Name; }));
            // Text set while the third slot is not selected shows in it at once.
            m_Program.Ui(delegate { m_Program.MainForm.AttributeSlot.SearchKey = "first"; });
            Assert.Equal("first", m_Program.Ui(delegate { return m_Program.MainForm.Controls.Find("lblText", true)[0].Text; }));
            m_Program.Press(Keys.Tab, '\t');
            Assert.True(m_Program.Ui(delegate { return m_Program.MainForm.AttributeSlot.SelectedSlot; }));

            m_Program.Ui(delegate { m_Program.MainForm.AttributeSlot.SearchKey = "two words"; });
            m_Program.Press(Keys.Return, '\r');

            Assert.True(m_Program.ExplorerWasAsked("open http://example.org/search?q=two%20words"));
        }

        [Fact]
        public void UrlOpensThroughTheShell()
        {
            ISubject example = (ISubject)m_Program.Store("Favorites")["Example"];
            // A .url file with an [InternetShortcut] section becomes a UrlItem, whose Open goes to
            // the shell.
            Assert.IsType<UrlItem>(example);
            m_Program.Ui(delegate { Action(example, "Open").Execute(example); });
            Assert.True(m_Program.ExplorerWasAsked("open http://example.org/"));
        }

        [Fact]
        public void PeriodMakesTheSubjectATextItemWhoseLargeTextShowsIt()
        {
            ShowWindow();
            m_Program.Type("zq");
            // After "zq", a period turns the typed text into a TextItem instead of searching for
            // it.
            m_Program.Type(".");

            ISearchable subject = m_Program.Ui(delegate { return m_Program.MainForm.SubjectSlot.SelectedDisplayItem; });
            Assert.IsType<TextItem>(subject);
            // The name is upper case although lower-case characters were sent, since the key text
            // is kept in upper case.
            Assert.Equal("ZQ", subject.Name);
            Assert.Equal("Large Text", m_Program.Ui(delegate { return m_Program.MainForm.ActionSlot.SelectedDisplayItem.Name; }));

            // Large Text opens a modal message box, so Return is sent through CloseDialog, which
            // starts it with BeginInvoke, reads the box's text and closes it.
            string shown = m_Program.CloseDialog(delegate { m_Program.Press(Keys.Return, '\r'); }, ProgramFixture.IsMessageBox);
            Assert.Equal("ZQ", shown);
        }
    }
}
