/*
 * Exercises three DorsaVo.Common.Ux parts the way the studio's screens use them: the validation
 * provider with the standard rules, the input box dialog, and the generic grid bound to a DataSet.
 * The input box test uses the same pattern as the sign-in tests, a WinForms timer that finds the
 * open form, fills it and presses OK, with any exception kept for an assert after the dialog
 * returns. The grid test hosts the control in a real Form and pumps messages so that the grid's
 * view is filled before its rows are read.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;
using Xunit;

namespace QuickLink.Tests
{
    /// <summary>
    /// DorsaVo.Common.Ux's own screen parts on the DevExpress stand-in, as the studio's screens use them:
    /// validation with the standard rules, the input box, and the generic grid.
    /// </summary>
    [Collection("CreationFactory")]
    public class UxTests
    {
        [Fact]
        public void StandardRulesReportBlankAndMalformedFieldsAsInvalid()
        {
            // The rules read their error texts through the factory's localization.
            ProgramStartUp.Start();
            var name = new TextEdit();
            var email = new TextEdit();

            using (var provider = new QpDXValidationProvider())
            {
                provider.SetValidationRule(name, StandardValidationRules.GetRule(StandardValidationType.NotBlank));
                provider.SetValidationRule(email, StandardValidationRules.GetRule(StandardValidationType.EmailAddress));

                // Whitespace alone fails NotBlank, and "ann@" fails EmailAddress, so both controls
                // are invalid at once.
                name.Text = " ";
                email.Text = "ann@";
                Assert.False(provider.Validate());
                Assert.Equal(2, provider.GetInvalidControls().Count);
                Assert.Contains(name, provider.GetInvalidControls());
                Assert.Contains(email, provider.GetInvalidControls());

                // Only the email control is passed, and an empty address is also rejected.
                email.Text = string.Empty;
                Assert.False(provider.Validate(email));

                name.Text = "Ann";
                email.Text = "ann@example.com";
                Assert.True(provider.Validate());
                Assert.True(provider.IsValid());
            }
        }

        [Fact]
        public void InputBoxReturnsWhatWasTyped()
        {
            // Passed by ref: it seeds the edit, as checked below, and receives the typed text when
            // OK is pressed.
            string value = "Old name";
            Exception failure = null;

            // The person at the dialog: types a name and presses OK.
            var person = new Timer { Interval = 100 };
            person.Tick += delegate
            {
                InputBoxForm form = Application.OpenForms.OfType<InputBoxForm>().FirstOrDefault();
                if (form == null || !form.Visible)
                {
                    return;
                }

                person.Stop();
                try
                {
                    // Single throws unless exactly one control has that name, and that lands in
                    // failure.
                    var edit = (TextEdit)form.Controls.Find("input_box", true).Single();
                    Assert.Equal("Old name", edit.Text);
                    edit.Text = "Hub One";
                    ((SimpleButton)form.Controls.Find("okButton", true).Single()).PerformClick();
                }
                catch (Exception e)
                {
                    failure = e;
                    // Closing on failure lets ShowDialog return, so the test does not hang.
                    form.Close();
                }
            };
            person.Start();

            // The dialog blocks here while the timer plays the person.
            DialogResult result = InputBox.ShowDialog(new InputBoxArgs(null, "Hub name", "Name:"), InputBoxStringType.Normal, ref value);
            person.Dispose();

            Assert.Null(failure);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("Hub One", value);
        }

        [Fact]
        public void GenericGridShowsTheTableRowsAndFiltersThem()
        {
            ProgramStartUp.Start();
            // Three rows, two of which have the last name Lee, so the filter below can keep two
            // and drop one.
            var table = new DataTable("Employees");
            table.Columns.Add("LoginName");
            table.Columns.Add("LastName");
            table.Rows.Add("ann", "Lee");
            table.Rows.Add("bob", "Ray");
            table.Rows.Add("cid", "Lee");
            var data = new DataSet();
            data.Tables.Add(table);

            using (var form = new Form())
            {
                // As the seat change review page gets and fills it.
                GenericGridUserControl grid = CreationFactory.Factory.Get<GenericGridUserControl>();
                grid.Dock = DockStyle.Fill;
                form.Controls.Add(grid);
                // Builds the grid from the data set's table before the form is shown.
                grid.Initialize(data);
                form.Show();
                // Lets the form handle pending messages so that the view has its rows before
                // RowCount is read.
                Application.DoEvents();

                // Reaches the inner GridControl by its control name, and its main view, to read
                // what is shown.
                var view = (GridView)((GridControl)grid.Controls.Find("GC0", true).Single()).MainView;
                // Reads LoginName for each row in view order, so both the order and the filtering
                // are checked.
                Func<string[]> shown = () => Enumerable.Range(0, view.RowCount).Select(row => (string)view.GetRowCellValue(row, "LoginName")).ToArray();
                Assert.Equal(new[] { "ann", "bob", "cid" }, shown());

                // A filter as the program keeps it (FilterList stores it with ConvertToStorage and
                // reads it back with ConvertFromStoreage); text compares without regard to case.
                FilterItem filter = FilterItem.ConvertFromStoreage(new FilterItem("Lees", true, "[LastName] = 'LEE'").ConvertToStorage());
                // After the storage round trip the filter still says [LastName] = 'LEE'; it keeps
                // ann and cid, whose last name is Lee, and drops bob.
                view.ActiveFilterString = filter.Filter;
                Assert.Equal(new[] { "ann", "cid" }, shown());
            }
        }
    }
}
