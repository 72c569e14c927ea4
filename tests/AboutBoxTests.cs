/*
 * Checks that the about box sets its title and shows its own rows and the caller's name and
 * version pairs in one alphabetical list. It then checks that Copy Info puts each row on the
 * clipboard in the same order, one tab-separated name and version per CRLF-separated line.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melretro.Newsfeed.Shared.Dialogs;
using Xunit;

namespace Melretro.Newsfeed.Shared.Tests
{
    public class AboutBoxTests
    {
        [Fact]
        public void AboutBox_ListsItsRowsAndTheCallersByName_AndCopiesThem()
        {
            // The caller's names are given out of order, so the sorted row list shows that the box
            // sorts them instead of keeping insertion order.
            var extra = new Dictionary<string, string> { { "Zeta Service", "2.0" }, { "Alpha Agent", "1.5" } };

            using (var box = new AboutBox(extra))
            {
                box.Show();
                var rows = box.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                Assert.Equal("About Melretro Newsfeed", box.Text);
                Assert.Equal(new[] { "Alpha Agent", "Melretro Newsfeed", "Microsoft .Net Framework", "Microsoft Data Access Components", "Microsoft Windows Operating System", "Zeta Service" }, rows);

                box.Controls.OfType<Button>().Single(button => button.Text == "Copy Info").PerformClick();

                string[] lines = Clipboard.GetText().Split(new[] { "\r\n" }, System.StringSplitOptions.None);
                Assert.Equal(rows, lines.Select(line => line.Split('\t')[0]).ToArray());
                // The first and last copied lines are the two caller rows, which shows that their
                // versions are copied along with their names.
                Assert.Equal("Alpha Agent\t1.5", lines[0]);
                Assert.Equal("Zeta Service\t2.0", lines[5]);
            }
        }
    }
}
