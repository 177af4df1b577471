using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Xunit;
using ZalnoTra;

namespace ZalnoTra.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void GridBoundToTableShowsRowsHidesColumnsAndReturnsSelection()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add(1, "Ana");
            table.Rows.Add(2, "Luis");
            table.Rows.Add(3, "Eva");
            using (Form form = new Form())
            {
                NeoUltraGrid grid = new NeoUltraGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                grid.DataSource = table;
                grid.SetHiddenColumns(new string[] { "ID" }, true);

                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("Luis", grid.Rows[1].Cells["Name"].Value);
                Assert.True(grid.Column("ID").Hidden);
                Assert.False(grid.Column("Name").Hidden);

                grid.Grid.Selected.Rows.Clear();
                grid.Grid.Selected.Rows.Add(grid.Rows[2]);
                Assert.Equal(new object[] { 3 }, grid.GetSelectedRows().Select(r => r.Cells["ID"].Value).ToArray());
            }
        }

        [Fact]
        public void TreeFindsNodeByKey()
        {
            NeoUltraTree tree = new NeoUltraTree();
            UltraTreeNode root = tree.RootNodes.Add("ROOT", "Company");
            root.Nodes.Add("E-7", "Sales");
            Assert.Equal("Sales", tree.GetNodeByKey("E-7").Text);
            Assert.Null(tree.GetNodeByKey("E-8"));
        }

        [Fact]
        public void ListBoxRemovesTheItemWithTheTag()
        {
            NeoListBox list = new NeoListBox();
            list.AddItem("Spain", "ES");
            list.AddItem("France", "FR");
            list.AddItem("Portugal", "PT");
            list.RemoveItem("ES");
            Assert.Equal(new[] { "FR", "PT" }, list.Items.Select(i => Convert.ToString(i.Tag)).ToArray());
        }

        [Fact]
        public void ListBoxSelectsTheItemByItsText()
        {
            NeoListBox list = new NeoListBox();
            list.AddItem("Spain", "ES");
            list.AddItem("France", "FR");
            list.SelectedItemText = "France";
            Assert.Equal("FR", list.SelectedItemTag);
            Assert.Equal("France", list.SelectedItemText);
        }

        [Fact]
        public void PickersGiveBackTheDateAndTimeSet()
        {
            NeoDatePicker date = new NeoDatePicker();
            date.Value = new DateTime(2011, 3, 15);
            Assert.Equal(new DateTime(2011, 3, 15), date.Value.Date);
            date.SetBlankDate();
            Assert.True(date.IsBlankDate());

            NeoTimePicker time = new NeoTimePicker();
            time.Value = new DateTime(2011, 3, 15, 9, 45, 0);
            Assert.Equal(new TimeSpan(9, 45, 0), time.Value.TimeOfDay);

            NeoDatePickerInfragistics nullable = new NeoDatePickerInfragistics();
            nullable.Value = new DateTime(2011, 3, 15);
            Assert.Equal(new DateTime(2011, 3, 15), Convert.ToDateTime(nullable.Value).Date);
            nullable.Value = null;
            Assert.Null(nullable.Value);
        }
    }
}
