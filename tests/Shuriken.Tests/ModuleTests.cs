/*
 * Tests the running program through a shared fixture: each test moves work onto the UI thread with
 * m_Program.Ui, closes the dialog a step opens with CloseDialog to read its text, and checks
 * requests sent to the explorer opener with ExplorerWasAsked. The tests cover the application
 * commands, the internal "Shuriken" item and its actions, the log, a Shuriken.Modules action, the
 * date and time command, and the iTunes plug-in against the player stub's static state. They also
 * compile a plug-in assembly at run time and load it through QNModule.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using iTunesLib;
using Microsoft.CSharp;
using Shuriken.Base;
using Shuriken.Core;
using Shuriken.Core.Store;
using Shuriken.Core.Store.Items;
using Shuriken.Core.Utils;
using Xunit;

namespace Shuriken.Tests
{
    /// <summary>
    /// The internal module, the plug-ins, the application commands and the log.
    /// </summary>
    [Collection("Program")]
    public class ModuleTests
    {
        /// <summary>
        /// Every test in the "Program" collection uses this one fixture, so changes made by one
        /// test are still there in the next. The iTunes test therefore reads the player's starting
        /// state instead of assuming it.
        /// </summary>
        private ProgramFixture m_Program;

        public ModuleTests(ProgramFixture program)
        {
            m_Program = program;
        }

        /// <summary>
        /// Loads the subject's actions into the main form's action slot on the UI thread. It
        /// returns their names in list order and hands back the name at DefaultActionIndex through
        /// defaultAction.
        /// </summary>
        private List<string> ActionNames(ISubject subject, out string defaultAction)
        {
            ActionList actions = m_Program.Ui(delegate
            {
                m_Program.MainForm.ActionSlot.LoadActionsForSubject(subject);
                return (ActionList)m_Program.MainForm.ActionSlot.InitialDisplayItems;
            });
            defaultAction = actions[actions.DefaultActionIndex].Name;
            return actions.ConvertAll(delegate(ISearchable action) { return action.Name; });
        }

        /// <summary>
        /// Returns the first plug-in action for the subject whose name matches exactly, or null
        /// when none matches. The iTunes test relies on the null to show that Notepad gets no
        /// Play/Pause.
        /// </summary>
        private static IAction PluginAction(ISubject subject, string name)
        {
            return PluginActionManager.DefaultInstance.GetListOfActions(subject).Find(delegate(IAction action) { return action.Name == name; });
        }

        [Fact]
        public void ApplicationServiceRunsEachKnownCommandAndRefusesOthers()
        {
            // DisplayNotification shows its argument in a message box, About opens frmAbout, and
            // RevealExecutable returns true after asking explorer to reveal the executable. An
            // unknown command ("Reboot") and an unknown target ("Desktop") both return false.
            ApplicationService service = new ApplicationService();
            Assert.Equal("hello", m_Program.CloseDialog(delegate { service.ExecuteCommand("Application", "DisplayNotification", "hello"); }, ProgramFixture.IsMessageBox));
            Assert.Equal("About Shuriken", m_Program.CloseDialog(delegate { service.ExecuteCommand("Application", "About"); }, delegate(Form form) { return form is frmAbout; }));

            Assert.True(m_Program.Ui(delegate { return service.ExecuteCommand("Application", "RevealExecutable"); }));
            Assert.True(m_Program.ExplorerWasAsked("reveal " + ApplicationEnvironment.ExecutablePath));

            Assert.False(m_Program.Ui(delegate { return service.ExecuteCommand("Application", "Reboot"); }));
            Assert.False(m_Program.Ui(delegate { return service.ExecuteCommand("Desktop", "About"); }));
        }

        [Fact]
        public void ShurikenItemOffersItsCommandsWithSettingsFirst()
        {
            IStoreItem shuriken = m_Program.Store("Internal Commands")["Shuriken"];
            Assert.StartsWith("index.resourceimageindex.", shuriken.Icon);
            Assert.NotEqual(m_Program.Store("Internal Commands")["Show Date Time"].Icon, shuriken.Icon);

            // The window is hidden first when visible, so the single hotkey show/hide call below
            // starts from a hidden window.
            m_Program.Ui(delegate
            {
                if (m_Program.MainForm.Visible)
                {
                    m_Program.MainForm.HideUI();
                }
                Shuriken.Core.UI.UIManager.GetDefaultInstance().ShowHideAction(Shuriken.Core.UI.ShowHideReason.Hotkey);
            });
            // Typing "shuriken" and then Tab should move focus to slot index 1, where the item's
            // actions are listed.
            m_Program.Type("shuriken");
            m_Program.Press(Keys.Tab, '\t');
            Assert.Equal(1, m_Program.Ui(delegate { return m_Program.MainForm.GetCurrentDisplaySlotIndex(); }));

            ActionList actions = m_Program.Ui(delegate { return (ActionList)m_Program.MainForm.ActionSlot.InitialDisplayItems; });
            Assert.Equal("Settings", actions[actions.DefaultActionIndex].Name);
            // The names are sorted before comparing, because only the set is checked and not the
            // display order. OrderBy here is the Names extension at the end of this file, since
            // System.Linq is not imported.
            Assert.Equal(new[] { "About", "Exit", "Open Log File", "Reveal", "Settings" }, actions.ConvertAll(delegate(ISearchable action) { return action.Name; }).ToArray().OrderBy());

            // "abo" narrows the list to About, and Return runs it, which opens frmAbout.
            m_Program.Type("abo");
            Assert.Equal("About Shuriken", m_Program.CloseDialog(delegate { m_Program.Press(Keys.Return, '\r'); }, delegate(Form form) { return form is frmAbout; }));

            // The item is a QNStoreItem, so the action is looked up on its InnerSubject and then
            // executed with the store item itself.
            m_Program.Ui(delegate { PluginAction(((QNStoreItem)shuriken).InnerSubject, "Open Log File").Execute(shuriken); });
            Assert.True(m_Program.ExplorerWasAsked("open " + ApplicationEnvironment.LogFilePath));
        }

        [Fact]
        public void TracerWritesTheLogFile()
        {
            // The error line is written on the UI thread and then looked for in the log file's
            // text.
            m_Program.Ui(delegate { Tracer.WriteError("a line for the log", "Test"); });
            Assert.Contains("a line for the log", File.ReadAllText(ApplicationEnvironment.LogFilePath));
        }

        [Fact]
        public void ModuleLargeTextShowsATextSubjectsName()
        {
            TextItem text = m_Program.Ui(delegate { return new TextItem("some text"); });
            IAction largeText = PluginAction(text, "Large Text");
            // The action found by name holds its real action in the private field m_Action.
            // Reflection reads that field to check that the real action's type comes from the
            // Shuriken.Modules assembly.
            Assert.Equal("Shuriken.Modules", largeText.GetType().GetField("m_Action", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(largeText).GetType().Assembly.GetName().Name);
            Assert.Equal("some text", m_Program.CloseDialog(delegate { largeText.Execute(text); }, ProgramFixture.IsMessageBox));
        }

        [Fact]
        public void DateTimeRunShowsTheLocalDateAndTime()
        {
            IStoreItem dateTime = m_Program.Store("Internal Commands")["Show Date Time"];
            string defaultAction;
            // Only the default action name is needed here, so the returned list is discarded.
            ActionNames(dateTime, out defaultAction);
            Assert.Equal("Run", defaultAction);

            string shown = m_Program.CloseDialog(delegate { dateTime.ExecuteDefaultAction(); }, ProgramFixture.IsMessageBox);
            // The message must begin with today's long date as the test process formats it.
            Assert.StartsWith(DateTime.Now.ToLongDateString(), shown);
        }

        [Fact]
        public void ITunesActionsDriveThePlayerOnTheITunesItemOnly()
        {
            ISubject iTunes = (ISubject)m_Program.Store("Start Menu")["iTunes"];
            ISubject notepad = (ISubject)m_Program.Store("Start Menu")["Notepad"];
            Assert.Null(PluginAction(notepad, "Play/Pause"));

            iTunesApp player = new iTunesAppClass();
            bool playing = iTunesAppClass.Playing;
            int track = iTunesAppClass.Track;
            // The volume is reset to 50 through the stub, which keeps it in 0..100, so the
            // expected value does not depend on earlier tests.
            player.SoundVolume = 50;

            // Play/Pause flips the playing state once. Next, Next, Previous leaves the track one
            // higher; the stub's floor of 1 never applies, because both Next calls run first. Up,
            // Up, Down must give 60, a net rise of 10 from 50.
            m_Program.Ui(delegate
            {
                PluginAction(iTunes, "Play/Pause").Execute(iTunes);
                PluginAction(iTunes, "Next Song").Execute(iTunes);
                PluginAction(iTunes, "Next Song").Execute(iTunes);
                PluginAction(iTunes, "Previous Song").Execute(iTunes);
                PluginAction(iTunes, "Volume Up").Execute(iTunes);
                PluginAction(iTunes, "Volume Up").Execute(iTunes);
                PluginAction(iTunes, "Volume Down").Execute(iTunes);
            });
            Assert.Equal(!playing, iTunesAppClass.Playing);
            Assert.Equal(track + 1, iTunesAppClass.Track);
            Assert.Equal(60, player.SoundVolume);
        }

        [Fact]
        public void PluginAssemblyAddsItsScannerSubjectAndAction()
        {
            string folder = Path.Combine(m_Program.ShellRoot, "plugin");
            Directory.CreateDirectory(folder);
            // An empty resource set is written and then embedded into the plug-in under this name.
            string resources = Path.Combine(folder, "FruitPlugin.Properties.Resources.resources");
            using (ResourceWriter writer = new ResourceWriter(resources))
            {
                writer.Generate();
            }
            // The plug-in is compiled against System.dll and the assembly that defines ISubject,
            // and written into the plugin folder under the shell root.
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", typeof(ISubject).Assembly.Location }, Path.Combine(folder, "FruitPlugin.dll"));
            parameters.EmbeddedResources.Add(resources);
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, @"
using System.Collections.Generic;
using Shuriken.Base;
namespace FruitPlugin
{
    public class Mango : ISubject
    {
        public string Name { get { return ""Mango""; } }
        public string Description { get { return string.Empty; } }
        public string Icon { get { return string.Empty; } set { } }
        public List<IAction> GetListOfActions() { return new List<IAction>(); }
    }
    public class FruitScanner : IScanner
    {
        public string Name { get { return ""Fruit Basket""; } }
        public string Description { get { return string.Empty; } }
        public string Icon { get { return string.Empty; } set { } }
        public List<ISubject> Items { get { return new List<ISubject> { new Mango() }; } }
        public void Update() { }
    }
    [ActionName(""Peel""), ActionSubjectType(typeof(Mango))]
    public class PeelAction : BaseAction
    {
        public override void Execute(ISubject subject) { }
        public override bool CanExecuteOn(ISubject subject) { return subject is Mango; }
    }
}");
            // Compile errors fail the test here, before the assembly is loaded.
            Assert.Empty(compiled.Errors);

            m_Program.Ui(delegate { new QNModule(Assembly.LoadFrom(parameters.OutputAssembly)).Init(); });

            // After Init, the scanner's Name becomes a store in category "Plugin" holding Mango.
            // Mango also shows up in "Internal Commands" as a QNStoreItem, whose inner subject
            // gets the Peel action.
            IStore basket = m_Program.Store("Fruit Basket");
            Assert.Equal("Plugin", basket.StoreCategory);
            Assert.NotNull(basket["Mango"]);
            QNStoreItem mango = (QNStoreItem)m_Program.Store("Internal Commands")["Mango"];
            Assert.NotNull(PluginAction(mango.InnerSubject, "Peel"));
        }
    }

    internal static class Names
    {
        /// <summary>
        /// Sorts the given array in place with ordinal comparison and returns that same array, so
        /// the caller's array is changed.
        /// </summary>
        public static string[] OrderBy(this string[] names)
        {
            Array.Sort(names, StringComparer.Ordinal);
            return names;
        }
    }
}
