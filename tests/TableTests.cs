/*
 * Drives the whole program through Table.Play, where each step runs on the UI thread once the main
 * form shows, and the form is closed afterwards. The tests check the start state read from the ini
 * file, bets and the chip count, deals against baccarat drawing rules with cards stacked in
 * advance, the help page, the ini written on close, and the error boxes. Controls are reached
 * through htControls under "__main_" plus their lower-case name.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

namespace Dbasic.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsSavedChipsAndSizeWithTheDeckLoaded()
        {
            Table.Play("[Status]\r\nChips=1234\r\nSize=250\r\n", program =>
            {
                Assert.Equal("Punto 2000", program.mainForm.Text);
                Assert.Equal("1234", program.Chips());
                Assert.Equal(250m, program.Get<NumericUpDown>("size").Value);
                // The deck file's images must already be in imagelist1 before the table shows, and
                // 61 are expected.
                Assert.Equal(61, program.Get<ArrayList>("imagelist1").Count);
                for (int slot = 1; slot <= 6; slot++)
                    Assert.False(program.Get<CEnhancedImage>("image" + slot).Visible);
                foreach (string button in new[] { "banker", "player", "tie", "deal" })
                    Assert.False(program.Get<Button>(button + "button").Enabled, button);
                Assert.True(program.Get<Button>("newbutton").Enabled);
            });
        }
    }

    public class RoundTests
    {
        [Fact]
        public void NewShufflesAndOpensTheBets()
        {
            // A null ini removes the file, so chips start at 5000 and size at 100, as
            // CloseCreatesAMissingIni also shows.
            Table.Play(null, program =>
            {
                program.Click("new");
                var deck = program.Deck();
                // The sorted deck equals 0..51, so the shuffle is a permutation of 52 ids. The
                // second assert requires that the order really changed.
                Assert.Equal(Enumerable.Range(0, 52), deck.OrderBy(id => id));
                Assert.NotEqual(Enumerable.Range(0, 52), deck);
                Assert.Equal("5000", program.Chips());
                foreach (string button in new[] { "banker", "player", "tie" })
                    Assert.True(program.Get<Button>(button + "button").Enabled, button);
                Assert.False(program.Get<Button>("newbutton").Enabled);
                Assert.False(program.Get<Button>("dealbutton").Enabled);
            });
        }

        [Fact]
        public void NewTopsUpChipsBelow100WithAMessageBox()
        {
            var seen = new List<string>();
            Table.Play("[Status]\r\nChips=99\r\n", program =>
            {
                // The box opens inside the click and blocks there, so the answering timer has to
                // be started before the click. It fires from the box's own message loop.
                Table.Answer("OK", seen);
                program.Click("new");
                Assert.Equal("5000", program.Chips());
                Assert.Equal(new[] { "You were short of funds so you have been given a top up" }, seen);
            });
        }

        [Fact]
        public void BetsTakeTheStakeAndGiveItBack()
        {
            // With size 150, a banker bet stakes 150 and a tie bet stakes a tenth of that. The
            // chips go 5000 to 4850 to 4835, and clicking each button again returns its stake:
            // 4985, then 5000.
            Table.Play("[Status]\r\nChips=5000\r\nSize=150\r\n", program =>
            {
                var chip = program.Get<ArrayList>("imagelist2");
                var banker = program.Get<CEnhancedImageButton>("bankerbutton");
                program.Click("new");
                program.Click("banker");
                Assert.Equal("150", banker.Text);
                // imagelist2[0] marks a bet that is on, and imagelist2[1] shows once it is taken
                // back.
                Assert.Same(chip[0], banker.MyBitmap);
                Assert.Equal("4850", program.Chips());
                Assert.True(program.Get<Button>("dealbutton").Enabled);
                program.Click("tie");
                Assert.Equal("15", program.Get<Button>("tiebutton").Text);
                Assert.Equal("4835", program.Chips());
                program.Click("banker");
                Assert.Equal("Banker", banker.Text);
                Assert.Same(chip[1], banker.MyBitmap);
                Assert.Equal("4985", program.Chips());
                program.Click("tie");
                Assert.Equal("Tie", program.Get<Button>("tiebutton").Text);
                Assert.Equal("5000", program.Chips());
                Assert.False(program.Get<Button>("dealbutton").Enabled);
            });
        }

        [Fact]
        public void BankerAndPlayerExcludeEachOther()
        {
            Table.Play(null, program =>
            {
                program.Click("new");
                program.Click("player");
                Assert.False(program.Get<Button>("bankerbutton").Enabled);
                // The banker button is disabled by the player bet, so clicking it places nothing
                // and its text stays "Banker". Only the later banker bet counts: 5000 - 100 =
                // 4900.
                program.Click("banker");
                Assert.Equal("Banker", program.Get<Button>("bankerbutton").Text);
                program.Click("player");
                Assert.True(program.Get<Button>("bankerbutton").Enabled);
                program.Click("banker");
                Assert.False(program.Get<Button>("playerbutton").Enabled);
                Assert.Equal("4900", program.Chips());
            });
        }

        [Fact]
        public void DealStaysEnabledWhileATieBetIsOn()
        {
            Table.Play(null, program =>
            {
                program.Click("new");
                program.Click("tie");
                // Turning player on and off leaves the tie bet standing, so deal stays enabled.
                // Later, dropping the tie still leaves the player bet in place.
                program.Click("player");
                program.Click("player");
                Assert.True(program.Get<Button>("dealbutton").Enabled);
                program.Click("player");
                program.Click("tie");
                Assert.True(program.Get<Button>("dealbutton").Enabled);
            });
        }
    }

    public class DealTests
    {
        [Fact]
        public void DealSettlesARoundAndRecordsIt()
        {
            Table.Play(null, program =>
            {
                var history = program.Get<ListBox>("history");
                for (int i = 0; i < 15; i++)
                    history.Items.Add("B");
                program.Click("new");
                program.Click("player");
                // Player gets 9 and 0, which makes 9, and banker gets 3 and 4, which makes 7. The
                // player natural wins with no third cards, so slots 3 and 6 stay hidden. The
                // player stake of 100 is paid even: 5000 - 100 + 200 = 5100. The 15 prefilled rows
                // stay at 15 with "P" on top.
                program.Stack(9, 3, 0, 4);
                program.Click("deal");
                Assert.Equal("5100", program.Chips());
                Assert.Equal(15, history.Items.Count);
                Assert.Equal("P", history.Items[0]);
                for (int slot = 1; slot <= 6; slot++)
                    Assert.Equal(slot != 3 && slot != 6, program.Get<CEnhancedImage>("image" + slot).Visible);
                // Stack stores value 9 as id 8, and that first dealt card shows in image4 as
                // imagelist1[8].
                Assert.Same(program.Get<ArrayList>("imagelist1")[8], program.Get<CEnhancedImage>("image4").MyBitmap);
                Assert.True(program.Get<Button>("newbutton").Enabled);
                Assert.False(program.Get<Button>("playerbutton").Enabled);
            });
        }

        /// <summary>
        /// Cards in dealing order: player, banker, player, banker, then any third cards.
        /// </summary>
        [Theory]
        [InlineData("banker natural beats player 7", "banker", new[] { 3, 4, 4, 4 }, "5100", "B", false, false)]
        [InlineData("player 5 draws 4, banker 5 draws", "player", new[] { 2, 2, 3, 3, 4, 1 }, "5100", "P", true, true)]
        [InlineData("player 4 draws 8, banker 3 stands", "banker", new[] { 2, 1, 2, 2, 8 }, "5100", "B", true, false)]
        [InlineData("player 6 stands, banker 5 draws", "player", new[] { 3, 2, 3, 3, 0 }, "5100", "P", false, true)]
        [InlineData("banker wins on 6 at 1.5 times", "banker", new[] { 1, 2, 1, 4, 0 }, "5050", "B", true, false)]
        [InlineData("tie pays ten times the tie stake", "tie", new[] { 3, 2, 4, 5 }, "5090", "T", false, false)]
        [InlineData("tie hands back a player stake", "player", new[] { 3, 2, 4, 5 }, "5000", "T", false, false)]
        [InlineData("tie pays the tie stake and hands back a banker stake", "tie banker", new[] { 3, 2, 4, 5 }, "5090", "T", false, false)]
        public void DealFollowsTheRules(string rule, string bet, int[] cards, string chips, string result, bool playerDraws, bool bankerDraws)
        {
            // Row traces with the default stake of 100. First row: player 3+4 = 7, banker 4+4 = 8
            // natural, and banker is paid 5100. Second row: both hands make 5 and draw, player 5+4
            // = 9 and banker 5+1 = 6, so player wins. Third row: player 4 draws 8 and makes 2,
            // banker 3 stands against a third card of 8 and wins 3 to 2.
            Table.Play(null, program =>
            {
                program.Click("new");
                foreach (string button in bet.Split(' '))
                    program.Click(button);
                // Fourth row: player 6 stands, and banker 5 draws a ten and stays 5. Fifth row:
                // player 2 draws a ten and stays 2, banker 6 stands against a ten and wins on 6,
                // paying 5000 - 100 + 150 = 5050.
                program.Stack(cards);
                program.Click("deal");
                // Tie rows: both hands make 7. A tie stake of 10 gives 5000 - 10 + 100 = 5090, and
                // a player or banker stake comes back unchanged. The message names the row and the
                // actual chip count when it fails.
                Assert.True(chips == program.Chips(), rule + ": chips " + program.Chips());
                Assert.Equal(result, program.Get<ListBox>("history").Items[0]);
                // image6 holds the player's third card and image3 the banker's, and each is
                // visible only when that hand drew.
                Assert.Equal(playerDraws, program.Get<CEnhancedImage>("image6").Visible);
                Assert.Equal(bankerDraws, program.Get<CEnhancedImage>("image3").Visible);
            });
        }
    }

    public class HelpTests
    {
        [Fact]
        public void HelpButtonShowsAndHidesThePage()
        {
            Table.Play(null, program =>
            {
                var browser = (Control)program.htControls["__main_browser"];
                var help = program.Get<Control>("helpbutton");
                program.Click("help");
                Assert.True(browser.Visible);
                Assert.Contains("third card", browser.Text);
                // The page text must carry no tags.
                Assert.DoesNotContain("<p>", browser.Text);
                // A lower child index sits higher in the z-order, so the help button stays above
                // the page and can still be clicked to hide it.
                Assert.True(program.mainForm.Controls.GetChildIndex(help) < program.mainForm.Controls.GetChildIndex(browser));
                program.Click("help");
                Assert.False(browser.Visible);
            });
        }
    }

    public class CloseTests
    {
        [Fact]
        public void CloseSavesChipsAndSizeForTheNextStart()
        {
            // Size 300 makes the banker stake 300, so 3000 - 300 = 2700 is saved when Play closes
            // the form. The [Other] section must survive the rewrite.
            Table.Play("[Other]\r\nKey=1\r\n\r\n[Status]\r\nChips=3000\r\nSize=200\r\n", program =>
            {
                program.Get<NumericUpDown>("size").Value = 300;
                program.Click("new");
                program.Click("banker");
            });
            // Blank lines are dropped, so only the keys and their order are compared.
            var lines = File.ReadAllLines(Table.IniPath).Where(line => line != "");
            Assert.Equal(new[] { "[Other]", "Key=1", "[Status]", "Chips=2700", "Size=300" }, lines);
            Table.Play(File.ReadAllText(Table.IniPath), program =>
            {
                Assert.Equal("2700", program.Chips());
                Assert.Equal(300m, program.Get<NumericUpDown>("size").Value);
            });
        }

        [Fact]
        public void CloseCreatesAMissingIni()
        {
            Table.Play(null, program =>
            {
                Assert.Equal("5000", program.Chips());
                Assert.Equal(100m, program.Get<NumericUpDown>("size").Value);
            });
            // A missing ini is created with the defaults, ending in an empty line.
            Assert.Equal(new[] { "[Status]", "Chips=5000", "Size=100", "" }, File.ReadAllLines(Table.IniPath));
        }
    }

    public class ErrorTests
    {
        [Fact]
        public void ErrorsAskToCarryOnOrQuit()
        {
            string deck = Path.Combine(Table.Dir, "Deck58x82x61.dat");
            // With the deck file moved away, loading fails at startup. The "Yes" answer is set
            // before Play so that box is caught and the program carries on.
            File.Move(deck, deck + ".away");
            var seen = new List<string>();
            b4p ended = null;
            try
            {
                Table.Answer("Yes", seen);
                Table.Play(null, program =>
                {
                    ended = program;
                    Assert.Single(seen);
                    Assert.StartsWith("An error occurred on sub _main_loaddeck.", seen[0]);
                    Assert.EndsWith("Continue?", seen[0]);
                    // A player bet of 100 leaves 4900. Dealing then fails for lack of cards, and
                    // "No" ends the program, disposing the main form.
                    program.Click("new");
                    program.Click("player");
                    Table.Answer("No", seen);
                    program.Click("deal");
                    Assert.StartsWith("An error occurred on sub _main_dealcard.", seen[1]);
                    Assert.True(program.mainForm.IsDisposed);
                });
                Assert.Equal(2, seen.Count);
                // The deck stream left open by the failed load is closed with the program.
                Assert.Empty(ended.htStreams);
                Assert.Empty(ended.htControls);
                // The chips are saved even when an error ends the program.
                Assert.Contains("Chips=4900", File.ReadAllText(Table.IniPath));
            }
            finally
            {
                // The finally block puts the deck file back even when an assert fails.
                File.Delete(deck);
                File.Move(deck + ".away", deck);
            }
        }
    }
}
