/*
 * Checks that the action controls bind by name to actions registered in the shared action manager.
 * A button runs its action when clicked and follows the action's enabled state. A bar built from a
 * nested action group shows, aligns and runs the group's actions. The test actions and groups are
 * registered before the controls are created, because the controls look them up by name. Protected
 * and non-public members are reached by reflection, so clicks and the strip can be used without a
 * shown window.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Action;
using Lanrovel.Implementations.Actions;
using Lanrovel.Model.Action;
using Lanrovel.Services.Action;
using Xunit;

namespace Lanrovel.Tests.Gui
{
    /// <summary>
    /// The action controls run the actions the program's action manager holds.
    /// </summary>
    [Collection("SystemManager")]
    public class ActionTests
    {
        /// <summary>
        /// The service is cast to ActionManager, the type whose Add and AddGroup the tests call.
        /// </summary>
        private readonly ActionManager manager = (ActionManager)SystemManager.GetService<IActionManager>();

        [Fact]
        public void ActionButtonRunsTheNamedActionAndFollowsItsState()
        {
            var save = new TestAction("Save");
            this.manager.Add(save);
            using (var button = new ActionButton { ActionName = "Save" })
            {
                // OnClick is protected on Control, so it is invoked by reflection; this runs the
                // click path without a mouse or a shown button.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { System.EventArgs.Empty });
                Assert.Equal(1, save.Executed);

                // The test action's Enabled has a private setter, so the PropertyChanged raised by
                // SetEnabled is the only notice the button gets of the change.
                save.SetEnabled(false);
                Assert.False(button.Enabled);
            }
        }

        [Fact]
        public void ActionBarShowsTheGroupsActions()
        {
            var open = new TestAction("Open");
            var help = new TestAction("Help");
            // The outer group has no actions and two subgroups: File (members type Left) holds
            // Open, and Info (members type Right) holds Help. The null passes no subgroups to the
            // main constructor.
            this.manager.AddGroup(new TestGroup("Toolbar", ActionGroupMembersType.None, new TestGroup("File", ActionGroupMembersType.Left, null, open), new TestGroup("Info", ActionGroupMembersType.Right, null, help)));
            using (var bar = new ActionBarControl { ActionGroupName = "Toolbar" })
            {
                // UpdateView is called explicitly to fill the strip from the group named above.
                bar.UpdateView();

                // The strip is a non-public field, so it is read by reflection.
                var strip = (ToolStrip)typeof(ActionBarControl).GetField("ToolStrip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bar);
                var buttons = strip.Items.OfType<ToolStripButton>().ToList();
                // Only ToolStripButton items are kept, so any other item kinds between the groups
                // do not disturb the expected order Open, Help.
                Assert.Equal(new[] { "Open", "Help" }, buttons.Select(item => item.Text));
                Assert.Equal(ToolStripItemAlignment.Right, buttons[1].Alignment);
                // The click on the strip button must reach Open's Execute, which the Executed
                // counter records.
                buttons[0].PerformClick();
                Assert.Equal(1, open.Executed);
            }
        }

        /// <summary>
        /// Action with fixed display properties; Execute counts its calls, and its enabled state
        /// can be switched from the test.
        /// </summary>
        private class TestAction : IAction
        {
            /// <summary>
            /// Name and Text are both set to the given name, so a control's shown text equals the
            /// action name.
            /// </summary>
            public TestAction(string name) => this.Name = this.Text = name;

            public event PropertyChangedEventHandler PropertyChanged;

            public int Executed { get; private set; }

            public string Name { get; }

            public string Text { get; }

            public string Description => this.Name;

            public Image Image => null;

            public bool Enabled { get; private set; } = true;

            public bool Visible => true;

            public bool Checked => false;

            public bool IsExecuteDefined => true;

            public object Tag => null;

            public void Execute() => this.Executed++;

            public void SetEnabled(bool enabled)
            {
                this.Enabled = enabled;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Enabled)));
            }
        }

        private class TestGroup : IActionGroup
        {
            /// <summary>
            /// A null groups argument means no subgroups and becomes an empty array, so Groups is
            /// never null. The trailing params arguments become the group's actions.
            /// </summary>
            public TestGroup(string name, ActionGroupMembersType membersType, TestGroup[] groups, params IAction[] actions)
            {
                this.Name = name;
                this.MembersType = membersType;
                this.Groups = groups ?? new IActionGroup[0];
                this.Actions = actions;
            }

            /// <summary>
            /// For groups that hold only subgroups; an empty action array is passed on to the main
            /// constructor.
            /// </summary>
            public TestGroup(string name, ActionGroupMembersType membersType, params TestGroup[] groups)
                : this(name, membersType, groups, new IAction[0])
            {
            }

            public string Name { get; }

            public IList<IActionGroup> Groups { get; }

            public IList<IAction> Actions { get; }

            public bool Visible => true;

            public ActionGroupMembersType MembersType { get; }
        }
    }
}
